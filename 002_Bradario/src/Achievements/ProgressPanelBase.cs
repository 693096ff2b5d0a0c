/*
 * Fills a progress dialog from values that each subclass supplies through the abstract getters: a
 * slider and count text for current against max progress, a marker shown while the current stage
 * differs from the target stage, a formatted period time, and up to two costume requirements.
 * Refresh reads all of these in one pass. It runs on every enable and through OnRefreshed, which
 * has the EventHandler shape so it can be subscribed to a refresh event. Each widget is
 * null-checked before use, so any of them may be left unassigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Galvovia;
using App.Engine.Model;
using Bindings;
using Collections;
using Errors;
using StringTables;
using Callbacks;

namespace Achievements
{

public abstract class ProgressPanelBase : DialogBase
{
	public AssetDictionary pioThumbnails;
	public AssetDictionary tiaThumbnails;
	public GameObject progressMarkerObject;
	public Slider progress;
	public Text progressText;
	public Text periodText;
	public GameObject costumeRequirement1;
	public GameObject costumeRequirement2;
	public Image costumeThumbnailImage1;
	public Image costumeThumbnailImage2;
	public Text costumeNameText1;
	public Text costumeNameText2;

	protected abstract int GetCurrentProgress();

	protected abstract int GetMaxProgress();

	protected abstract int GetCurrentStage();

	protected abstract int GetTargetStage();

	protected abstract DateTime GetPeriodTime();

	protected abstract CostumeReward GetRequirement1();

	protected abstract CostumeReward GetRequirement2();

	[Lifecycle]
	protected override void OnEnable()
	{
		base.OnEnable();
		this.Refresh();
	}

	[Lifecycle]
	protected override void OnDisable()
	{
		base.OnDisable();
	}

	protected void OnRefreshed(object sender, EventArgs e)
	{
		this.Refresh();
	}

	protected virtual void Refresh()
	{
		int current = this.GetCurrentProgress();
		int max = this.GetMaxProgress();
		if (progress != null)
		{
			// The cast makes this float division, so progress is a fraction. Clamp01 caps
			// overshoot: 15 of 10 gives 1.5, which shows as a full slider.
			progress.value = Mathf.Clamp01((float)current / max);
		}
		if (progressText != null)
		{
			progressText.text = string.Format(StringTable.GetString44(), current, max);
		}
		if (progressMarkerObject != null)
		{
			progressMarkerObject.SetActive(this.GetCurrentStage() != this.GetTargetStage());
		}
		if (periodText != null)
		{
			periodText.text = this.FormatPeriod(this.GetPeriodTime());
		}

		CostumeReward requirement1 = this.GetRequirement1();
		CostumeReward requirement2 = this.GetRequirement2();
		// Both requirement objects must be assigned before either is toggled. Each stays visible
		// while its costume is still locked, and also when its reward is null; in that case
		// ShowRequirement leaves the image and name as they were.
		if (costumeRequirement1 != null && costumeRequirement2 != null)
		{
			CityModel city = SessionManager.Instance().State();
			costumeRequirement1.SetActive(requirement1 == null || !city.HasUnlockedCostume(requirement1));
			costumeRequirement2.SetActive(requirement2 == null || !city.HasUnlockedCostume(requirement2));
		}

		this.ShowRequirement(requirement1, costumeThumbnailImage1, costumeNameText1);
		this.ShowRequirement(requirement2, costumeThumbnailImage2, costumeNameText2);
	}

	private void ShowRequirement(CostumeReward reward, Image thumbnailImage, Text nameText)
	{
		if (reward != null)
		{
			if (thumbnailImage != null)
			{
				AssetDictionary thumbnails = this.GetThumbnails(reward.GetCharacter());
				thumbnailImage.sprite = (Sprite)thumbnails[reward.thumbnailKey];
			}
			if (nameText != null)
			{
				nameText.text = ((Costume)reward).GetName();
			}
		}
	}

	/// <summary>
	/// Only one character name key selects pioThumbnails. Every other character gets tiaThumbnails.
	/// </summary>
	private AssetDictionary GetThumbnails(global::Errors.Character character)
	{
		if (character.Name == StringTable.GetCachedString428())
		{
			return pioThumbnails;
		}
		return tiaThumbnails;
	}

	public virtual string FormatPeriod(DateTime time)
	{
		return FormatLocalTime(time);
	}

	public static string FormatLocalTime(DateTime time)
	{
		time = time.ToLocalTime();
		// After conversion to local time, one minute is taken off, so a period ending at midnight
		// shows as 23:59 of the previous day. Month, day, hour and minute are then passed to the
		// localized format.
		time -= TimeSpan.FromMinutes(1d);
		return Localizer.Format(StringTable.StringAt1044(), new object[] { time.Month, time.Day, time.Hour, time.Minute });
	}
}

}
