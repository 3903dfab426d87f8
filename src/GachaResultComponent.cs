/*
 * Shows the cards returned by a gacha as a scrollable list. Awake blocks the whole screen, starts
 * loading effects in the background and restores the saved sort and detail options. BuildCardList
 * fills and sorts the list, then aims focus at the last card. When the controller first reports
 * the list arranged, an intro coroutine runs. It waits for that focus and for the effects, then
 * scrolls back to the first card behind a screen flash and lifts the blocker. From then on, Update
 * shows a rarity mark and a card effect whenever the focused card comes to rest.
 */
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public class GachaResultComponent : CommonPrefabBase
{
    public enum SortType { Rarity, GetTime }

    public GameObject Root;
    public EasyTweener FlashScreenTweener;
    public GameObject WholeScreenBlocker;
    public CardListSelectController CardListSelectController;

    public GameObject SortButton;
    public GameObject[] SortButtonModeDisplays;

    public GameObject ToggleSkillInfoButton;
    public GameObject ToggleSkillInfoIcon;

    public GameObject CloseButton;

    public GameObject[] RarityMarks;
    public GameObject CardEffect;

    public System.Action OnCloseAction;

    /// <summary>
    /// Stored as an int under the "GachaResultSort" option. The same integer also picks which
    /// SortButtonModeDisplays entry is visible.
    /// </summary>
    private SortType _sortType;
    private bool _showSkillDesc;

    private readonly List<MixCardData> _mixCardDataList = new List<MixCardData>();

    public float CardClickColliderZoffset = 50f;
    public Vector3 CardClickColliderSize = Vector3.one;

    private bool _cardListIntroFinished;
    /// <summary>
    /// Makes sure the intro coroutine is started at most once, even if the controller's callback
    /// fires again.
    /// </summary>
    private bool _cardListIntroCalled;

    /// <summary>
    /// Set at the end of LoadResourcesCoroutine, including when effects failed to load. The intro
    /// waits on it before scrolling.
    /// </summary>
    private bool _fxLoaded;

    private void Awake()
    {
        // The blocker stays on until CardListIntroCoroutine finishes, so input is ignored during
        // the intro scroll.
        UIHelper.EnableGameObject(WholeScreenBlocker, true);
        StartCoroutine(LoadResourcesCoroutine());

        UIHelper.RegisterUIButtonHandler(SortButton, gameObject, OnClickSort);
        UIHelper.RegisterUIButtonHandler(ToggleSkillInfoButton, gameObject, OnClickToggleSkillInfo);
        UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickClose);

        _sortType = (SortType)PersistentScene.Static.Option.GetValueInt("GachaResultSort");
        _showSkillDesc = PersistentScene.Static.Option.GetValueBool("ShowCardDetailInfo");
        RefreshSortButton();
        UIHelper.EnableGameObject(ToggleSkillInfoIcon, _showSkillDesc);

        CardListSelectController.CardClickColliderZoffset = CardClickColliderZoffset;
        CardListSelectController.CardClickColliderSize = CardClickColliderSize;
        CardListSelectController.OnClick = OnClickCard;
        CardListSelectController.BoostCheckType = BoostCheckType.CheckPersistent;
        CardListSelectController.EnableCardDetailInfo(_showSkillDesc);
        CardListSelectController.OnFirstLoadedAfterArrange = () =>
        {
            if (_cardListIntroCalled)
            {
                return;
            }

            _cardListIntroCalled = true;
            StartCoroutine(CardListIntroCoroutine());
        };

        // Index 0 of RarityMarks never gets an effect loaded, so showing only that entry serves as
        // the neutral state.
        EnableRarityMark(0);
        UIHelper.EnableGameObject(CardEffect, false);
        UIHelper.EnableGameObject(ToggleSkillInfoIcon, _showSkillDesc);
        UIHelper.EnableGameObject(Root, false);
        UIHelper.EnableGameObject(FlashScreenTweener, true);
    }

    private void Update()
    {
        UpdateCenterInfo();
    }

    private void UpdateCenterInfo()
    {
        if (!_cardListIntroCalled)
        {
            return;
        }

        // Nothing is shown until the intro has fully finished, so marks stay hidden during the
        // intro scroll.
        if (!_cardListIntroFinished)
        {
            return;
        }

        var selectedCard = CardListSelectController.CurrentCheckToShowDetailInfoCard;

        if (selectedCard == null)
        {
            return;
        }

        var diff = CardListSelectController.GetFocusCardPosition() - selectedCard.transform.localPosition;

        const float tolerance = 2.0f;

        // Despite the name, onFocus is true while the card is still away from the focus position.
        // Example: a diff of (1,1,0) gives sqrMagnitude 2, which is not greater than 2, so the
        // card counts as settled and the effect is shown.
        var onFocus = diff.sqrMagnitude > tolerance;

        UIHelper.EnableGameObject(CardEffect, !onFocus);

        if (onFocus)
        {
            EnableRarityMark(0);
            return;
        }

        var cardData = selectedCard.GetCardData();

        if (cardData == null)
        {
            return;
        }

        // The card's rarity is used directly as an index into RarityMarks.
        EnableRarityMark(cardData.Rarity);
    }

    private IEnumerator CardListIntroCoroutine()
    {
        // BuildCardList aims focus at index Count - 1, so this first loop waits until that scroll
        // has landed.
        var lastIndex = CardListSelectController.Count - 1;

        int focusIndex;
        do
        {
            focusIndex = CardListSelectController.GetFocusedCardSlotIndexOfDragPanel();
            yield return null;
        }
        while (focusIndex != lastIndex);

        while (!_fxLoaded)
        {
            yield return null;
        }

        yield return null;
        yield return new WaitForEndOfFrame();

        // Scrolls from the last card back to the first while the flash plays.
        CardListSelectController.SetTargetFocusListIndex(0, true);

        if (FlashScreenTweener != null)
        {
            FlashScreenTweener.OnFinished = o =>
            {
                // The flash object hides itself once its tween ends.
                UIHelper.EnableGameObject(FlashScreenTweener, false);
            };
            FlashScreenTweener.Play();
        }

        do
        {
            focusIndex = CardListSelectController.GetFocusedCardSlotIndexOfDragPanel();
            yield return null;
        }
        while (focusIndex != 0);

        // Setting this flag enables UpdateCenterInfo on the next frame.
        _cardListIntroFinished = true;

        UIHelper.EnableGameObject(WholeScreenBlocker, false);
    }

    /// <summary>
    /// A null input closes the view at once. Cards whose number has no card data are skipped, and
    /// the rest go to both the local list and the controller.
    /// </summary>
    public void BuildCardList(IEnumerable<UserCardInfo> userCardInfos)
    {
        if (userCardInfos == null)
        {
            OnClickClose();
            return;
        }

        foreach (var userCardInfo in userCardInfos)
        {
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);

            if (cardData == null)
            {
                continue;
            }

            var mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);
            _mixCardDataList.Add(mixCardData);
            CardListSelectController.AddCard(mixCardData);
        }

        CardListSelectController.RearrangeSortedCardIndexList(GetComparison());

        var count = CardListSelectController.Count;
        CardListSelectController.SetTargetFocusListIndex(count - 1);

        UIHelper.EnableGameObject(Root, true);
    }

    /// <summary>
    /// Shows only the mark whose position equals rarity. For example, rarity 3 shows only
    /// RarityMarks[3], while a rarity outside the array hides every mark.
    /// </summary>
    private void EnableRarityMark(int rarity)
    {
        if (RarityMarks == null)
        {
            return;
        }

        var index = 0;
        foreach (var rarityMark in RarityMarks)
        {
            UIHelper.EnableGameObject(rarityMark, index == rarity);
            index++;
        }
    }

    private void OnClickCard(GameObject cardObject)
    {
        // A detail popup opens only for an object that carries a CardTemplateComponent with
        // UserCardInfo set.
        if (cardObject == null)
        {
            return;
        }

        var card = cardObject.GetComponent<CardTemplateComponent>();

        if (card == null)
        {
            return;
        }

        if (card.UserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.ShowCardDetailPopup(card.UserCardInfo);
    }

    private void OnClickSort()
    {
        var values = System.Enum.GetValues(typeof(SortType));
        var index = (int)_sortType;
        // Cycles through the enum values. With two values, Rarity (0) becomes GetTime (1), and
        // GetTime wraps back to Rarity (0).
        var nextIndex = (index + 1) % values.Length;
        _sortType = (SortType)nextIndex;

        // Saving here keeps the choice that Awake restores the next time the view opens.
        PersistentScene.Static.Option.SetValue("GachaResultSort", nextIndex);

        RefreshSortButton();

        CardListSelectController.RearrangeSortedCardIndexList(GetComparison());
    }

    private void RefreshSortButton()
    {
        if (SortButtonModeDisplays == null)
        {
            return;
        }

        var index = (int)_sortType;

        for (var i = 0; i < SortButtonModeDisplays.Length; i++)
        {
            UIHelper.EnableGameObject(SortButtonModeDisplays[i], i == index);
        }
    }

    private void OnClickToggleSkillInfo()
    {
        _showSkillDesc = !_showSkillDesc;

        // Uses the same option key that Awake reads, so the toggle persists between openings.
        PersistentScene.Static.Option.SetValue("ShowCardDetailInfo", _showSkillDesc);
        UIHelper.EnableGameObject(ToggleSkillInfoIcon, _showSkillDesc);

        CardListSelectController.EnableCardDetailInfo(_showSkillDesc);
    }

    /// <summary>
    /// Also reached from BuildCardList when it gets null input. The callback runs only if one has
    /// been assigned.
    /// </summary>
    private void OnClickClose()
    {
        _mixCardDataList.Clear();
        UIHelper.EnableGameObject(Root, false);

        if (OnCloseAction != null)
        {
            OnCloseAction();
        }
    }

    private System.Comparison<MixCardData> GetComparison()
    {
        switch (_sortType)
        {
            // Any value other than GetTime falls back to the rarity comparison.
            case SortType.GetTime:
                return CardSortPopupComponent.ComparerByCreatedTimeReverse;
            case SortType.Rarity:
            default:
                return CardSortPopupComponent.ComparerByCardRarity;
        }
    }

    private IEnumerator LoadResourcesCoroutine()
    {
        // Effects load one after another. The six rarity effects go into RarityMarks[1] through
        // [6], and only when the array has at least seven entries.
        yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_Card_Flash_001", CardEffect, gameObject.layer));
        if (RarityMarks.Length >= 7)
        {
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_N_001", RarityMarks[1], gameObject.layer));
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_NP_001", RarityMarks[2], gameObject.layer));
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_R_001", RarityMarks[3], gameObject.layer));
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_RP_001", RarityMarks[4], gameObject.layer));
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_SR_001", RarityMarks[5], gameObject.layer));
            yield return StartCoroutine(LoadFxCoroutine("FXSkill/SM_SRP_001", RarityMarks[6], gameObject.layer));
        }
        _fxLoaded = true;
    }

    private static IEnumerator LoadFxCoroutine(string fxName, GameObject parentObject, int layer)
    {
        GameObject effectResource = null;
        var bLoadComplete = false;
        FXLoader.LoadFX(fxName, (GameObject fxResource, string e) =>
        {
            // A load error is only logged. Completion is still flagged, so the waiting loop below
            // always ends once the callback runs.
            if (!string.IsNullOrEmpty(e))
            {
                DebugWrapper.LogError(e);
            }

            effectResource = fxResource;
            bLoadComplete = true;
        });

        while (!bLoadComplete)
        {
            yield return null;
        }

        if (effectResource == null)
        {
            // With no resource, nothing is instantiated and the parent's layer is left unchanged.
            yield break;
        }

        var effectGameObject = Instantiate(effectResource) as GameObject;

        if (effectGameObject != null)
        {
            // A null parent leaves the effect at the scene root. Position and scale are then reset
            // relative to whichever parent was chosen.
            effectGameObject.transform.parent = parentObject != null ? parentObject.transform : null;
            effectGameObject.transform.localPosition = Vector3.zero;
            effectGameObject.transform.localScale = Vector3.one;
            effectGameObject.SetActive(true);
        }

        // Applies the given layer recursively to the parent object.
        UIHelper.ChangeLayerRecursive(parentObject, layer);
    }
}
