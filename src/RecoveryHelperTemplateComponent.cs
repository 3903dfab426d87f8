/*
 * Fills one list row with a name label, a label for time elapsed since AbsoluteTime, and a card
 * thumbnail. AbsoluteTime must be set before SetRelativeTime is called, and ThumbPosition must be
 * assigned before SetThumbnail.
 */
using System;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class RecoveryHelperTemplateComponent : MonoBehaviour
{
	#region For Inspector

	public UILabel NameLabel;
    public UILabel TimeLabel;
	public Vector3 ThumbScale;
	public GameObject ThumbPosition;

	#endregion // For Inspector

    public GameObject ThumbObject { get; set; }
    public Int64 AbsoluteTime { get; set; }

    public void SetName(string user)
    {
        UIHelper.SetUiLabelText(NameLabel, user);
    }

    public void SetRelativeTime()
    {
        // The elapsed time is the current time in seconds, via Time.ToTimeSecond, minus
        // AbsoluteTime. A future AbsoluteTime is clamped to zero.
        int diff = Mathf.RoundToInt(Shared.Helper.Time.ToTimeSecond(System.DateTime.Now) - AbsoluteTime);
        if (diff < 0)
            diff = 0;

        // Picks the largest unit that fits and uses integer division. For example, 45 gives
        // seconds with 45, 150 gives minutes with 2, and 7300 gives hours with 2.
        string timeString;
        if (diff < 60)
            timeString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_TIME_SECOND, "value", diff);
        else if (diff < 3600)
            timeString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_TIME_MINUTE, "value", diff / 60);
        else
            timeString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_TIME_HOUR, "value", diff / 3600);
        UIHelper.SetUiLabelText(TimeLabel, timeString);
    }

    public void SetThumbnail(ShowCardInfo showCardInfo)
    {
        // An unknown card number returns early and leaves ThumbObject as it was.
        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(showCardInfo.Number);
        if (cardData == null)
            return;

        // The thumbnail is built under ThumbPosition's transform at ThumbScale, and the created
        // object is kept in ThumbObject.
        BuildCardInfo buildCardInfo = new BuildCardInfo(showCardInfo, cardData, ThumbScale, ThumbPosition.transform);
        ThumbObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
    }
}
