/*
 * Fills one row of a friend list from a FriendInfo: name, level, friend counts, a colored
 * time-since-last-played label, and a card thumbnail built through PersistentScene. Selection is
 * shown only by enabling SelectedSprite, which Start clears and IsSelected reads back.
 * RegisterUIButtonHandler attaches the click handler to the row's own GameObject.
 */
using UnityEngine;
using System; // TimeSpan
using Shared.Helper;
using Shared.DataClass;

public class FriendTemplateComponent : MonoBehaviour
{
	public GameObject FriendDetailButton;
	
	public UISprite BackgroundSprite;
	public UILabel LevelLabel;
	public UILabel NameLabel;
	public UILabel LastPlayTimeLabel;
	public UILabel LastPlayTimeSuffixLabel;
	
	public UILabel FriendCountValueLabel;
	public UILabel FriendCountMaxValueLabel;
	public UILabel AddFpValueLabel;
	
	public UISprite SelectedSprite;
	
	public GameObject ThumbPosition;
	public Vector3 ThumbScale; 
	
	public GameObject AddButton;
	public GameObject AddButtonEnabledSprite;
	
	public GameObject DeleteButton;
	public GameObject DeleteButtonEnabledSprite;
	
	public GameObject SupportButton;
	public GameObject SupportButtonEnabledSprite;
	public UIButtonController SupportButtonController;
	
	public UIButtonController MessageButton;
	public GameObject MessageButtonEnabledSprite;
	
	public Color LastPlayShortColor;
	public Color LastPlayMidColor;
	public Color LastPlayLongColor;
	
	public string LoginId { get; set; }
	public FriendInfo FriendInfo { get; set; }
	
	// Use this for initialization
	void Start () 
	{
		SetSelected(false);
	}
	
	public void RegisterUIButtonHandler(GameObject receiver, UIHelper.UiButtonHandlerWithSender handler)
	{
		// The handler is registered only when BackgroundSprite is assigned, yet it is attached to
		// this GameObject, not to the sprite.
		if( BackgroundSprite != null ){
			UIHelper.RegisterUIButtonHandler (gameObject, receiver, handler);
		}
	}
	
	public void SetupUI(FriendInfo friendInfo)
	{
		UIHelper.SetUiLabelText(NameLabel, friendInfo.NickName);
		UIHelper.SetUiLabelText(LevelLabel, friendInfo.Level);
		
		string lastPlayValue = string.Empty;
		string lastPlaySuffix = string.Empty;
		
		Color lastPlayColor = LastPlayShortColor;
		
		// The elapsed time is measured against the local clock, DateTime.Now, minus the converted
		// last-played time.
		TimeSpan ts = DateTime.Now.Subtract(friendInfo.LastPlayedTime.ToDateTime());
		
		// Only the largest non-zero unit is shown: 2 days 5 hours shows "2" with the day suffix, 3
		// hours 40 minutes shows "3" hours, and under a minute shows "0" minutes.
		if( ts.Days > 0 ){
			lastPlayValue = ts.Days.ToString();
			lastPlaySuffix = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_DAY);
			
			// 7 days foramt
			lastPlayColor = (ts.Days >= 7) ? LastPlayLongColor : LastPlayMidColor;
		}
		else if( ts.Hours > 0 ){
			lastPlayValue = ts.Hours.ToString();
			lastPlaySuffix = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_HOUR_DURATIONAL);
			
			lastPlayColor = LastPlayShortColor;
		}
		else {
			lastPlayValue = ts.Minutes.ToString();
			lastPlaySuffix = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_MINUTE);
			
			lastPlayColor = LastPlayShortColor;
		}
		
		UIHelper.SetUiLabelText(LastPlayTimeLabel, lastPlayValue);
		
		UIHelper.SetUiLabelText(LastPlayTimeSuffixLabel, lastPlaySuffix);
		LastPlayTimeLabel.color = LastPlayTimeSuffixLabel.color = lastPlayColor;	
		// This runs after both labels get their text and color, passing the suffix label, a 6.0f
		// offset and the value label.
		UIHelper.ConcateUiLabelPosition(LastPlayTimeSuffixLabel, 6.0f, LastPlayTimeLabel);
		
		UIHelper.SetUiLabelText(FriendCountValueLabel, friendInfo.FriendCount);
		UIHelper.SetUiLabelText(FriendCountMaxValueLabel, friendInfo.FriendMaxCount);
	
		
		CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(friendInfo.ShowCardInfo.Number);
		// When no card data matches the shown card's number, no thumbnail is built.
		if( cardData != null )
		{
			BuildCardInfo buildCardInfo = new BuildCardInfo(friendInfo.ShowCardInfo, cardData, ThumbScale, ThumbPosition.transform, null);
            PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
		}
	}
	
	public bool IsSelected()
	{
		// Without a SelectedSprite, the row always reports not selected, and SetSelected has no
		// effect.
		if( SelectedSprite != null ){
			return SelectedSprite.enabled;
		}
		
		return false;
	}
	
	public void SetSelected(bool show)
	{
		if( SelectedSprite != null ){
			SelectedSprite.enabled = show;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
