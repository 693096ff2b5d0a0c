/*
 * Dialog that restores a saved archive, either for a typed gamer ID or after logging in with a
 * third-party account. When editing ends, one StringTable string is stripped from the input, the
 * rest is parsed as a uint, and the field is rewritten in the grouped ArchiveGUI format; input
 * that fails to parse clears the field. Load asks for confirmation and then requests the archive
 * with that ID as the header's member ID, while the login path requests ID zero. A non-empty
 * archive replaces the local save data and reloads scene 0; an empty one shows a message naming
 * the returned gamer ID, or a fallback string when that ID is zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using Jallelix;
using Jallelix.Messages;
using Bradario.PotionMaker.Messages;
using Bindings;
using Callbacks;
using Achievements;
using Collections;
using StringTables;

namespace Bradario.PotionMaker.GUI
{
public sealed class ArchiveLoaderGUI : DialogBase
{
	/// <summary>
	/// Last parsed gamer ID from the input; zero means none, and UpdateInformation then shows an
	/// empty field.
	/// </summary>
	private uint _inputGamerId;
	public InputField gamerIdInput;
	public Button loadButton;
	public Button gamerIdButton;

	public Button googleButton;
	public Button facebookButton;

	[Lifecycle]
	protected override void Awake ()
	{
		base.Awake ();
		this.gamerIdInput.onEndEdit.AddListener (OnEndEditGamerIdInput);
		this.loadButton.onClick.AddListener (OnClickedLoadButton);
		this.gamerIdButton.onClick.AddListener (OnClickedGamerIdButton);
		this.googleButton.onClick.AddListener (OnClickedGoogleButton);
		this.facebookButton.onClick.AddListener (OnClickedFacebookButton);
		// Login buttons appear only for the kinds set in ArchiveGUI.preferredAccount.
		var thirdPartyAccountPolicy = ArchiveGUI.preferredAccount;
		this.googleButton.gameObject.SetActive ((thirdPartyAccountPolicy & Bradario.PotionMaker.Messages.ThirdPartyAccount.Google) != 0);
		this.facebookButton.gameObject.SetActive ((thirdPartyAccountPolicy & Bradario.PotionMaker.Messages.ThirdPartyAccount.Facebook) != 0);
	}

	private void UpdateInformation()
	{
		if (this._inputGamerId != 0) {
			this.gamerIdInput.text = ArchiveGUI.FormatGamerId (this._inputGamerId);
		} else {
			this.gamerIdInput.text = string.Empty;
		}
	}

	private void SendArchiveLoadRequest(uint gamerId)
	{
		Dialogs.ShowLoadingDialog ();
		var service = NetworkService.Instance ();
		// The target ID travels in the client header through WithMemberId, not in the request
		// body.
		service.Send (new ArchiveLoadRequest (service.CreateClientHeader ().WithMemberId (gamerId)), (message) => {
			Dialogs.CloseLoadingDialogs ();
			MessageSwitch.Switch (message).Case<ArchiveLoadResponse> ((response) => {
				var isSuccessfullyLoaded = false;
				if (response.Archive.Length > 0) {
					// The archive is stored Base64-encoded under GameSystem.SaveDataKey and
					// flushed to disk before scene 0 is reloaded.
					UnityEngine.PlayerPrefs.SetString(GameSystem.SaveDataKey, Convert.ToBase64String(response.Archive));
					UnityEngine.PlayerPrefs.Save();
					isSuccessfullyLoaded = true;
				} else {
					string msg = string.Empty;
					if (response.GamerId == 0) {
						msg = StringTable.GetString1243();
					} else {
						msg = ArchiveGUI.FormatGamerId(response.GamerId);
					}
					Dialogs.ShowMessageBox(Localizer.Get(StringTable.GetString346()), Localizer.Format(StringTable.GetString1244(), new object[] { msg }), null, null);
				}
				this.UpdateInformation();
				if (isSuccessfullyLoaded) {
					UnityEngine.Application.LoadLevel(0);
				}
			}).Default (service.HandleMessage);
		});
	}

	public override void OnPointerClick (PointerEventData pointerEventData)
	{
		this.Close ();
	}

	private void OnEndEditGamerIdInput(string value)
	{
		var str = this.gamerIdInput.text.Replace (StringTable.GetString236 (), string.Empty);
		uint id = 0;
		// Empty text, stray characters or a value beyond the uint range all fail TryParse and give
		// 0, which clears the field.
		if (!uint.TryParse (str, out id)) {
			id = 0;
		}
		this._inputGamerId = id;
		this.UpdateInformation ();
	}

	private void OnClickedGamerIdButton()
	{
		// Hides the button over the field and gives focus to the input.
		this.gamerIdButton.gameObject.SetActive (false);
		this.gamerIdInput.ActivateInputField ();
	}

	private void OnClickedLoadButton()
	{
		Action<int> onSelected = OnSelectedLoadOrCancel;
		Dialogs.ShowMessageBoxWithButtons (Localizer.Get (StringTable.GetString346 ()), Localizer.Get (StringTable.StringAt1030 ()), Localizer.Get (StringTable.StringAt1031 ()), Localizer.Get (StringTable.GetCachedString500 ()), Direction.Up, Direction.Down, onSelected);
	}

	private void OnClickedGoogleButton()
	{
		ArchiveGUI.Authenticate (this.OnLoggedInWithGoogle);
	}

	private void OnClickedFacebookButton()
	{
		ArchiveGUI.OpenFacebookLogin (this.OnLoggedInWithFacebook);
	}

	private void OnSelectedLoadOrCancel(int buttonIndex)
	{
		// Index 0 is the confirm button, and any other index cancels without a request.
		if (buttonIndex == 0) {
			this.SendArchiveLoadRequest (this._inputGamerId);
		}
	}

	private void OnLoggedInWithGoogle()
	{
		// After a login, the request uses ID zero instead of the typed ID.
		this.SendArchiveLoadRequest (0u);
	}

	private void OnLoggedInWithFacebook()
	{
		this.SendArchiveLoadRequest (0u);
	}
}
}
