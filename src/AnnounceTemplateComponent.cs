/*
 * Shows one announcement entry in a list. Setup fills the banner, date, title, category and a
 * "new" marker from an AnnounceTitle record, then keeps that record so the getters can read it
 * back later. The banner either arrives as an already loaded texture or is downloaded by the
 * LoadTitleImage coroutine, so callers can reuse a texture fetched earlier through
 * GetTitleTexture. The getters need Setup to have run first, because they dereference the stored
 * record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shared.DataClass;

public class AnnounceTemplateComponent : MonoBehaviour {
	
	public UILabel TitleCategoryLabel = null;
	public UnityEngine.GameObject NewIcon = null;
	public UILabel[] Title = new UILabel[5];
	public UITexture TitleImage = null;
	public UILabel DateLabel = null;
	public UILabel TitleLabel = null;
	
	private const int SHOWNEWICON_LIVEDAY = 7;
	private const int BEGINPOINT_X = 1;
	private const int BEGINPOINT_Y = 197;
	
	public enum AnnounceType
	{
		eAnnounce = 0,
		eInspect = 1,
		eEvent = 2,
		eUpdate = 3,
		eEtc = 4,	
		eLast = 5,
	};

	AnnounceType Type;
	private Shared.DataClass.AnnounceTitle AnnounceTitle;

	int Index = -1;
	
	/// <summary>
	/// Downloads the banner and falls back to Unity's built-in white texture when the request
	/// reports an error, so the widget never keeps an old image after a failed load.
	/// </summary>
	IEnumerator LoadTitleImage(string imageURL)
	{
		WWW www = new WWW(imageURL);
		yield return www;
		Texture2D tex = Texture2D.whiteTexture;
		if(string.IsNullOrEmpty(www.error))
			tex = www.texture;

		TitleImage.mainTexture = tex;
		www.Dispose();
	}
	
	public void Setup(Shared.DataClass.AnnounceTitle info, Texture titleTexture, int index)
	{
		// The texture widget needs a material to draw with; one is created with an unlit
		// transparent shader only when none is assigned.
		if(null == TitleImage.material)
		{
			TitleImage.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		}
		
		if(null == titleTexture)
		{
			StartCoroutine(LoadTitleImage(info.BannerImageURL));	
		}else{
			TitleImage.mainTexture = titleTexture;	
		}

		// 년이 네자리 일때는 월/일 로 변환할 수 있도록
		int Year = info.PostTime % 10000;
		
		Type = (AnnounceType)info.Type;
		// Year holds the last four digits of the yyyyMMdd PostTime, so /100 is the month and %100
		// the day: a value ending in 0715 becomes "07/15".
		string datetime = string.Format("{0:00}/{1:00}",Year/100, Year%100);
		UIHelper.SetUiLabelText(DateLabel, datetime);
		UIHelper.SetUiLabelText(TitleLabel, info.Title);
		SetCategoryLabel((AnnounceCategoryType)info.Type);
		
		// new 아이콘 셋팅
		int nowDate = System.Convert.ToInt32(System.DateTime.Now.ToString("yyyyMMdd"));
		// This difference of the two yyyyMMdd numbers is kept only if PostTime fails to parse.
		// Otherwise it is replaced by the real count of calendar days since posting, and the icon
		// shows for posts less than 7 days old.
		int pastDate = nowDate - info.PostTime;
		System.DateTime postDate;
		if(System.DateTime.TryParseExact(info.PostTime.ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out postDate))
		{
			pastDate = (int)(System.DateTime.Now.Date - postDate).TotalDays;
		}
		UIHelper.EnableGameObject(NewIcon, pastDate < SHOWNEWICON_LIVEDAY);

		Index = index;
		AnnounceTitle = info;
	}

	public int GetIndex()
	{
		// Returns the index carried in the announcement record, not the index argument given to
		// Setup.
		return AnnounceTitle.Index;
	}

	public string GetTexureURL()
	{
		return AnnounceTitle.BannerImageURL;	
	}

	public Texture GetTitleTexture()
	{
		// Unity's object-to-bool test makes this return null both when no texture is set and when
		// the texture has been destroyed.
		return (TitleImage.mainTexture)?TitleImage.mainTexture:null;
	}

	private void SetCategoryLabel(Shared.DataClass.AnnounceCategoryType type)
	{
		string label;
		switch((Shared.DataClass.AnnounceCategoryType)type)
		{
			case AnnounceCategoryType.Event:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_EVENT);
				break;
			case AnnounceCategoryType.Important:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_IMPORTANT);
				break;
			case AnnounceCategoryType.Campaign:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_CAMPAIGN);
				break;
			case AnnounceCategoryType.Update:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_UPDATE);
				break;
			case AnnounceCategoryType.Maintenance:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_MAINTENANCE);
				break;
			case AnnounceCategoryType.Problem:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_PROBLEM);
				break;
			case AnnounceCategoryType.Etc:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_ETC);
				break;
			// Any category value without its own case, including values outside the enum, shows
			// the "none" category text.
			default:
				label = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ANNOUNCE_CATEGORY_NONE);
				break;
		}

		UIHelper.SetUiLabelText(TitleCategoryLabel,label);
	}

}
