using System;
using UnityEngine;

/// <summary>
/// The battle log panel beside a list of battles. It opens in the mode of the list that shows it and
/// closes through its back button.
/// </summary>
public class BattleLogPanelComponent : MonoBehaviour
{
    public enum ModeType
    {
        Raid,
    }

    public GameObject LogPanel;
    public UIGrid LogGrid;
    public GameObject BackButton;

    public ModeType Mode { get; set; }

    public Action OnClickBackFunc { get; set; }

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(BackButton, gameObject, OnClickBack);
    }

    /// <summary>
    /// Shows the panel with an empty log.
    /// </summary>
    public void InitLog()
    {
        UIHelper.ClearChild(LogGrid);
        UIHelper.EnableGameObject(LogPanel, true);
    }

    /// <summary>
    /// The panel loads nothing in the background, so closing it leaves nothing running.
    /// </summary>
    public void StopRequest()
    {
    }

    private void OnClickBack()
    {
        if (OnClickBackFunc != null)
        {
            OnClickBackFunc();
        }
    }
}
