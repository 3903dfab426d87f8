/*
 * Shows a popup that lists another account's eggs that still have time remaining, each as a slot
 * row in Help mode. Set TargetLoginId, and OnUnsupportableAction if it is needed, before
 * activating the object. OnEnable reads the id and fetches the eggs through
 * RecoveryListScene.RequestEggInfo, and InitSlotList later copies both values onto every row it
 * builds. An empty id, or a tap on the background, hides the popup through Show(false), which also
 * clears the grid.
 */
using System;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class RecoveryHelpPopupComponent : MonoBehaviour
{
    #region For Inspector

	[Serializable]
    public class PopupObjectsContainer
	{
        public GameObject BackgroundPalnel;
        public UIPanel Panel;
        public UIGrid Grid;
		public RecoverySlotTemplateComponent SlotComponentTemplate;
        public GameObject NotExistGameObject;
	}
    public PopupObjectsContainer PopupObjects;

	#endregion // For Inspector

    private EggData[] _eggDatas;

    public string TargetLoginId = string.Empty;
    public Action<string> OnUnsupportableAction;

    #region MonoBehaviour

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(PopupObjects.BackgroundPalnel.gameObject, gameObject, OnClickBackground);
    }

    private void OnEnable()
    {
        // The empty-state object starts hidden on every enable and is shown again only after a
        // reply arrives with zero listed eggs.
        UIHelper.EnableGameObject(PopupObjects.NotExistGameObject, false);

        // With no target the popup deactivates itself at once and sends no request.
        if (string.IsNullOrEmpty(TargetLoginId))
        {
            Show(false);
            return;
        }

        RecoveryListScene.RequestEggInfo(TargetLoginId,  InitSlotList);
    }

	#endregion // MonoBehaviour

    private void OnClickBackground()
    {
        Show(false);
    }

    /// <summary>
    /// Passing false both deactivates the popup and clears its grid, so a later enable starts
    /// without old rows.
    /// </summary>
    public void Show(bool isShowed = true)
    {
        gameObject.SetActive(isShowed);

        if (isShowed == false)
            UIHelper.ClearListObjectComponent(PopupObjects.Grid);
    }

    /// <summary>
    /// Clears earlier rows first, so a reply arriving again after a re-enable does not add
    /// duplicate rows.
    /// </summary>
    private void InitSlotList(EggData[] eggDatas)
    {
        UIHelper.ClearListObjectComponent(PopupObjects.Grid);

        _eggDatas = eggDatas;

        int eggCount = 0;
        foreach (var data in _eggDatas)
        {
            // Eggs for which IsRemainTimeMs returns false under the offset-applied client time get
            // no row and do not count toward eggCount.
            if (data.IsRemainTimeMs(PersistentScene.Static.GetOffsetApplyedClientTime) == false)
                continue;

			RecoverySlotTemplateComponent slotComponent = UIHelper.AddListObject<RecoverySlotTemplateComponent>(PopupObjects.SlotComponentTemplate.gameObject, PopupObjects.Grid, string.Empty);
			// If a row cannot be created, the method returns before the empty-state toggle and the
			// snapper update.
			if (slotComponent == null)
			{
				return;
			}

            // When the popup's action is null, the slot's own value is left unchanged.
            if (OnUnsupportableAction != null)
                slotComponent.OnUnsupportableAction = OnUnsupportableAction;

            slotComponent.SetData(data);
            slotComponent.TargetLoginId = TargetLoginId;
			slotComponent.Init(RecoverySlotTemplateComponent.Mode.Help);

            ++eggCount;
        }

        // The empty-state object is visible only when no egg passed the time filter.
        UIHelper.EnableGameObject(PopupObjects.NotExistGameObject, eggCount == 0);

        InitPageMode(eggCount);
    }

	/// <summary>
	/// Limits snapping to three fewer positions than the number of rows, never below zero; for
	/// example, 5 rows give Init(0, 2) and 2 rows give Init(0, 0).
	/// </summary>
	private void InitPageMode(int eggCount)
	{
        if (PopupObjects.Panel == null)
            return;

		UISimpleDragSnapper snapper = PopupObjects.Panel.GetComponent<UISimpleDragSnapper>();

		if (snapper)
		{
			snapper.Init(0, Math.Max(eggCount - 3, 0));
		}
	}
}
