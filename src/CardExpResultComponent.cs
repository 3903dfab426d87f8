using System.Collections;
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// One deck card on the battle result: its level before and after the battle and the exp it
/// gained, with a gauge that fills once the result screen starts it.
/// </summary>
public class CardExpResultComponent : MonoBehaviour
{
    private const float GaugeTime = 1.0f;

    public UILabel LevelLabel;
    public UILabel GainExpLabel;
    public UILabel BonusExpLabel;
    public GameObject LevelUpObject;
    public UISlider ExpGauge;

    public BattleResultComponent ParentComponent { get; set; }

    /// <summary>
    /// True once SetCard has given this slot a card; empty slots take no part in the animation.
    /// </summary>
    public bool CardExpInfoSet { get; private set; }

    public bool GaugeComplete { get; private set; }

    private UserCardInfo _postCardInfo;
    private UserCardInfo _prevCardInfo;

    public void SetCard(UserCardInfo postCardInfo, UserCardInfo prevCardInfo, long bonusGainExp)
    {
        _postCardInfo = postCardInfo;
        _prevCardInfo = prevCardInfo;
        CardExpInfoSet = true;
        GaugeComplete = false;

        UIHelper.SetUiLabelText(LevelLabel, prevCardInfo.Level);
        UIHelper.SetUiLabelText(GainExpLabel, postCardInfo.Exp - prevCardInfo.Exp);
        UIHelper.SetUiLabelText(BonusExpLabel, bonusGainExp);
        UIHelper.EnableGameObject(BonusExpLabel, bonusGainExp > 0);
        UIHelper.EnableGameObject(LevelUpObject, false);
        UIHelper.SetUiSliderValue(ExpGauge, 0f);
    }

    public void StartGaugeAnimation()
    {
        StartCoroutine(GaugeCoroutine());
    }

    /// <summary>
    /// Fills the gauge over one second, then shows the new level and the level-up mark if it rose.
    /// </summary>
    private IEnumerator GaugeCoroutine()
    {
        float startTime = Time.time;
        while (Time.time - startTime < GaugeTime)
        {
            UIHelper.SetUiSliderValue(ExpGauge, (Time.time - startTime) / GaugeTime);
            yield return null;
        }

        UIHelper.SetUiSliderValue(ExpGauge, 1f);
        UIHelper.SetUiLabelText(LevelLabel, _postCardInfo.Level);
        UIHelper.EnableGameObject(LevelUpObject, _postCardInfo.Level > _prevCardInfo.Level);
        GaugeComplete = true;
    }
}
