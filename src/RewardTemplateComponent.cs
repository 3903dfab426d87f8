/*
 * `RewardGameObjectContainer` drives a reward popup: `SetUIButtonHandler` wires its buttons and
 * starts it hidden, and `ShowRewardText` sets the text and opens it. `RewardTemplateComponent`
 * renders one reward box entry. It shows the date, time and message, then, depending on the reward
 * type, parses `AddedInfo` as JSON to build a thumbnail and a title.
 */
#region Using Directives

using System;

using Shared;
using Shared.DataClass;
using Shared.Helper;

using UnityEngine;

#endregion


#region Reward Data

[Serializable]
public class RewardGameObjectContainer
{
	#region Methods

	/// <summary>
	/// Hides the panel as part of setup, so the popup stays closed until `ShowRewardText` runs.
	/// </summary>
	public void SetUIButtonHandler(GameObject gameObject, UIHelper.UiButtonHandler onReward, UIHelper.UiButtonHandler onClose)
	{
		UIHelper.RegisterUIButtonHandler(RewardButton, gameObject, onReward);
		UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, onClose);

		UIHelper.EnableGameObject(Panel, false);
	}

	public void OnClickClose()
	{
		UIHelper.EnableGameObject(Panel, false);
	}

	public void ShowRewardText(string text)
	{
		UIHelper.SetUiLabelText(TextLabel, text);
		UIHelper.EnableGameObject(Panel, true);
	}

	#endregion

	#region Properties

	public GameObject Panel;

	public GameObject RewardButton;

	public GameObject CloseButton;

	public UILabel TextLabel;

	public SmallZoneCompleteRewardData Data;

	#endregion
}

#endregion


