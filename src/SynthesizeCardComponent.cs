using System.Collections.Generic;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// One material slot of the synthesize screen: the chosen card's thumbnail, or what the recipe
/// asks of the slot (level and skills).
/// </summary>
public class SynthesizeCardComponent : MonoBehaviour
{
    public enum UIModeEnum
    {
        /// <summary>No recipe chosen: the slot is blank and ignores taps.</summary>
        BaseNone,
        /// <summary>A recipe is chosen but no card is in the slot yet.</summary>
        BaseExist,
        /// <summary>A card is in the slot.</summary>
        CardExist,
    }

    public GameObject ButtonSelect;
    public GameObject CardPosition;
    public Vector3 CardSize = Vector3.one;
    public GameObject EmptyObject;
    public UILabel LevelLabel;
    public UILabel SkillLabel;

    private GameObject _cardObject;

    public UserCardInfo UserCardInfo { get; private set; }

    public int CardSlotIndex
    {
        get { return UserCardInfo == null ? 0 : UserCardInfo.SlotIndex; }
    }

    public void SetMode(UIModeEnum mode, UserCardInfo userCardInfo, List<int> skillNumbers, int cardLevel)
    {
        UserCardInfo = userCardInfo;

        if (_cardObject != null)
        {
            Destroy(_cardObject);
            _cardObject = null;
        }

        UIHelper.EnableGameObject(ButtonSelect, mode != UIModeEnum.BaseNone);
        UIHelper.EnableGameObject(EmptyObject, mode == UIModeEnum.BaseExist);

        if (mode == UIModeEnum.CardExist)
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            _cardObject = PersistentScene.Static.BuildCardThumbnailImage(new BuildCardInfo(userCardInfo, cardData, CardSize, CardPosition.transform));
        }

        bool showRequirement = mode == UIModeEnum.BaseExist;
        string levelText = showRequirement && cardLevel > 0
            ? UtilityLocalize.GetClientTextMessage(MessageKey.CARD_LEVEL, "value", cardLevel)
            : string.Empty;
        UIHelper.SetUiLabelText(LevelLabel, levelText);

        var skillNames = new List<string>();
        if (showRequirement)
        {
            foreach (int skillNumber in skillNumbers)
            {
                SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(skillNumber, 1);
                if (skillData != null)
                {
                    skillNames.Add(skillData.ShortName);
                }
            }
        }
        UIHelper.SetUiLabelText(SkillLabel, string.Join(" / ", skillNames.ToArray()));
    }
}
