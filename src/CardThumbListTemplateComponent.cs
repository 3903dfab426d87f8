using Shared.DataClass;
using UnityEngine;

/// <summary>
/// A row of a chosen-material list (evolve, craft break): the card's thumbnail, name, level,
/// price and a level gauge, with a selected mark.
/// </summary>
public class CardThumbListTemplateComponent : MonoBehaviour
{
    public GameObject Thumbnail;
    public GameObject ThumbnailPosition;
    public Vector3 ThumbScale = Vector3.one;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel PriceLabel;
    public UISlider LevelGauge;
    public GameObject SelectedMark;
    public UIManualButtonOffset ButtonOffset;

    public UserCardInfo UserCardInfo { get; set; }
    public CardData CardData { get; set; }

    public void Select(bool selected)
    {
        UIHelper.EnableGameObject(SelectedMark, selected);
    }

    /// <summary>
    /// Fills the gauge by the card's level against its cap for its evolve step.
    /// </summary>
    public void SetGauge()
    {
        if (LevelGauge == null || UserCardInfo == null || CardData == null)
        {
            return;
        }

        int maxLevel = CardData.GetMaxLevel(UserCardInfo.EvolveCount);
        LevelGauge.sliderValue = maxLevel > 0 ? (float)UserCardInfo.Level / maxLevel : 0f;
    }
}