public class RewardTemplateComponent : MonoBehaviour
{
	#region Methods

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}

	/// <summary>
	/// Stores the box in `Data` first, so whatever reads `Data` later gets it even if the
	/// reward-specific part below draws nothing.
	/// </summary>
	public void SetupUI(RewardBoxData rewardBoxData)
	{
		Data = rewardBoxData;

		DateTime rewardDataTime = rewardBoxData.TimeMs.FromTimeMs();

		// Month and day are joined with a comma: 5 March shows as "03,05".
		UIHelper.SetUiLabelText(MonthDateLabel, rewardDataTime.ToString("MM,dd"));
		UIHelper.SetUiLabelText(HourMinLabel, rewardDataTime.ToString("HH:mm"));

		// A null or empty message is replaced by a localized "no content" text.
		if (string.IsNullOrEmpty(rewardBoxData.Message))
		{
			UIHelper.SetUiLabelText(DescLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.REWARD_NO_CONTENT));
		}
		else
		{
			UIHelper.SetUiLabelText(DescLabel, rewardBoxData.Message);
		}

		// Each case parses `AddedInfo` into its own type. A failed parse, a missing table entry or
		// an unlisted type leaves the thumbnail and title unset.
		switch (rewardBoxData.Type)
		{
			case RewardBoxType.Card:
				RewardBoxDataCard rewardBoxDataCard;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataCard))
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(rewardBoxDataCard.CardNumber);
					if (cardData == null)
					{
						break;
					}

					// A user card is built from the reward data so the normal card thumbnail
					// builder can draw it.
					var userCardInfo = new UserCardInfo(rewardBoxDataCard);
					var buildCardInfo = new BuildCardInfo(userCardInfo, cardData, ThumbScale, ThumbPosition.transform);
					PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

					UIHelper.SetUiLabelText(TitleLabel, cardData.GetFullName());
				}
				break;

			case RewardBoxType.Item:
				RewardBoxDataItem rewardBoxDataItem;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataItem))
				{
					ItemData itemdata = PersistentScene.Static.ItemDataManager.GetItemData(rewardBoxDataItem.ItemNumber);
					if (itemdata != null)
					{
						PersistentScene.Static.BuildItemImage(itemdata, ThumbScale, ThumbPosition.transform);

						UIHelper.SetUiLabelText(TitleLabel, string.Format("{0} x{1}", itemdata.Name, rewardBoxDataItem.ItemCount));
					}
				}
				break;

			case RewardBoxType.Money:
				RewardBoxDataMoney rewardBoxDataMoney;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataMoney))
				{
					// Money, FP and ticket rewards each take both the image and the unit name from
					// a fixed item table entry.
					ItemData itemdata = PersistentScene.Static.ItemDataManager.GetItemData(11);
					if (itemdata != null)
					{
						PersistentScene.Static.BuildItemImage(itemdata, ThumbScale, ThumbPosition.transform);

						UIHelper.SetUiLabelText(TitleLabel, string.Format("{0} {1}", rewardBoxDataMoney.Money, itemdata.Name));
					}
				}
				break;

			case RewardBoxType.Cash:
				RewardBoxDataCash rewardBoxDataCash;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataCash))
				{
					// The monthly variant takes its image from one fixed entry and its unit name
					// from another; the other cash variant uses a single entry for both.
					if (rewardBoxDataCash.Type == RewardBoxCashType.Monthly)
					{
						ItemData monthlyFreeCash = PersistentScene.Static.ItemDataManager.GetItemData(81);
						if (monthlyFreeCash != null)
						{
							PersistentScene.Static.BuildItemImage(monthlyFreeCash, ThumbScale, ThumbPosition.transform);
						}

						ItemData freeCash = PersistentScene.Static.ItemDataManager.GetItemData(12);
						if (freeCash != null)
						{
							UIHelper.SetUiLabelText(TitleLabel, string.Format("{0} {1}", rewardBoxDataCash.FreeCash, freeCash.Name));
						}
					}
					else
					{
						ItemData freeCash = PersistentScene.Static.ItemDataManager.GetItemData(12);
						if (freeCash != null)
						{
							PersistentScene.Static.BuildItemImage(freeCash, ThumbScale, ThumbPosition.transform);

							UIHelper.SetUiLabelText(TitleLabel, string.Format("{0} {1}", rewardBoxDataCash.FreeCash, freeCash.Name));
						}
					}
				}
				break;

			case RewardBoxType.Fp:
				RewardBoxDataFp rewardBoxDataFp;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataFp))
				{
					ItemData itemdata = PersistentScene.Static.ItemDataManager.GetItemData(13);
					if (itemdata != null)
					{
						PersistentScene.Static.BuildItemImage(itemdata, ThumbScale, ThumbPosition.transform);

						UIHelper.SetUiLabelText(TitleLabel, string.Format("{0} {1}", rewardBoxDataFp.Fp, itemdata.Name));
					}
				}
				break;

			case RewardBoxType.Ticket:
				RewardBoxDataTicket rewardBoxDataTicket;
				if (JsonDeserializer.ParseJsonObject(rewardBoxData.AddedInfo, out rewardBoxDataTicket))
				{
					ItemData itemdata = PersistentScene.Static.ItemDataManager.GetItemData(14);
					if (itemdata != null)
					{
						PersistentScene.Static.BuildItemImage(itemdata, ThumbScale, ThumbPosition.transform);

						// The arguments are swapped in the format string, so the name comes first:
						// 3 tickets show as "<name> x3".
						UIHelper.SetUiLabelText(TitleLabel, string.Format("{1} x{0}", rewardBoxDataTicket.Ticket, itemdata.Name));
					}
				}
				break;
		}
	}
	#endregion

	#region Properties

	public UILabel TitleLabel;

	public UILabel DescLabel;

	public GameObject ReceiveButton;

	public GameObject ThumbPosition;

	public Vector3 ThumbScale;

	public UILabel MonthDateLabel;

	public UILabel HourMinLabel;

	public UITexture IconTexture;

	#endregion

	#region Properties

	/// <summary>
	/// Typed as `object`; `SetupUI` stores the `RewardBoxData` it was given here.
	/// </summary>
	public object Data { get; set; }

	#endregion
}
