/*
 * Fills one row of the message list from a MessageData. The send time, given in milliseconds, is
 * turned into a DateTime and shown twice: as month,day on one label and as 24-hour hour:minute on
 * the other. The sender's nickname and the text follow. A read message gets a grey content label.
 * Data and SenderId keep the shown message and its sender for later reads.
 */
using System;

using Shared.DataClass;

using UnityEngine;

/// <summary>
/// One row of the message list: sender, date and text; read messages are greyed.
/// </summary>
public class MessageTemplateComponent : MonoBehaviour
{
	public UILabel NickNameLabel;
	public UILabel ContentLabel;
	public UILabel MonthDateLabel;
	public UILabel HourMinLabel;
	public GameObject SenderDetailButton;
	public GameObject ReadButton;

	public object Data { get; private set; }
	public string SenderId { get; private set; }

	public void SetupUI(MessageData messageData)
	{
		Data = messageData;
		SenderId = messageData.SenderId;

		DateTime messageTime = Shared.Helper.Time.FromTimeMs(messageData.TimeMs);
		UIHelper.SetUiLabelText(MonthDateLabel, messageTime.ToString("MM,dd"));
		UIHelper.SetUiLabelText(HourMinLabel, messageTime.ToString("HH:mm"));
		UIHelper.SetUiLabelText(NickNameLabel, messageData.SenderNickName);
		UIHelper.SetUiLabelText(ContentLabel, messageData.Message);
		if (messageData.IsRead())
		{
			UIHelper.SetUiWidgetColor(ContentLabel, Color.grey);
		}
	}
}
