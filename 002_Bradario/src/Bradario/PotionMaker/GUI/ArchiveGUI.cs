/*
 * Save-archive dialog that shows the player's formatted gamer ID, the last archive date and the
 * third-party link state, and uploads the serialized game state on request. Start fetches a
 * GamerStatus behind a loading dialog; any other reply closes the dialog and is passed to the
 * service. UpdateInformation refreshes every label from that cached status, and later steps edit
 * the cached status locally instead of fetching it again. A save response may grant a reward,
 * update timers, start another upload, stamp the date that NotSavedToday reads, and offer once to
 * link the preferred account. Linking authenticates the platform's social user, logs in with its
 * ID token, then sends a connect request.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Jallelix;
using Jallelix.Messages;
using Bradario.PotionMaker.Messages;
using Bindings;
using Callbacks;
using Achievements;
using PayloadMessages;
using Collections;
using StringTables;
using App.Engine.Events;
using Platform;
using Native;

namespace Bradario.PotionMaker.GUI
{
public sealed class ArchiveGUI : DialogBase
{
	public Text gamerIdText;
	public Text commentText;
	public Button saveButton;
	public Text saveButtonLabelText;

	public Button connectWithGoogleButton;
	public Button connectWithFacebookButton;
	public GameObject connectWithGoogleObject;
	public GameObject connectedWithGoogleObject;
	public GameObject connectWithFacebookObject;
	public GameObject connectedWithFacebookObject;
	public Button loadAnotherAccountButton;

	/// <summary>
	/// Bit flags for the account kinds the UI offers. With only Google set, every Facebook object
	/// and button stays hidden.
	/// </summary>
	public static readonly ThirdPartyAccount preferredAccount = ThirdPartyAccount.Google;

	private GamerStatus gamerStatus;
	/// <summary>
	/// True when the stored save date differs from the current UTC date in year, month or day; the
	/// time of day is ignored.
	/// </summary>
	public static bool NotSavedToday {
		get {
			var lastSaveDate = PlayerPrefsDate.GetDate (StringTable.StringAt1029 ());
			var now = System.DateTime.UtcNow;
			return lastSaveDate.Year != now.Year || lastSaveDate.Month != now.Month || lastSaveDate.Day != now.Day;
		}
	}

	[Lifecycle]
	protected override void Awake()
	{
		base.Awake ();
		saveButton.onClick.AddListener (OnClickedSave);
		connectWithGoogleButton.onClick.AddListener (OnClickedConnectWithGoogle);
		connectWithFacebookButton.onClick.AddListener (OnClickedConnectWithFacebook);
		loadAnotherAccountButton.onClick.AddListener (OnClickedLoadAnotherAccount);
	}

	[Lifecycle]
	private void Start()
	{
		UpdateInformation ();
		Dialogs.ShowLoadingDialog ();
		var service = NetworkService.Instance ();
		service.Send (new GamerStatusRequest (service.CreateClientHeader ()), (message) => {
			Dialogs.CloseLoadingDialogs ();
			MessageSwitch.Switch (message).Case<GamerStatus> (this.ApplyGamerStatus).Default ((failure) => {
				this.Close ();
				service.HandleMessage (failure);
			});
		});
	}

	private void ApplyGamerStatus(GamerStatus status)
	{
		this.gamerStatus = status;
		this.UpdateInformation ();
	}

	private void UpdateInformation()
	{
		StartCoroutine (UpdateInformationCo ());
	}

	/// <summary>
	/// The one-frame delay means the labels show gamerStatus as it stands on the next frame, not at
	/// the moment of the call.
	/// </summary>
	private System.Collections.IEnumerator UpdateInformationCo()
	{
		yield return null;
		this.gamerIdText.text = Bradario.PotionMaker.GUI.ArchiveGUI.FormatGamerId ((uint)SessionManager.Instance ().State ().Id);
		// With no status yet, or with an empty archive, the first label string is used; an
		// existing archive selects the second.
		if (this.gamerStatus == null || this.gamerStatus.Archive.IsEmpty ()) {
			this.saveButtonLabelText.text = Localizer.Get (StringTable.GetString1148 ());
		} else {
			this.saveButtonLabelText.text = Localizer.Get (StringTable.GetString1232 ());
		}
		// An archive date in or before the year 2000 counts as unset and clears the comment.
		if (this.gamerStatus != null && this.gamerStatus.ArchiveDate.Year > 2000) {
			this.commentText.text = string.Format (StringTable.GetCachedString587 (), Localizer.Get (StringTable.GetString1233 ()), CoinFormatter.FormatDate (this.gamerStatus.ArchiveDate));
		} else {
			this.commentText.text = string.Empty;
		}
		if (this.gamerStatus != null) {
			// Each account kind has a pair of objects: the connect prompt shows when the kind is
			// offered but not linked, and the connected marker when it is offered and linked. Both
			// stay hidden when the kind is not in preferredAccount or no status has arrived.
			var linkableToGoogle = (preferredAccount & ThirdPartyAccount.Google) != 0;
			var linkedToGoogle = (this.gamerStatus.LinkedAccount & ThirdPartyAccount.Google) != 0;
			var linkableToFacebook = (ArchiveGUI.preferredAccount & ThirdPartyAccount.Facebook) != 0;
			var linkedToFacebook = (this.gamerStatus.LinkedAccount & ThirdPartyAccount.Facebook) != 0;
			this.connectWithGoogleObject.SetActive (linkableToGoogle && !linkedToGoogle);
			this.connectedWithGoogleObject.SetActive (linkableToGoogle && linkedToGoogle);
			this.connectWithFacebookObject.SetActive (linkableToFacebook && !linkedToFacebook);
			this.connectedWithFacebookObject.SetActive (linkableToFacebook && linkedToFacebook);
		} else {
			this.connectWithGoogleObject.SetActive (false);
			this.connectedWithGoogleObject.SetActive (false);
			this.connectWithFacebookObject.SetActive (false);
			this.connectedWithFacebookObject.SetActive (false);
		}
	}

	private void UploadArchive()
	{
		StartCoroutine (UploadArchiveCo ());
	}

	private System.Collections.IEnumerator UploadArchiveCo()
	{
		// The loading dialog is shown and given a frame before SerializeState runs.
		Dialogs.ShowLoadingDialog ();
		yield return null;
		var service = NetworkService.Instance ();
		var binaryArchive = GameSystem.GetInstance ().SerializeState (false);
		service.Send (new BinaryPayloadMessage (service.CreateClientHeader (), binaryArchive, false), (message) => {
			Dialogs.CloseLoadingDialogs ();
			MessageSwitch.Switch (message).Case<SessionGrantMessage> (this.HandleSaveResponse).Default (service.HandleMessage);
		});
	}

	private void HandleSaveResponse(SessionGrantMessage msg)
	{
		var state = SessionManager.Instance ().State ();
		// A non-empty token is granted to the local state and shown in a gift box.
		if (!msg.Token.IsEmpty ()) {
			state.GrantReward (msg.Token);
			Dialogs.ShowGiftBoxWithMessage (Localizer.Get (StringTable.GetString346 ()), msg.Token, Localizer.Get (StringTable.GetString1234 ()), true);
		}
		state.Stats.SetLast (msg.ExpiresAt);
		state.UpdateTimers ();
		// Primary confirms the save and clears the state's log. Secondary uploads the archive
		// again, and the new response comes back through this method.
		switch (msg.Kind) {
		case SessionGrantMessage.GrantKind.Primary:
			Dialogs.ShowMessageBox (Localizer.Get (StringTable.GetString346 ()), Localizer.Get (StringTable.GetString1235 ()), null, null);
			state.Log.Clear ();
			break;
		case SessionGrantMessage.GrantKind.Secondary:
			this.UploadArchive ();
			break;
		}
		GameSystem.GetInstance ().SaveNow ();
		// Stamps the date that NotSavedToday reads, so NotSavedToday stays false for the rest of this UTC day.
		PlayerPrefsDate.SetDate (StringTable.StringAt1029 (), System.DateTime.UtcNow);
		// The save is recorded on the cached status through WithArchiveDateNow instead of a new
		// GamerStatusRequest, so the comment line shows the new date.
		this.gamerStatus = this.gamerStatus.WithArchiveDateNow ();
		this.UpdateInformation ();
		// Linking is offered only when no account is linked and some kind is preferred, and only
		// once. The flag is written before the prompt appears, so dismissing the prompt also
		// counts as shown.
		if (this.gamerStatus.LinkedAccount == ThirdPartyAccount.None && preferredAccount != ThirdPartyAccount.None) {
			var linkPromptShown = UnityEngine.PlayerPrefs.GetInt (StringTable.GetString1236 (), 0) != 0;
			if (!linkPromptShown) {
				string accountName;
				Action onOk;
				UnityEngine.PlayerPrefs.SetInt (StringTable.GetString1236 (), 1);
				onOk = null;
				accountName = string.Empty;
				// Google is chosen when both flags are set. Button index 0 runs the matching
				// connect handler; other results do nothing.
				if ((preferredAccount & ThirdPartyAccount.Google) != 0) {
					onOk = this.OnClickedConnectWithGoogle;
					accountName = Localizer.Get (StringTable.GetString1237 ());
				} else if ((preferredAccount & ThirdPartyAccount.Facebook) != 0) {
					onOk = this.OnClickedConnectWithFacebook;
					accountName = Localizer.Get (StringTable.GetString1238 ());
				}
				if (null != onOk) {
					Dialogs.ShowMessageBoxWithButtons (Localizer.Get (StringTable.GetString346 ()), Localizer.Format (StringTable.GetString1239 (), new object[] { accountName }), null, null, Direction.Up, Direction.Down, (result) => {
						if (result == 0) {
							onOk ();
						}
					});
				}
			}
		}
		// Flushes the save date and the prompt flag to disk.
		UnityEngine.PlayerPrefs.Save ();
	}

	private void OnClickedSave()
	{
		this.UploadArchive ();
	}

	private void OnClickedConnectWithGoogle()
	{
		Authenticate (this.ConnectWithGoogle);
	}
	private void OnClickedConnectWithFacebook()
	{
		OpenFacebookLogin (this.ConnectWithFacebook);
	}

	private void ConnectToThirdParty(ThirdPartyAccount account)
	{
		Dialogs.ShowLoadingDialog ();
		var service = NetworkService.Instance ();
		// The callback captures the account kind, so the response handler knows which link to
		// record.
		service.Send (new ConnectGamerRequest (service.CreateClientHeader ()), (message) => {
			Dialogs.CloseLoadingDialogs ();
			MessageSwitch.Switch (message).Case<ConnectGamerResponse> ((response) => this.HandleLinkResponse (response, account)).Default (service.HandleMessage);
		});
	}

	private void HandleLinkResponse(ConnectGamerResponse message, ThirdPartyAccount account)
	{
		// A GamerId equal to the local ID means the link succeeded, and it is added to the cached
		// status. Any other nonzero ID shows a message formatted with the account kind, and zero
		// shows a third message.
		if (message.GamerId == SessionManager.Instance ().State ().Id) {
			Dialogs.ShowMessageBox (Localizer.Get (StringTable.GetString346 ()), Localizer.Get (StringTable.GetString1240 ()), null, null);
			this.gamerStatus = this.gamerStatus.AddLinkedAccount (account);
			this.UpdateInformation ();
		} else if (message.GamerId != 0) {
			Dialogs.ShowMessageBox (Localizer.Get (StringTable.GetString346 ()), Localizer.Format (StringTable.GetString1241 (), new object[] { account.ToString () }), null, null);
		} else {
			Dialogs.ShowMessageBox (Localizer.Get (StringTable.GetString346 ()), Localizer.Get (StringTable.GetString1242 ()), null, null);
		}
	}

	private void OnClickedLoadAnotherAccount()
	{
		Dialogs.ShowArchiveLoaderDialog ();
	}

	public static void Authenticate(System.Action onLoggedIn)
	{
		// Acts only when the social user is a PlatformUser. Credentials on a CloudPlatform are
		// cleared before Authenticate, and a failed authentication does nothing.
		var localUser = UnityEngine.Social.localUser as PlatformUser;
		if (localUser != null) {
			var platform = UnityEngine.Social.Active as CloudPlatform;
			if (platform != null) {
				platform.ClearCredentials ();
			}
			localUser.Authenticate ((success) => {
				if (success) {
					ArchiveGUI.PerformThirdPartyAccountLogin (LoginRequest.Google (NetworkService.publicKey, localUser.GetIdToken ()), onLoggedIn);
				}
			});
		}
	}

	public static void OpenFacebookLogin(System.Action onLoggedIn)
	{
	}

	private static void PerformThirdPartyAccountLogin(LoginRequest request, System.Action onLoggedIn)
	{
		Dialogs.ShowLoadingDialog ();
		var service = NetworkService.Instance ();
		service.Token = Jallelix.Token.Empty;
		service.Send (request, (message) => {
			Dialogs.CloseLoadingDialogs ();
			MessageSwitch.Switch (message).Case<LoginResponse> ((response) => {
				switch (response.Result) {
				case LoginResponse.ResultCode.Ok:
				// CredentialAdded (a new account registered) is handled like Ok, so both invoke onLoggedIn.
				case LoginResponse.ResultCode.CredentialAdded:
					onLoggedIn();
					break;
				// Any other result shows an error box and skips onLoggedIn.
				default:
					Dialogs.ShowMessageBox (Localizer.Get (StringTable.GetString346 ()), Localizer.Get (StringTable.GetString1158 ()), null, null);
					break;
				}
			}).Default (service.HandleMessage);
		});
	}

	/// <summary>
	/// Zero gives an empty string. Other IDs are padded to nine digits and split into three groups,
	/// the first taking any digits past nine: 1234567 becomes "001", "234", "567" for the format
	/// string, and 1234567890 becomes "1234", "567", "890".
	/// </summary>
	public static string FormatGamerId(uint gamerId)
	{
		if (gamerId != 0) {
			var idStr = gamerId.ToString ().PadLeft (9, '0');
			return string.Format (StringTable.StringAt1028 (), idStr.Substring (0, idStr.Length - 6), idStr.Substring (idStr.Length - 6, 3), idStr.Substring (idStr.Length - 3, 3));
		}
		return string.Empty;
	}

	private void ConnectWithGoogle()
	{
		this.ConnectToThirdParty (Bradario.PotionMaker.Messages.ThirdPartyAccount.Google);
	}

	private void ConnectWithFacebook()
	{
		this.ConnectToThirdParty (Bradario.PotionMaker.Messages.ThirdPartyAccount.Facebook);
	}
}
}
