/*
 * Drives one deck button in a raid list. The public SetupUi stores the deck number and deck, then
 * calls the private SetupUi. That call hides all six role icons, writes the deck letter into the
 * label and picks the icon pair for the deck's role. The IsActive setter then swaps the button,
 * the chosen role icon and the label colour between their enabled and disabled looks. A click on
 * the disabled button reports DeckNumber through OnButtonClick.
 */
using System;
using Shared.DataClass;
using UnityEngine;

public class RaidListDeckButtonComponent : MonoBehaviour {
    #region Exposed to editor

    public GameObject DisabledButton;
    public GameObject EnabledButton;

    public UILabel NameLabel;

    public Color EnabledLabelColor;
    public Color DisabledLabelColor;

    public GameObject TankerDisabled;
    public GameObject TankerEnabled;
    public GameObject DealerDisabled;
    public GameObject DealerEnabled;
    public GameObject HealerDisabled;
    public GameObject HealerEnabled;

    #endregion

    #region Private data

    /// <summary>
    /// Starts false and is only written through the IsActive setter.
    /// </summary>
    private bool _isActive = false;

    /// <summary>
    /// Set from the private SetupUi result and checked before any click is reported.
    /// </summary>
    public bool IsValid;

    #endregion

    #region Public properties

    public Action<int> OnButtonClick { get; set; }

    /// <summary>
    /// The chosen role's icon pair, or null when the deck's role is not Tanker, Dealer or Healer.
    /// </summary>
    public GameObject ClassDisabled { get; private set; }
    public GameObject ClassEnabled { get; private set; }
    public int DeckNumber { get; set; }

    public UserCardDeck UserCardDeck { get; set; }

    public bool IsActive {
        get { return _isActive; }
        // Reads ClassDisabled and ClassEnabled, so it must run after the private SetupUi has
        // picked the role; earlier, it toggles the previous role's pair.
        set {
            _isActive = value;
            UIHelper.EnableGameObject(DisabledButton, !_isActive);
            UIHelper.EnableGameObject(EnabledButton, _isActive);
            UIHelper.EnableGameObject(ClassDisabled, !_isActive);
            UIHelper.EnableGameObject(ClassEnabled, _isActive);
            UIHelper.SetUiWidgetColor(NameLabel, _isActive ? EnabledLabelColor : DisabledLabelColor);
        }
    }

    #endregion

    #region Unity lifecycle

    private void Start() {
        // Only the disabled button gets a handler, so clicks are reported only while the deck is
        // shown inactive.
        UIHelper.RegisterUIButtonHandler(DisabledButton, gameObject, OnEnableButtonClick, true, true);
    }

    private void Update() {
    }

    #endregion

    #region Button callbacks

    public void OnEnableButtonClick() {
        // If not already active make it so
        if (!IsActive && IsValid && OnButtonClick != null) {
            OnButtonClick(DeckNumber);
        }
    }

    #endregion

    #region Private UI control

    /// <summary>
    /// Setup ui based on assigned deck
    /// </summary>
    /// <returns>true if role type is known and setup, false otherwise</returns>
    private bool SetupUi() {
        if (UserCardDeck == null) {
            DebugWrapper.LogWarning("DeckButton: UserCardDeck not set");
            return false;
        }

        // Reset Ui
        UIHelper.EnableGameObject(TankerDisabled, false);
        UIHelper.EnableGameObject(TankerEnabled, false);
        UIHelper.EnableGameObject(DealerDisabled, false);
        UIHelper.EnableGameObject(DealerEnabled, false);
        UIHelper.EnableGameObject(HealerDisabled, false);
        UIHelper.EnableGameObject(HealerEnabled, false);

        // DeckNumber 0 gives "DECK A", and 2 gives "DECK C".
        UIHelper.SetUiLabelText(NameLabel, "DECK " + (char) ('A' + DeckNumber));

        CardRoleType deckRole = UserCardDeck.GetDeckRoleType();

        switch (deckRole) {
            case CardRoleType.Tanker:
                ClassDisabled = TankerDisabled;
                ClassEnabled = TankerEnabled;
                break;
            case CardRoleType.Dealer:
                ClassDisabled = DealerDisabled;
                ClassEnabled = DealerEnabled;
                break;
            case CardRoleType.Healer:
                ClassDisabled = HealerDisabled;
                ClassEnabled = HealerEnabled;
                break;
            // An unknown role makes IsValid false, so the button stays inactive and ignores
            // clicks.
            default:
                ClassDisabled = null;
                ClassEnabled = null;
                return false;
        }
        return true;
    }

    #endregion

    public void SetupUi(int deckNumber, UserCardDeck userCardDeck, bool enable = false) {
        DeckNumber = deckNumber;
        UserCardDeck = userCardDeck;
        IsValid = SetupUi();
        // With enable true, a Tanker deck becomes active, while a deck with an unknown role stays
        // inactive.
        IsActive = enable && IsValid;
    }
}
