/*
 * Runs the world boss lobby screen. Awake reads the boss battle data, the player's points and
 * ranks, and the offered buff items from the shared WorldBossProcessInfo, and fills the labels, HP
 * slider and portrait from them. Start then picks a deck, and Update refreshes the countdown and
 * fades the buff description every frame. The attack button runs a chain: OnClickAttack, then
 * CheckBuff, then CheckAttackCount, then RequestAttack. Any step can stop the chain with a popup
 * or wait for a confirm popup. Checked buffs live in _selectedBuffDic, UpdateBuffCost recomputes
 * their cost and name text, and RequestAttack sends their item numbers with the join request.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

using Shared;
using Shared.DataClass;
using Shared.Helper;


public class WorldBossScene : BaseScene
{
  #region Field

  #region custom type

  /// <summary>
  /// Groups the inspector-assigned widgets of the info and battle panels; every field defaults to
  /// null until wired in the scene.
  /// </summary>
  [System.Serializable]
  public class WorldBossObjectContainer
  {
    public UILabel MoneyLabel = null;
    public UILabel DailyPointLabel = null;
    public UILabel DailyRankLabel = null;
    public UILabel SeasonRankLabel = null;

    public GameObject ButtonRank = null;

    public DeckPreviewTemplateComponent DeckChangeButton = null;
    public UILabel DeckNameLabel = null;

    public UILabel ItemCountLabel = null;

    public GameObject ButtonAttack = null;

    public UILabel BattleNameLabel = null;
    public UILabel AttackCountLabel = null;

    public UILabel TimeLimitLabel = null;
    public UILabel TimeTableLabel = null;
  }
  
  [System.Serializable]
  public class BossInfoObjectContainer
  {
    public UITexture Portrait = null;
    public UILabel NameLabel = null;

    public UILabel HpLabel = null;
    public UILabel HpMaxLabel = null;

    public UISlider HpSlider = null;

    public GameObject ButtonBossSkill = null;
  }

  [System.Serializable]
  public class BuffInfoObjectContainer
  {
    public GameObject Root = null;
    public UIGrid Grid = null;
    public GameObject BuffTemplate = null;
    public UILabel BuffCostLabel = null;

    public GameObject RootBuffInfo = null;
    public UILabel BuffNameLabel = null;
    public UILabel BuffDescLabel = null;
    public UISprite BuffInfoBack = null;
  }

  #endregion
  #region const

  /// <summary>
  /// Kept as a float so that lifeTimeMs / BuffFadeOutTimeMs in UpdateBuffInfo is a float division;
  /// with 250 ms left the alpha is 0.5.
  /// </summary>
  private const float BuffFadeOutTimeMs = 500f;
  /// <summary>
  /// Total time a buff description stays up after checking a buff; only its last BuffFadeOutTimeMs
  /// actually fades.
  /// </summary>
  private const int BuffShowTimeMs = 2000;

  #endregion

  public PopupMonsterSkillInfoComponent PopupMonsterSkillInfoComponent;
  public WorldBossObjectContainer WorldBossObjects;
  public BossInfoObjectContainer BossInfoObjects = null;
  public BuffInfoObjectContainer BuffInfoObjects = null;

  /// <summary>
  /// Disposed and cleared in OnDestroy when set.
  /// </summary>
  private WWW _currentRequest = null;

  /// <summary>
  /// Starts at Now, so the countdown reads 00:00:00 until InitializeMonster sets it from the battle
  /// data.
  /// </summary>
  private System.DateTime _battleLimitTime = System.DateTime.Now;
  /// <summary>
  /// Zero-based position in the deck dictionary's enumeration order, not a deck number; InitDeck
  /// seeds it with CurrentDeckNo - 1.
  /// </summary>
  private int _currentDeckIndex = 0;  
  private MonsterData _monsterData = null;

  /// <summary>
  /// Zero means the buff description is hidden, and UpdateBuffInfo does nothing.
  /// </summary>
  long _showBuffDescriptionEndTimeMs = 0L;

  /// <summary>
  /// Sum of the Cash values of the checked buffs, which CheckBuff compares against
  /// AccountInfo.Money.
  /// </summary>
  long _totalBuffCost = 0L;
  /// <summary>
  /// Every buff template shown in the grid, keyed by item number; OnClickBuff walks it to uncheck
  /// buffs of equal Cost.
  /// </summary>
  Dictionary<int, WorldBossBuffTemplateComponent> _totalBuffDic = new Dictionary<int, WorldBossBuffTemplateComponent>();
  /// <summary>
  /// Checked buffs keyed by item number; the keys become the buff list of the join request.
  /// </summary>
  Dictionary<int, ItemData> _selectedBuffDic = new Dictionary<int, ItemData>();

  /// <summary>
  /// Newline-separated names of the checked buffs, inserted into the buff confirm message.
  /// </summary>
  string _buffNameList = string.Empty;

  /// <summary>
  /// Design-time alpha of the description background, captured in InitializeBuffInfo so the fade
  /// scales it instead of overriding it.
  /// </summary>
  float _buffBackAlpha = 1f;

  #endregion

  #region BaseScene (OVERRIDE)

  /// <summary>
  /// Only the Money stat refreshes a label here; other stat types are left to the base class.
  /// </summary>
  public override void OnStatModified( StatType statType, bool isInitial, long value, long modifiedAmount )
  {
    base.OnStatModified( statType, isInitial, value, modifiedAmount );

    switch( statType )
    {
      case StatType.Money:

        UIHelper.SetUiLabelText( WorldBossObjects.MoneyLabel, string.Format( "{0:#,##0}", PersistentScene.Static.AccountInfo.Money));

        break;
    }
  }

  #endregion

  #region MonoBehaviour (UNITY)

  /// <summary>
  /// Unchecks nothing and sends no request: it hides the buff template so it only serves as the
  /// prototype for grid clones, wires the buttons, then fills the boss, player and buff panels in
  /// that order.
  /// </summary>
  private void Awake()
  {
    BindStatViewer( this.BaseStatTemplateComponent.StatGameObjectContainer );

    // The menu's close button is routed to closing the skill popup, which starts closed.
    this.BaseMenuTemplateComponent.CallOnCloseDelegate = new BaseMenuTemplateComponent.OnClickButton( OnClickSkillClose );
    this.PopupMonsterSkillInfoComponent.Close();

    UIHelper.ClearListObjectComponent(BuffInfoObjects.Grid);
    UIHelper.EnableGameObject(BuffInfoObjects.BuffTemplate, false);

    UIHelper.RegisterUIButtonHandler( WorldBossObjects.ButtonAttack, this.gameObject, this.OnClickAttack, true, true );
    UIHelper.RegisterUIButtonHandler( WorldBossObjects.ButtonRank, this.gameObject, this.OnClickRank, true, true );
    UIHelper.RegisterUIButtonHandler( BossInfoObjects.ButtonBossSkill, this.gameObject, this.OnClickBossSkill, true, true );
    UIHelper.RegisterUIButtonHandler( WorldBossObjects.DeckChangeButton, this.gameObject, this.OnChooseDeck );

    InitializeMonster( PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BattleDataWorldBoss.BattleData );
    InitializeMyInfo();
    InitializeBuffInfo();
  }

  /// <summary>
  /// Deck selection runs in Start, after this object's Awake has filled the panels, and may send a
  /// deck change request.
  /// </summary>
  private void Start()
  {
    InitDeck();    
  }

  private void OnDestroy()
  {
    if (null != _currentRequest)
    {
      _currentRequest.Dispose();
      _currentRequest = null;
    }
  }

  private void Update()
  {
    UpdateLeftTime();

    UpdateBuffInfo();
  }

  #endregion

  #region method

  /// <summary>
  /// Clamps the countdown at zero. TimeSpan.Hours holds only the hours part, so whole days are not
  /// shown. The int cast truncates TotalMinutes, so the label turns red once less than a full
  /// minute remains; 59 s left gives 0, which is red.
  /// </summary>
  private void UpdateLeftTime()
  {
   System.DateTime nowTime = System.DateTime.Now;
   System.TimeSpan timeLeft = _battleLimitTime > nowTime ? (_battleLimitTime - nowTime) : new System.TimeSpan(0);

   UIHelper.SetUiLabelText( WorldBossObjects.TimeLimitLabel, string.Format( "{0:00}:{1:00}:{2:00}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds ));
   UIHelper.SetUiWidgetColor( WorldBossObjects.TimeLimitLabel, ( int )( timeLeft.TotalMinutes ) > 0 ? Color.white : Color.red );
  }

  /// <summary>
  /// With the 2000 ms display, alpha is clamped to 1 for the first 1500 ms and then falls linearly;
  /// 250 ms left gives 0.5. Past the end time the panel is hidden.
  /// </summary>
  void UpdateBuffInfo()
  {
    if (_showBuffDescriptionEndTimeMs == 0)
    {
      return;
    }

    long currentTimeMs = Helper.Time.ToTimeMs(System.DateTime.Now);
    if (currentTimeMs > _showBuffDescriptionEndTimeMs)
    {
      HideBuffInfo();
      return;
    }

    long lifeTimeMs = _showBuffDescriptionEndTimeMs - currentTimeMs;
    float alpha = Mathf.Clamp01(lifeTimeMs / BuffFadeOutTimeMs);

    UIHelper.SetUiWidgetAlpha(BuffInfoObjects.RootBuffInfo, alpha);
    UIHelper.SetUiWidgetAlpha(BuffInfoObjects.BuffInfoBack, alpha * _buffBackAlpha );
  }

  /// <summary>
  /// Returns early on null battle data or an unknown monster number, leaving the HP labels and
  /// _battleLimitTime untouched, so the countdown stays at zero. The resolved monster is kept for
  /// the skill popup.
  /// </summary>
  void InitializeMonster( BattleData battleData )
  {
    if (battleData == null)
    {
      return;
    }

    _monsterData = PersistentScene.Static.MonsterDataManager.GetData(battleData.MonsterNumber);
    if (_monsterData == null)
    {
      return;
    }

    UIHelper.SetUiLabelText(BossInfoObjects.NameLabel, _monsterData.GetFullName() );

    Material portraitMaterial = PersistentScene.Static.CreateFullBodyPortraitMaterial(_monsterData.ImageIndex, (CardEvolutionLevel)_monsterData.ImageGrade, null);
    // When no portrait material is made, the portrait is left as it is. HP labels and
    // _battleLimitTime are still set below.
    if (portraitMaterial != null)
    {
      BossInfoObjects.Portrait.material = portraitMaterial;

      // The portrait is resized only when both image dimensions are positive; otherwise it keeps
      // its scene scale.
      if (_monsterData.ImageWidth > 0 && _monsterData.ImageHeight > 0)
      {
        BossInfoObjects.Portrait.transform.localScale = new Vector3(_monsterData.ImageWidth, _monsterData.ImageHeight, 1f);
      }
    }

    // hp
    if ( battleData.MaxHp <= 0 )
    {
      // A non-positive MaxHp is shown as unknown on both labels, with the slider full.
      string stringValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_HP_UNKNOWN);

      UIHelper.SetUiLabelText(BossInfoObjects.HpLabel, stringValue );
      UIHelper.SetUiLabelText(BossInfoObjects.HpMaxLabel, stringValue);

      UIHelper.SetUiSliderValue(BossInfoObjects.HpSlider, 1f);
    }
    else
    {
      // A negative CurHp is shown as 0, so the slider never goes below 0; CurHp 250 with MaxHp
      // 1000 gives 0.25.
      long currentHp = System.Math.Max(battleData.CurHp, 0);

      UIHelper.SetUiLabelText(BossInfoObjects.HpLabel, Util.StatString.GetCountByValue(currentHp));
      UIHelper.SetUiLabelText(BossInfoObjects.HpMaxLabel, Util.StatString.GetCountByValue(battleData.MaxHp));

      float sliderValue = 0f;
      if (battleData.MaxHp > 0)
      {
        sliderValue = ((float)currentHp) / ((float)battleData.MaxHp);
      }

      UIHelper.SetUiSliderValue(BossInfoObjects.HpSlider, sliderValue);
    }

    // Set last, so it is reached only when both the battle data and the monster were found.
    _battleLimitTime = Helper.Time.ToDateTime(battleData.LimitTimeMs);
  }

  void InitializeMyInfo()
  {
    string stringNone = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_NONE_BASIC);

    // Info Panel
    long dailyPoint = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.Point;
    // Zero or negative points show the localized "none" text instead of a number.
    if (dailyPoint > 0)
    {
      UIHelper.SetUiLabelText(WorldBossObjects.DailyPointLabel, string.Format("{0:#,##0}", dailyPoint));
    }
    else
    {
      UIHelper.SetUiLabelText(WorldBossObjects.DailyPointLabel, stringNone);
    }

    RankNumberInfo daily = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.DailyRank;
    UIHelper.SetUiLabelText( WorldBossObjects.DailyRankLabel, RankTextBuilder.GetRankText( daily ) );

    RankNumberInfo season = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.SeasonRank;
    UIHelper.SetUiLabelText(WorldBossObjects.SeasonRankLabel, RankTextBuilder.GetRankText(season));

    // Battle Panel
    int cashItemCount = PersistentScene.Static.UserItemInfoList.GetItemCount((int)Shared.DataClass.ItemGroupType.Cash);
    UIHelper.SetUiLabelText( WorldBossObjects.ItemCountLabel, cashItemCount );

    BattleDataWorldBoss worldBossBattleData = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BattleDataWorldBoss;

    // A negative remaining count is shown as 0.
    int remainCount = System.Math.Max( worldBossBattleData.LeftAttackCount, 0 );
    string stringValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.COUNT_BASIC, "value", remainCount);
    UIHelper.SetUiLabelText(WorldBossObjects.AttackCountLabel, stringValue);

    switch( worldBossBattleData.Type )
    {
      case WorldBossType.CoolTime: // battle notice

        string battleStartCoolTime = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_BATTLE_START_COOLTIME);
        UIHelper.SetUiLabelText(WorldBossObjects.BattleNameLabel, battleStartCoolTime );
        break;

      default:

        string battleStartPost = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_BATTLE_START_POST);
        UIHelper.SetUiLabelText(WorldBossObjects.BattleNameLabel, battleStartPost );
        break;
    }

    string timeText = string.Empty;

    // Builds one timetable line per appear entry. Each line is coloured by comparing its round
    // with the current round.
    if (worldBossBattleData.AppearData != null)
    {
      int length = worldBossBattleData.AppearData.Length;
      for( int i = 0; i < length; ++i )
      {
        EventWorldBossAppearData appearData = worldBossBattleData.AppearData[ i ];

        Shared.ClientTextKey.MessageKey colorKey = Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_COLOR_NOW;
        
        // In Battle, the current round is NOW, earlier rounds DONE and later rounds NOTYET. In any
        // other type there is no NOW: with current round 2, rounds 1 and 2 are DONE and round 3 is
        // NOTYET.
        switch( worldBossBattleData.Type )
        {
          case WorldBossType.Battle:
            {
              if (appearData.Round > worldBossBattleData.Round)
              {
                colorKey = Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_COLOR_NOTYET;
              }
              else if (appearData.Round < worldBossBattleData.Round)
              {
                colorKey = Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_COLOR_DONE;
              }
            }
            break;

          default:
            {
              if (appearData.Round > worldBossBattleData.Round)
              {
                colorKey = Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_COLOR_NOTYET;
              }
              else
              {
                colorKey = Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_COLOR_DONE;
              }
            }
            break;
        }

        // The "hh:mm tt" format is a 12-hour time with the current culture's AM/PM designator.
        string fromTime = string.Format( "{0:hh:mm tt}", Helper.Time.ToDateTime( appearData.BattleStartTimeMs ) );
        string doneTime = string.Format( "{0:hh:mm tt}", Helper.Time.ToDateTime( appearData.BattleEndTimeMs ) );

        string timeString = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_TIME_INFO_ROUND, "round", appearData.Round, "from", fromTime, "to", doneTime);
        // The colour message wraps the already formatted round text as its "value".
        timeString = UtilityLocalize.GetClientTextMessage(colorKey, "value", timeString);

        // The newline is added only before non-first entries, so the text has no trailing newline.
        if (!string.IsNullOrEmpty(timeText))
        {
          timeText += '\n';
        }

        timeText += timeString;
      }
    }

    UIHelper.SetUiLabelText(WorldBossObjects.TimeTableLabel, timeText);
  }

  /// <summary>
  /// Does nothing without decks. Because OnChooseDeck starts one past _currentDeckIndex, this
  /// switches to the first usable deck after CurrentDeckNo; CurrentDeckNo 1 gives index 0, so index
  /// 1 is tried first.
  /// </summary>
  void InitDeck()
  {
    Dictionary<int, UserCardDeck> deckDictionary = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();
    if (deckDictionary.Count == 0)
    {
      return;
    }   

    _currentDeckIndex = PersistentScene.Static.UserCardDeckManager.CurrentDeckNo - 1;

    OnChooseDeck();
  }

  /// <summary>
  /// Item numbers with no item data are skipped. A repeated number adds another template to the
  /// grid, but only the last one is kept in _totalBuffDic.
  /// </summary>
  void InitializeBuffInfo()
  {
    UIHelper.EnableGameObject(BuffInfoObjects.RootBuffInfo, false);
    UIHelper.SetUiLabelText(BuffInfoObjects.BuffCostLabel, 0);

    UIHelper.ClearListObjectComponent(BuffInfoObjects.Grid);

    foreach (int itemNumber in PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BuffItems)
    {
      var itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemNumber);
      if (itemData != null)
      {
        WorldBossBuffTemplateComponent template = UIHelper.AddListObject<WorldBossBuffTemplateComponent>(BuffInfoObjects.BuffTemplate, BuffInfoObjects.Grid, string.Empty);
        if (template != null)
        {
          template.SetData(itemData);
          template.OnClickButtonCheckFunc = OnClickBuff;
          _totalBuffDic[itemNumber] = template;
        }
      }
    }

    // The whole buff panel is hidden when no offered buff resolved to a template.
    UIHelper.EnableGameObject( BuffInfoObjects.Root, _totalBuffDic.Count > 0);

    if (BuffInfoObjects.BuffInfoBack != null)
    {
      _buffBackAlpha = BuffInfoObjects.BuffInfoBack.alpha;
    }

    // With nothing selected yet, this sets the cost to 0 and the name list to empty.
    UpdateBuffCost();
  }

  /// <summary>
  /// Shows the panel at the alpha it already has; UpdateBuffInfo sets it back to full on the next
  /// frame, because the new end time is in the future.
  /// </summary>
  void ShowBuffInfo(ItemData itemData, int durationMs)
  {
    UIHelper.EnableGameObject(BuffInfoObjects.RootBuffInfo, true);
    UIHelper.SetUiLabelText(BuffInfoObjects.BuffNameLabel, itemData.Name);
    UIHelper.SetUiLabelText(BuffInfoObjects.BuffDescLabel, itemData.Desc);
    _showBuffDescriptionEndTimeMs = Helper.Time.ToTimeMs(System.DateTime.Now) + durationMs;
  }

  void HideBuffInfo()
  {
    UIHelper.EnableGameObject(BuffInfoObjects.RootBuffInfo, false);
    // Resetting to zero stops UpdateBuffInfo from touching the alphas until the next ShowBuffInfo.
    _showBuffDescriptionEndTimeMs = 0;
  }

  /// <summary>
  /// Sums Cash into an int and skips null entries. Two buffs with Cash 100 and 250 give the label
  /// "-350" and the name list "A\nB\n", one name per line with a trailing newline.
  /// </summary>
  void UpdateBuffCost()
  {
    int cost = 0;

    _buffNameList = string.Empty;
    foreach(ItemData item in _selectedBuffDic.Values)
    {
      if (item == null)
      {
        continue;
      }

      _buffNameList += string.Format("{0}\n", item.Name);
      cost += item.Cash;
    }

    _totalBuffCost = cost;
    if (_totalBuffCost > 0)
    {
      UIHelper.SetUiLabelText(BuffInfoObjects.BuffCostLabel, string.Format("-{0}", _totalBuffCost.ToString("N0")));
    }
    else
    {
      UIHelper.SetUiLabelText(BuffInfoObjects.BuffCostLabel, 0);
    }
  }

  #endregion

  #region handler

  /// <summary>
  /// During CoolTime an error popup blocks the attack; every other type continues to the buff
  /// check.
  /// </summary>
  private void OnClickAttack()
  {
    switch (PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BattleDataWorldBoss.Type)
    {
      case WorldBossType.CoolTime:
        {
          string battleStartCoolTimeText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_BATTLE_COOLTIME);
          PersistentScene.Static.ShowErrorPopup(battleStartCoolTimeText);
        }
        break;

      default:
        {
          CheckBuff();
        }
        break;
    }
  }

  /// <summary>
  /// Money is checked only when buffs are selected. Accepting the confirm popup continues to
  /// CheckAttackCount, and too little money ends the chain with a popup.
  /// </summary>
  void CheckBuff()
  {
    if (_selectedBuffDic.Count > 0)
    {
      if (PersistentScene.Static.AccountInfo.Money < _totalBuffCost)
      {
        string messageText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_ATTACK_BUFF_NOT_ENOUGH_MONEY);
        PersistentScene.Static.ShowGeneralPopup(messageText);
      }
      else
      {
        string messageText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_ATTACK_BUFF_CONFIRM, "value", _buffNameList, "cost", _totalBuffCost );
        PersistentScene.Static.ShowConfirmPopup(messageText, CheckAttackCount);
      }
    }
    else
    {
      CheckAttackCount();
    }
  }

  /// <summary>
  /// With free attacks left, the request goes out directly. Otherwise CashItemCost decides: a
  /// positive cost asks for confirmation, with the ticket message if enough tickets are held and
  /// the gem message otherwise; a negative cost shows an error and sends nothing; a zero cost
  /// attacks with no prompt.
  /// </summary>
  void CheckAttackCount()
  {
    if( 0 >= PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BattleDataWorldBoss.LeftAttackCount )
    {
      int attackCount = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.CashAttackCount;
      int cost = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.CashItemCost;

      if (cost > 0)
      {
        string messageText = string.Empty;
        
        int cashItemCount = PersistentScene.Static.UserItemInfoList.GetItemCount((int)Shared.DataClass.ItemGroupType.Cash);
        if ( cost <= cashItemCount )
        {
          messageText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_USETICKET_CHECK, "battle", attackCount, "count", cost, "value", cashItemCount);
        }
        else
        {
          messageText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_USEGEM_CHECK, "battle", attackCount, "count", cost, "value", PersistentScene.Static.AccountInfo.GetTotalCash());
        }

        PersistentScene.Static.ShowConfirmPopup(messageText, RequestAttack);
      }
      else if( 0 > cost )
      {
        string messageText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_RESET_NOT_VALID, "battle", attackCount);
        
        PersistentScene.Static.ShowErrorPopup(messageText);
      }
      else
      {
        RequestAttack();
      }
    }
    else
    {
      RequestAttack();
    }
  }

  /// <summary>
  /// Returns silently without battle data. The deck number is read at click time, so it reflects
  /// any change made through OnChooseDeck.
  /// </summary>
  private void RequestAttack()
  {
    BattleData data = PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.BattleDataWorldBoss.BattleData;
    if( data == null )
    {
      return;
    }

    // The host info carries an id derived from the battle data by BattleIdCalculator.
    BattleHostInfo info = new BattleHostInfo( data, Helper.BattleIdCalculator.BuildBattleHashId( data ) );

    int deckNo = PersistentScene.Static.UserCardDeckManager.CurrentDeckNo;

    PersistentScene.Static.BattleDataManager.RequestWorldBossBattleJoin(
      info,
      deckNo,
      _selectedBuffDic.Keys.ToArray(),
      true,
      null);
  }

  private void OnClickRank()
  {
    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRankingSummary, true);
  }

  /// <summary>
  /// Switching the menu to its close state makes the menu's close button call OnClickSkillClose, as
  /// registered in Awake.
  /// </summary>
  private void OnClickBossSkill()
  {
    if (_monsterData == null)
    {
      return;
    }

    this.PopupMonsterSkillInfoComponent.Open( _monsterData, PersistentScene.Static.SceneMoveManager.WorldBossProcessInfo.SkillIdList );
    this.BaseMenuTemplateComponent.ChangeStateClose();
  }

  private void OnClickSkillClose()
  {
    this.PopupMonsterSkillInfoComponent.Close();
    this.BaseMenuTemplateComponent.ChangeStateNormal();
  }

  /// <summary>
  /// Advances through the decks, wrapping with the modulo, and skips decks with no active slots. It
  /// stops on the first usable deck or when it comes back to the current index, in which case
  /// nothing changes. With 3 decks and current index 2, index 0 is tried, then 1.
  /// </summary>
  private void OnChooseDeck()
  {
    // Validate deck
    Dictionary<int, UserCardDeck> deckDictionary = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();
    if (deckDictionary.Count == 0)
    {
      return;
    }

    int nextDeckIndex = _currentDeckIndex + 1;
    nextDeckIndex %= deckDictionary.Count;

    while (_currentDeckIndex != nextDeckIndex)
    {
      // ElementAt follows the dictionary's enumeration order, which is why the index is a position
      // rather than a key.
      var currentDeckInfo = deckDictionary.ElementAt(nextDeckIndex);

      if (currentDeckInfo.Value.ActiveSlotIndexList.Count > 0)
      {
        // _currentDeckIndex and the button change only inside the callback passed to
        // RequestChangeDeck, which is also why the button is null-checked there.
        DeckSettingScene.RequestChangeDeck(currentDeckInfo.Key, () =>
        {
          _currentDeckIndex = nextDeckIndex;
          if (WorldBossObjects.DeckChangeButton == null)
          {
            return;
          }
          WorldBossObjects.DeckChangeButton.SetDeckStatus(currentDeckInfo.Value);
          WorldBossObjects.DeckChangeButton.BeginDeckNameTweening();
        });

        break;
      }

      nextDeckIndex = ++nextDeckIndex % deckDictionary.Count;          
    }
  }

  /// <summary>
  /// Checking a buff shows its description and keeps at most one checked buff per Cost value: with
  /// A of Cost 1 checked, checking B of Cost 1 unchecks A and removes it. The total is still summed
  /// from Cash in UpdateBuffCost.
  /// </summary>
  private void OnClickBuff(ItemData itemData, bool check)
  {
    if (check)
    {
      ShowBuffInfo(itemData, BuffShowTimeMs);
      _selectedBuffDic[itemData.Number] = itemData;

      foreach (WorldBossBuffTemplateComponent template in _totalBuffDic.Values)
      {
        if (template.BuffItemData == null || template.BuffItemData.Number == itemData.Number)
        {
          continue;
        }

        if (template.BuffItemData.Cost == itemData.Cost)
        {
          template.SetCheckedState(false);
          _selectedBuffDic.Remove(template.BuffItemData.Number);
        }
      }
    }
    else
    {
      // Unchecking only shortens the display: with 1500 ms left, the end moves to now + 500 so the
      // fade starts at once, while a display with under 500 ms left keeps its end time.
      long hideMs = Helper.Time.ToTimeMs(System.DateTime.Now) + (long)BuffFadeOutTimeMs;
      if (hideMs < _showBuffDescriptionEndTimeMs)
      {
        _showBuffDescriptionEndTimeMs = hideMs;
      }

      _selectedBuffDic.Remove(itemData.Number);
    }

    UpdateBuffCost();
  }

  #endregion
}
