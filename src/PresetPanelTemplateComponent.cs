/*
 * Holds references, assigned in the Unity editor, for a panel showing one preset deck: card slots,
 * a grid, labels for total HP, attack and cost, and select and edit buttons. The class runs no
 * logic of its own, and its Start and OnDestroy are empty.
 */
#region

using Shared.DataClass;
using UnityEngine;
using UnityEngine.Serialization;
using CardData = MasterDataTable.CardData;

#endregion

public class PresetPanelTemplateComponent : MonoBehaviour {
    #region Exposed to editor

    public UIPanel InfoPanel;
    public CardTemplateComponent[] PresetCardComponents;
    public UIGrid Grid;

    public UILabel TotalHpLabel;
    public UILabel TotalAtkLabel;
    public UILabel TotalCostLabel;
    public GameObject SelectButton;
    public GameObject EditButton;

    #endregion

    #region Public properties

    /// <summary>
    /// Identifies which preset deck this panel shows; nothing in this class sets it.
    /// </summary>
    public int DeckNo { get; set; }

    #endregion

    #region Unity lifecycle

    private void Start() {
    }

    #endregion

    #region Private methods

    private void OnDestroy() {
    }

    #endregion
}
