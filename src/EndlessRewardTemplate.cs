/*
 * Fills one reward entry in a UI list from a reward box record. The record's type decides whether
 * the title and thumbnail come from card data or item data, looked up by the record's number. The
 * count label is filled afterwards in every case.
 */
using UnityEngine;

public class EndlessRewardTemplate : MonoBehaviour
{
    public UISprite BackgroundSprite;
    public Vector3 ThumbScale;
    public GameObject ThumbnailPosition;
    public UILabel TitleLabel;
    public UILabel CountValueLabel;
        
    public void SetData(Shared.DataClass.RefinedRewardBoxData tempData)
    {
        // Types other than Card and Item fall through, so only the count label changes.
        switch (tempData.Type)            
        {
            case Shared.DataClass.RewardBoxType.Card:
                SetCard(tempData);
                break;
            case Shared.DataClass.RewardBoxType.Item:
                SetItem(tempData);
                break;
        }

        UIHelper.SetUiLabelText(CountValueLabel, tempData.Count);
    }

    void OnClickRewardCard(GameObject sender)
    {
    }

    void SetItem(Shared.DataClass.RefinedRewardBoxData rewardData)
    {
        var temp = PersistentScene.Static.ItemDataManager.GetItemData(rewardData.Number);
        // An unknown item number returns early, leaving the title and thumbnail as they were;
        // SetData still writes the count.
        if (temp == null) return;
        UIHelper.SetUiLabelText(TitleLabel, temp.Name);
        PersistentScene.Static.BuildItemImage(temp, ThumbScale, ThumbnailPosition.transform);
    }

    void SetCard(Shared.DataClass.RefinedRewardBoxData rewardData)        
    {
        var card = PersistentScene.Static.CardDataManager.GetCardData(rewardData.Number);
        if (card == null) return;
        UIHelper.SetUiLabelText(TitleLabel, card.GetFullName());
        // The thumbnail is built with no draggable panel.
        var tempstruct = new BuildCardInfo(card.Number, ThumbScale, ThumbnailPosition.transform, (UIDraggablePanel)null);        
        PersistentScene.Static.BuildCardThumbnailImage(tempstruct);
    }

}
