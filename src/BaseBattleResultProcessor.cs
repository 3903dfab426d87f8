/*
 * Shared base for the battle result flows. Subclasses use IsWin to choose the effect and the
 * result sound, and the two panel flags decide which reward panels the point-reward step shows.
 * Each shown panel shrinks from 1.5 times its size back to its own size over 500 ms. The panels
 * appear one after another, because each yield waits for the coroutine it started.
 */
using System.Collections;

using UnityEngine;

public class BaseBattleResultProcessor : BattleResultProcessor
{
    protected const float StartScale = 1.5f;
    protected const int PanelShowTimeMs = 500;
    /// <summary>
    /// The normal flow waits this long before it finishes on its own, if nothing has cleared Pause.
    /// Unlike the two constants, it is a mutable field.
    /// </summary>
    protected float AutoCancelWaitTime = 1.5f;

    public bool IsWin { get; set; }
    public bool ShowMoneyPanel = false;
    public bool ShowPointPanel = false;

    protected IEnumerator ShowPointRewardPanel()
    {
        if (ShowMoneyPanel)
        {
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(BattleResultComponent.ResultObject.MoneyPanel, StartScale, 1f, PanelShowTimeMs));
        }

        if (ShowPointPanel)
        {
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(BattleResultComponent.ResultObject.EventPointPanel, StartScale, 1f, PanelShowTimeMs));
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(BattleResultComponent.ResultObject.TotalEventPointPanel, StartScale, 1f, PanelShowTimeMs));
        }
    }
}
