/*
 * Drives a card sort-and-filter popup and supplies the comparers and the filter test that a card
 * list uses. The popup keeps two ModeInfo instances: _mode holds the confirmed setting exposed as
 * SortMode, and _modeTemp holds the draft edited while the sort panel is open. Each filter or sort
 * button click writes only into _modeTemp and redraws the toggle buttons from it. The Ok button
 * copies the draft into SortMode, refreshes the summary labels, notifies OnClickSortFunc and
 * closes the panel, and reopening the panel reloads the draft from SortMode. The static comparers
 * order MixCardData by one key and break ties through ComparerByCardNumber and
 * ComparerByRawCardNumber, while ModeInfo.IsValid filters CardData by active state, role and
 * faction.
 */
using Shared.DataClass;
using System;
using System.Linq;
using Shared.ClientTextKey;
using UnityEngine;

/// <summary>
/// カードソートポップアップ.
/// </summary>
public class CardSortPopupComponent : MonoBehaviour
{
	#region 有効無効切り替え要素/Public

	/// <summary>ソートパネル(Summary).</summary>
	public GameObject SummaryPanel;

	/// <summary>ソートパネル(Main).</summary>
	public GameObject SortPanel;

	#endregion

	#region 有効無効切り替え要素/Private

	/// <summary>ソートパネル(Main)有効フラグ.</summary>
	bool _sortPanelEnable = false;

	#endregion

	#region ボタン要素/Public

	/// <summary>Activeボタン.</summary>
	public ToggleButtonComponent ButtonAActive;

	/// <summary>Passiveボタン.</summary>
	public ToggleButtonComponent ButtonAPassive;

	/// <summary>ActiveAllボタン.</summary>
	public ToggleButtonComponent ButtonAAll;

	/// <summary>Tankerボタン.</summary>
	public ToggleButtonComponent ButtonBTanker;

	/// <summary>Delaerボタン.</summary>
	public ToggleButtonComponent ButtonBDelaer;

	/// <summary>Healerボタン.</summary>
	public ToggleButtonComponent ButtonBHealer;

	/// <summary>RoleAllボタン.</summary>
	public ToggleButtonComponent ButtonBAll;

	/// <summary>ランクボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCRank;

	/// <summary>レベルボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCLevel;

	/// <summary>コストボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCCost;

	/// <summary>攻撃力ボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCAtk;

	/// <summary>体力ボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCHp;

	/// <summary>入手時間ボタン.</summary>
	public SortArrowToggleButtonComponent ButtonCRecent;

	/// <summary>Fantasyボタン.</summary>
	public ToggleButtonComponent ButtonDFantasy;

	/// <summary>Orientalボタン.</summary>
	public ToggleButtonComponent ButtonDOriental;

	/// <summary>SF.</summary>
	public ToggleButtonComponent ButtonDSF;

	/// <summary>Mysteryボタン.</summary>
	public ToggleButtonComponent ButtonDMystery;

	/// <summary>Allボタン.</summary>
	public ToggleButtonComponent ButtonDAll;

	#endregion

	#region ボタン要素/Button

	/// <summary>閉じるボタン.</summary>
	public GameObject CloseButton;

	/// <summary>Okボタン.</summary>
	public GameObject OkButton;

	/// <summary>ソートボタン.</summary>
	public GameObject SortButton;

	#endregion

	#region Label要素

	/// <summary>State.</summary>
	public UILabel ActiveLabel;

	/// <summary>Attribute.</summary>
	public UILabel GenreLabel;

	/// <summary>Role.</summary>
	public UILabel RoleLabel;

	/// <summary>Role.</summary>
	public GameObject[] RoleIcon;

	/// <summary>Up.</summary>
	public GameObject SortIconUp;

	/// <summary>Down.</summary>
	public GameObject SortIconDown;

	/// <summary>Sort.</summary>
	public UILabel SortLabel;

	#endregion

	#region ModeInfo/Private

	/// <summary>ソートモード.</summary>
	readonly ModeInfo _mode = new ModeInfo();

	/// <summary>ソートモード(編集用).</summary>
	readonly ModeInfo _modeTemp = new ModeInfo();

	#endregion

	#region ModeInfo/Public

	/// <summary>ソートモード.</summary>
	public ModeInfo SortMode
	{
		// Returns the live confirmed instance rather than a copy, so a caller that changes its
		// properties changes the popup's confirmed state without any redraw of buttons or summary.
		get { return _mode; }
		// Copies the given values into the existing readonly _mode instead of replacing it, then
		// syncs the draft so the panel opens on the same setting, and redraws buttons and summary;
		// passing false clears CondChange on both instances.
		set { _mode.SetValue(value, false); _modeTemp.SetValue(_mode, false); RefreshButtons(_mode); RefreshSummaryLabel(_mode); }
	}

	#endregion

	#region Delegate系

	/// <summary>ソートモード通知.</summary>
	public delegate void OnClickSortDelegate(ModeInfo sortMode);

	/// <summary>ソートモード通知(特殊).</summary>
	public OnClickSortDelegate OnClickSortFunc;

	#endregion

	#region 列挙型

	/// <summary>アクティブ状態.</summary>
	public enum ModeActive
	{
		/// <summary>スキル有.</summary>
		Active,

		/// <summary>スキル無.</summary>
		Passive,

		/// <summary>全て.</summary>
		All,
	}

	/// <summary>カード役割.</summary>
	public enum ModeRule
	{
		/// <summary>タンカー.</summary>
		Tanker,

		/// <summary>アタッカー.</summary>
		Dealer,

		/// <summary>ヒーラー.</summary>
		Healer,

		/// <summary>すべて.</summary>
		All,
	}

	/// <summary>ソート順.</summary>
	public enum ModeSort
	{
		/// <summary>ランク順.</summary>
		RankHigh,

		/// <summary>ランク逆順.</summary>
		RankLow,

		/// <summary>レベル順.</summary>
		LevelHigh,

		/// <summary>レベル逆順.</summary>
		LevelLow,

		/// <summary>コスト順.</summary>
		CostHigh,

		/// <summary>コスト逆順.</summary>
		CostLow,

		/// <summary>攻撃力順.</summary>
		AtkHigh,

		/// <summary>攻撃力逆順.</summary>
		AtkLow,

		/// <summary>体力順.</summary>
		HpHigh,

		/// <summary>体力逆順.</summary>
		HpLow,

		/// <summary>最近の新しい順.</summary>
		RecentNew,

		/// <summary>最近の古い順.</summary>
		RecentOld,
	}

	/// <summary>属性.</summary>
	public enum ModeGenre
	{
		/// <summary>ファンタジー.</summary>
		Fantasy,

		/// <summary>和風.</summary>
		Oriental,

		/// <summary>SF.</summary>
		SF,

		/// <summary>ミステリー.</summary>
		Mystery,

		/// <summary>すべて.</summary>
		All,
	}

	#endregion

	#region
	/// <summary>カードのソート条件をComparisonで返す</summary>
	/// <returns>比較条件のデリゲート</returns>
	public static System.Comparison<MixCardData> GetUserCardSortComparer()
	{
		// Chooses the comparer from the sort mode stored in
		// PersistentScene.Static.CardListSetupData, not from this popup's own _mode, so list order
		// follows whatever was saved there. Every ModeSort value has a case, so the default branch
		// is reached only by a value outside the enum.
		switch (PersistentScene.Static.CardListSetupData.SortMode.ModeSort)
		{
			case ModeSort.LevelHigh:	return ComparerByCardLevel;
			case ModeSort.LevelLow:		return ComparerByCardLevelReverse;
			case ModeSort.RankHigh:		return ComparerByCardRarity;
			case ModeSort.RankLow:		return ComparerByCardRarityReverse;
			case ModeSort.CostHigh:		return ComparerByCardCost;
			case ModeSort.CostLow:  	return ComparerByCardCostReverse;
			case ModeSort.AtkHigh:		return ComparerByCardAtk;
			case ModeSort.AtkLow:		return ComparerByCardAtkReverse;
			case ModeSort.HpHigh:		return ComparerByCardHp;
			case ModeSort.HpLow:		return ComparerByCardHpReverse;
			case ModeSort.RecentNew:	return ComparerByCreatedTime;
			case ModeSort.RecentOld:	return ComparerByCreatedTimeReverse;
			default:					return ComparerByCardNumber;
		}
	}

	/// <summary>入手時間の若い順に比較する</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCreatedTime(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		// A null on either side makes the pair compare as equal; the same guard opens every
		// comparer below.
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Comparing B to A gives newest first: with A at 2000 ms and B at 1000 ms,
		// 1000.CompareTo(2000) is -1, so A sorts before B.
		int res = userCardInfoB.UserCardInfo.CreatedTimeMs.CompareTo(userCardInfoA.UserCardInfo.CreatedTimeMs);

		// Equal times fall back to SortOrder, then card number, then level, so cards obtained at
		// the same moment still get a stable relative order unless all those keys match too.
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>入手時間の古い順に比較する</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCreatedTimeReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// The first argument is bound to userCardInfoB, so this compares first to second and gives
		// oldest first; with times 1000 and 2000 as first and second, the result is -1. The
		// tie-break below also receives the cards swapped, so for any two cards the sign is the
		// opposite of ComparerByCreatedTime.
		int res = userCardInfoB.UserCardInfo.CreatedTimeMs.CompareTo(userCardInfoA.UserCardInfo.CreatedTimeMs);

		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>カードのレベルで比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardLevel(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Higher level sorts first; for levels 30 and 10 as A and B, 10.CompareTo(30) is -1 and A
		// leads. Equal levels go to ComparerByCardNumber.
		int res = userCardInfoB.UserCardInfo.Level.CompareTo(userCardInfoA.UserCardInfo.Level);

		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>カードのレベルで比較(昇順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardLevelReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Same swapped-parameter pattern as ComparerByCreatedTimeReverse: lower level first, and
		// the tie-break order is reversed as well.
		int res = userCardInfoB.UserCardInfo.Level.CompareTo(userCardInfoA.UserCardInfo.Level);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>攻撃力で比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardAtk(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Attack is read from MixCardData itself, not from UserCardInfo; larger attack sorts
		// first.
		int res = userCardInfoB.Attack.CompareTo(userCardInfoA.Attack);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;

	}

	/// <summary>攻撃力で比較(昇順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardAtkReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Swapped parameters make this ascending by attack, with the tie-break order reversed too.
		int res = userCardInfoB.Attack.CompareTo(userCardInfoA.Attack);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>体力で比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardHp(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Hp is read from MixCardData itself; larger value sorts first, ties go to
		// ComparerByCardNumber.
		int res = userCardInfoB.Hp.CompareTo(userCardInfoA.Hp);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>体力で比較(昇順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardHpReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Swapped parameters make this ascending by Hp, with the tie-break order reversed too.
		int res = userCardInfoB.Hp.CompareTo(userCardInfoA.Hp);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}

	/// <summary>レアリティで比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardRarity(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Rarity is read from CardData rather than UserCardInfo; higher rarity sorts first.
		int res = userCardInfoB.CardData.Rarity.CompareTo(userCardInfoA.CardData.Rarity);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}

	/// <summary>レアリティで比較(昇順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardRarityReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Swapped parameters make this ascending by rarity, with the tie-break order reversed too.
		int res = userCardInfoB.CardData.Rarity.CompareTo(userCardInfoA.CardData.Rarity);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);

		return res;
	}

	/// <summary>コストで比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardCost(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Cost is read from MixCardData itself; higher cost sorts first.
		int res = userCardInfoB.Cost.CompareTo(userCardInfoA.Cost);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}

	/// <summary>コストで比較(昇順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardCostReverse(MixCardData userCardInfoB, MixCardData userCardInfoA)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Swapped parameters make this ascending by cost, with the tie-break order reversed too.
		int res = userCardInfoB.Cost.CompareTo(userCardInfoA.Cost);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}

	/// <summary>表示順＆カード番号＆カードレベルで比較</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardNumber(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// This is the shared tie-breaker for every single-key comparer above, so changing its keys
		// or their order changes the secondary order of all of them. Larger SortOrder comes first;
		// only an equal SortOrder reaches the raw card number.
		int res = userCardInfoB.CardData.SortOrder.CompareTo(userCardInfoA.CardData.SortOrder);
		if (res == 0)
			res = ComparerByRawCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}

	/// <summary>カード番号＆カードレベルで比較</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByRawCardNumber(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Larger CardNumber first, then higher Level; a result of 0 here means the two cards match
		// on every key the whole chain looks at.
		int res = userCardInfoB.UserCardInfo.CardNumber.CompareTo(userCardInfoA.UserCardInfo.CardNumber);
		if (res == 0)
			res = userCardInfoB.UserCardInfo.Level.CompareTo(userCardInfoA.UserCardInfo.Level);
		return res;
	}

	/// <summary>攻撃力と体力の合計で比較(降順)</summary>
	/// <param name="userCardInfoA">カードのデータであるA</param>
	/// <param name="userCardInfoB">カードのデータであるB</param>
	/// <returns>A&gt;B:-1 A==B:0 A&lt;B:1</returns>
	public static int ComparerByCardStat(MixCardData userCardInfoA, MixCardData userCardInfoB)
	{
		if (userCardInfoA == null || userCardInfoB == null)
			return 0;

		// Attack and Hp are summed per card and compared as long values; for A with 100 and 200
		// and B with 150 and 100, totals 300 and 250 give 250.CompareTo(300) = -1, so A comes
		// first. No ModeSort value selects this comparer in GetUserCardSortComparer.
		long totalStatA = (userCardInfoA.Attack + userCardInfoA.Hp);
		long totalStatB = (userCardInfoB.Attack + userCardInfoB.Hp);
		int res = totalStatB.CompareTo(totalStatA);
		if (res == 0)
			res = ComparerByCardNumber(userCardInfoA, userCardInfoB);
		return res;
	}
	#endregion

	#region モードクラス

	/// <summary>ソートモード情報.</summary>
	public class ModeInfo
	{

		#region プロパティ/Public

		/// <summary>アクティブ状態.</summary>
		public ModeActive ModeActive { get; set; }

		/// <summary>カード役割.</summary>
		public ModeRule ModeRule { get; set; }

		/// <summary>ソート順.</summary>
		public ModeSort ModeSort { get; set; }

		/// <summary>属性.</summary>
		public ModeGenre ModeGenre { get; set; }

		#endregion

		#region プロパティ(Read Only)/Public

		/// <summary>コンディション変更.</summary>
		public bool CondChange { get { return _condChanged; } }

		#endregion

		#region 変数/Private

		/// <summary>コンディション変更.</summary>
		bool _condChanged;

		#endregion

		#region コンストラクタ

		/// <summary>標準コンストラクタ</summary>
		public ModeInfo()
		{
			// 条件部初期化
			ResetCondition();

			// 表示順初期化
			ModeSort = ModeSort.RankHigh;
		}

		#endregion

		#region 関数/Public

		/// <summary>条件を初期化する</summary>
		public void ResetCondition()
		{
			// ModeSort is left untouched, so resetting the filters keeps the chosen order; the
			// constructor sets ModeSort itself after calling this.
			ModeActive = ModeActive.All;
			ModeRule = ModeRule.All;
			ModeGenre = ModeGenre.All;
		}

		/// <summary>値セット</summary>
		/// <param name="modeInfo">設定値</param>
		/// <param name="checkCondChanged">変更チェックフラグ</param>
		public void SetValue(ModeInfo modeInfo, bool checkCondChanged)
		{
			// The flag is computed before the copy below overwrites the current values, comparing
			// incoming filters against them; ModeSort is not part of it, so an order-only change
			// leaves it false. Example: current ModeRule All and incoming Healer gives true.
			if (checkCondChanged)
			{
				_condChanged = modeInfo.ModeActive != ModeActive
					|| modeInfo.ModeRule != ModeRule
					|| modeInfo.ModeGenre != ModeGenre;
			}
			else
			{
				// Every call in this popup passes false, so the flag is cleared on each SetValue
				// here.
				_condChanged = false;
			}
			// All four values are copied, ModeSort included, whatever the flag setting.
			ModeActive = modeInfo.ModeActive;
			ModeRule = modeInfo.ModeRule;
			ModeSort = modeInfo.ModeSort;
			ModeGenre = modeInfo.ModeGenre;
		}

		/// <summary>有効なカード判定</summary>
		/// <param name="cardData">判定対象</param>
		/// <returns>判定結果</returns>
		public bool IsValid(CardData cardData)
		{
			// アクティブ／パッシブ
			switch (ModeActive)
			{
				// Each switch narrows the set in turn and returns false on the first mismatch; an
				// All value has no case, so that dimension accepts every card.
				case ModeActive.Active:
					// アクティブモードの場合、パッシブは有効リストから省く
					if (!cardData.IsActive())
						return false;
					break;
				case ModeActive.Passive:
					// パッシブモードの場合、アクティブは有効リストから省く
					if (cardData.IsActive())
						return false;
					break;
			}

			// タンカー・ディーラー・ヒーラー
			switch (ModeRule)
			{
				// Each role value accepts only cards whose Role equals the matching CardRoleType.
				case ModeRule.Tanker:
					// タンカー以外は除く
					if (cardData.Role != CardRoleType.Tanker)
						return false;
					break;
				case ModeRule.Dealer:
					// ディーラー以外は除く
					if (cardData.Role != CardRoleType.Dealer)
						return false;
					break;
				case ModeRule.Healer:
					// ヒーラー以外は除く
					if (cardData.Role != CardRoleType.Healer)
						return false;
					break;
			}

			switch (ModeGenre)
			{
				// Each genre accepts exactly one Faction value, given by this mapping; All has no
				// case and passes every faction.
				case ModeGenre.Fantasy:
					if (cardData.Faction != Shared.Master.CardFaction.Faction.HEIAN)
						return false;
					break;
				case ModeGenre.Oriental:
					if (cardData.Faction != Shared.Master.CardFaction.Faction.JAPAN)
						return false;
					break;
				case ModeGenre.SF:
					if (cardData.Faction != Shared.Master.CardFaction.Faction.FF)
						return false;
					break;
				case ModeGenre.Mystery:
					if (cardData.Faction != Shared.Master.CardFaction.Faction.MYSTERY)
						return false;
					break;
			}

			// Reached only when the card passed all three filters.
			return true;
		}

		/// <summary>自身と対象を比較し、一致しているかどうかを返す</summary>
		/// <param name="target">ModeInfoのインスタス</param>
		/// <returns>比較結果</returns>
		public bool Equais(ModeInfo target)
		{
			// Unlike CondChange, this compares ModeSort too, so the Ok handler treats an
			// order-only edit as a change worth copying.
			if (target == null)
				return false;

			return ModeActive == target.ModeActive &&
				ModeRule == target.ModeRule &&
				ModeSort == target.ModeSort &&
				ModeGenre == target.ModeGenre;
		}

		#endregion
	}

	#endregion

	#region Fundamentals
	/// <summary>Start is called just before any of the Update methods is called the first time.</summary>
	private void Start()
	{
		// All handlers are registered against this gameObject; every button except Close, Ok and
		// Sort edits only the draft in _modeTemp.
		UIHelper.RegisterUIButtonHandler(ButtonAActive.gameObject, gameObject, OnClickAActive, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonAPassive.gameObject, gameObject, OnClickAPassive, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonAAll.gameObject, gameObject, OnClickAAll, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonBTanker.gameObject, gameObject, OnClickBTanker, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonBDelaer.gameObject, gameObject, OnClickBDealer, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonBHealer.gameObject, gameObject, OnClickBHealer, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonBAll.gameObject, gameObject, OnClickBAll, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCRank.gameObject, gameObject, OnClickRank, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCLevel.gameObject, gameObject, OnClickLevel, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCCost.gameObject, gameObject, OnClickCost, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCAtk.gameObject, gameObject, OnClickAtk, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCHp.gameObject, gameObject, OnClickHp, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonCRecent.gameObject, gameObject, OnClickRecent, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonDFantasy.gameObject, gameObject, OnClickDFantasy, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonDOriental.gameObject, gameObject, OnClickDOriental, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonDSF.gameObject, gameObject, OnClickDSF, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonDMystery.gameObject, gameObject, OnClickDMystery, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonDAll.gameObject, gameObject, OnClickDAll, true, true);
		UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickClose, true, true);
		UIHelper.RegisterUIButtonHandler(OkButton, gameObject, OnClickSortModeButton, true, true);
		UIHelper.RegisterUIButtonHandler(SortButton, gameObject, OnClickSort, true, true);

		// Draws from the draft, which holds the defaults of All filters and RankHigh unless
		// SortMode was assigned earlier and synced it.
		RefreshButtons(_modeTemp);
		RefreshSummaryLabel(_modeTemp);
	}
	#endregion

	#region ボタンイベント
	/// <summary>Activeボタン.</summary>
	void OnClickAActive()
	{
		// Filter clicks change only the draft and redraw the buttons; the summary labels keep
		// showing the last confirmed setting until Ok.
		_modeTemp.ModeActive = ModeActive.Active;
		RefreshButtons(_modeTemp);
	}
	/// <summary>Passiveボタン.</summary>
	void OnClickAPassive()
	{
		_modeTemp.ModeActive = ModeActive.Passive;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Activeボタン All.</summary>
	void OnClickAAll()
	{
		_modeTemp.ModeActive = ModeActive.All;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Tankerボタン.</summary>
	void OnClickBTanker()
	{
		// Role buttons follow the same draft-only pattern as the active-state buttons.
		_modeTemp.ModeRule = ModeRule.Tanker;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Dealerボタン.</summary>
	void OnClickBDealer()
	{
		_modeTemp.ModeRule = ModeRule.Dealer;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Healerボタン.</summary>
	void OnClickBHealer()
	{
		_modeTemp.ModeRule = ModeRule.Healer;
		RefreshButtons(_modeTemp);
	}

	/// <summary>RoleAllボタン.</summary>
	void OnClickBAll()
	{
		_modeTemp.ModeRule = ModeRule.All;
		RefreshButtons(_modeTemp);
	}

	/// <summary>矢印ボタン 昇順 降順の処理.</summary>
	void OnClickArrowButton(SortArrowToggleButtonComponent component, ModeSort UpSort, ModeSort DownSort)
	{
		// A click on the category already in use flips direction; a click on another category
		// starts at its UpSort value. Example: with RankHigh selected, clicking Level sets
		// LevelHigh and leaves the Level arrow untoggled.
		if (_modeTemp.ModeSort == UpSort || _modeTemp.ModeSort == DownSort)
		{
			// 以前の並び順が引数Aかすでに引数Bで選択状態ならば並び順を切り替える
			_modeTemp.ModeSort = (component.ArrowState == false) ? UpSort : DownSort;
			// The new value was chosen from ArrowState as it stood before this toggle, so swapping
			// these two lines would pick the opposite direction.
			component.ToggleArrow();
		}
		else
		{
			// 新規に選択した場合は引数Aの並びで設定する
			_modeTemp.ModeSort = UpSort;
		}
		// RefreshButtons then pushes the selection and direction held in the draft back to every
		// arrow button.
		RefreshButtons(_modeTemp);
	}

	/// <summary>レベル順で並び替え</summary>
	void OnClickLevel()
	{
		// Each sort button passes its own high and low pair, the same pairs that RefreshButtons
		// and RefreshSummaryLabel group together.
		OnClickArrowButton(ButtonCLevel, ModeSort.LevelHigh, ModeSort.LevelLow);
	}

	/// <summary>ランク順で並び替え</summary>
	void OnClickRank()
	{
		OnClickArrowButton(ButtonCRank, ModeSort.RankHigh, ModeSort.RankLow);
	}

	/// <summary>コスト順で並び替え</summary>
	void OnClickCost()
	{
		OnClickArrowButton(ButtonCCost, ModeSort.CostHigh, ModeSort.CostLow);
	}

	/// <summary>攻撃力順で並び替え</summary>
	void OnClickAtk()
	{
		OnClickArrowButton(ButtonCAtk, ModeSort.AtkHigh, ModeSort.AtkLow);
	}

	/// <summary>体力順で並び替え</summary>
	void OnClickHp()
	{
		OnClickArrowButton(ButtonCHp, ModeSort.HpHigh, ModeSort.HpLow);
	}

	/// <summary>最近の新しい順で並び替え</summary>
	void OnClickRecent()
	{
		OnClickArrowButton(ButtonCRecent, ModeSort.RecentNew, ModeSort.RecentOld);
	}

	/// <summary>Fantasyボタン.</summary>
	void OnClickDFantasy()
	{
		// Genre buttons follow the same draft-only pattern as the other filter groups.
		_modeTemp.ModeGenre = ModeGenre.Fantasy;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Orientalボタン.</summary>
	void OnClickDOriental()
	{
		_modeTemp.ModeGenre = ModeGenre.Oriental;
		RefreshButtons(_modeTemp);
	}

	/// <summary>SFボタン.</summary>
	void OnClickDSF()
	{
		_modeTemp.ModeGenre = ModeGenre.SF;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Mysteryボタン.</summary>
	void OnClickDMystery()
	{
		_modeTemp.ModeGenre = ModeGenre.Mystery;
		RefreshButtons(_modeTemp);
	}

	/// <summary>Allボタン.</summary>
	void OnClickDAll() 
	{
		_modeTemp.ModeGenre = ModeGenre.All;
		RefreshButtons(_modeTemp);
	}

	/// <summary>閉じるボタン.</summary>
	void OnClickClose()
	{
		// Closing only hides the panel; edits left in the draft are replaced from SortMode the
		// next time the panel opens.
		ShowSortPanel(false);
	}

	/// <summary>ソートボタン.</summary>
	void OnClickSort()
	{
		// Toggles the panel from its recorded visibility flag rather than from the object's actual
		// active state.
		ShowSortPanel(!_sortPanelEnable);
	}

	/// <summary>Okボタン.</summary>
	void OnClickSortModeButton()
	{
		// Copies only when some value, ModeSort included, differs; otherwise the summary already
		// matches.
		if (_modeTemp.Equais(SortMode) == false)
		{
			SortMode.SetValue(_modeTemp, false);
			RefreshSummaryLabel(SortMode);
		}

		// The callback runs on every Ok press, even when nothing changed, and receives the live
		// confirmed instance.
		if (OnClickSortFunc != null)
		{
			OnClickSortFunc(SortMode);
		}

		// The panel hides only after the callback has returned.
		OnClickClose();
	}
	#endregion

	#region 表示系
	/// <summary>ソートパネルの表示切り替え.</summary>
	/// <param name="show">有効フラグ</param>
	void ShowSortPanel(bool show)
	{
		// 表示が切り替わった時にパネル状態を復元
		bool renew = _sortPanelEnable != show && show;
		// True only on a hidden-to-shown change, so showing an already open panel keeps its draft;
		// on opening, the draft is reset to SortMode and the buttons redrawn, dropping unconfirmed
		// edits.
		if (renew)
		{
			// SortMode保持
			_modeTemp.SetValue(SortMode, false);

			// 保持データでボタン状態復元
			RefreshButtons(_modeTemp);
		}

		// 表示切替
		_sortPanelEnable = show;
		// OnClickSort reads the flag set just above to decide the next visibility.
		UIHelper.EnableGameObject(SortPanel, _sortPanelEnable);
	}

	/// <summary>ボタン表示状態更新.</summary>
	/// <param name="modeInfo">モード</param>
	void RefreshButtons(ModeInfo modeInfo)
	{
		// A：アクティブ状態.
		ButtonAActive.SetButton(modeInfo.ModeActive == ModeActive.Active);
		// Each group compares one enum property against each of its values, so exactly one button
		// per group is set on.
		ButtonAPassive.SetButton(modeInfo.ModeActive == ModeActive.Passive);
		ButtonAAll.SetButton(modeInfo.ModeActive == ModeActive.All);

		// B：カード役割.
		ButtonBTanker.SetButton(modeInfo.ModeRule == ModeRule.Tanker);
		ButtonBDelaer.SetButton(modeInfo.ModeRule == ModeRule.Dealer);
		ButtonBHealer.SetButton(modeInfo.ModeRule == ModeRule.Healer);
		ButtonBAll.SetButton(modeInfo.ModeRule == ModeRule.All);

		// C：ソート.
		// ToggleButtonからArrowの状態を取得
		bool rankArrow = false;
		// Each flag marks whether its category is the current sort, in either direction.
		bool levelArrow = false;
		bool costArrow = false;
		bool atkArrow = false;
		bool hpArrow = false;
		bool recentArrow = false;

		// 状態に応じて切り替える
		if (modeInfo.ModeSort == ModeSort.RankHigh || modeInfo.ModeSort == ModeSort.RankLow)
			rankArrow = true;
		if (modeInfo.ModeSort == ModeSort.LevelHigh || modeInfo.ModeSort == ModeSort.LevelLow)
			levelArrow = true;
		if (modeInfo.ModeSort == ModeSort.CostHigh || modeInfo.ModeSort == ModeSort.CostLow)
			costArrow = true;
		if (modeInfo.ModeSort == ModeSort.AtkHigh || modeInfo.ModeSort == ModeSort.AtkLow)
			atkArrow = true;
		if (modeInfo.ModeSort == ModeSort.HpHigh || modeInfo.ModeSort == ModeSort.HpLow)
			hpArrow = true;
		if (modeInfo.ModeSort == ModeSort.RecentNew || modeInfo.ModeSort == ModeSort.RecentOld)
			recentArrow = true;

		// 状態に応じてON/OFFを切り替える
		ButtonCRank.SetButton(rankArrow, modeInfo.ModeSort == ModeSort.RankHigh);
		// SetButton receives whether the category is selected and whether its high variant is the
		// chosen one. Example: CostLow gives Cost true and false, while every other sort button
		// gets false and false.
		ButtonCLevel.SetButton(levelArrow, modeInfo.ModeSort == ModeSort.LevelHigh);
		ButtonCCost.SetButton(costArrow, modeInfo.ModeSort == ModeSort.CostHigh);
		ButtonCAtk.SetButton(atkArrow, modeInfo.ModeSort == ModeSort.AtkHigh);
		ButtonCHp.SetButton(hpArrow, modeInfo.ModeSort == ModeSort.HpHigh);
		ButtonCRecent.SetButton(recentArrow, modeInfo.ModeSort == ModeSort.RecentNew);

		// D：属性.
		ButtonDFantasy.SetButton(modeInfo.ModeGenre == ModeGenre.Fantasy);
		ButtonDOriental.SetButton(modeInfo.ModeGenre == ModeGenre.Oriental);
		ButtonDSF.SetButton(modeInfo.ModeGenre == ModeGenre.SF);
		ButtonDMystery.SetButton(modeInfo.ModeGenre == ModeGenre.Mystery);
		ButtonDAll.SetButton(modeInfo.ModeGenre == ModeGenre.All);
	}

	/// <summary>サマリ部更新.</summary>
	/// <param name="modeInfo">設定状態</param>
	void RefreshSummaryLabel(ModeInfo modeInfo)
	{
		// A：アクティブ状態
		string activeStr = string.Empty;
		// Each active state maps to one localized text key; SORT_ALL is shared with the genre All
		// case.
		switch (modeInfo.ModeActive)
		{
			case ModeActive.Active:
				activeStr = UtilityLocalize.GetClientTextMessage(MessageKey.SORT_ACTIVE);
				break;
			case ModeActive.Passive:
				activeStr = UtilityLocalize.GetClientTextMessage(MessageKey.SORT_PASSIVE);
				break;
			case ModeActive.All:
				activeStr = UtilityLocalize.GetClientTextMessage(MessageKey.SORT_ALL);
				break;
		}
		UIHelper.SetUiLabelText(ActiveLabel, activeStr);

		// B：カード役割
		UIHelper.EnableGameObject(RoleIcon[0], modeInfo.ModeRule == ModeRule.Tanker);
		UIHelper.EnableGameObject(RoleIcon[1], modeInfo.ModeRule == ModeRule.Dealer);
		UIHelper.EnableGameObject(RoleIcon[2], modeInfo.ModeRule == ModeRule.Healer);
		UIHelper.EnableGameObject(RoleLabel, modeInfo.ModeRule == ModeRule.All);

		// D：属性
		string genreStr = string.Empty;
		// Each genre picks one localized faction name; All reuses SORT_ALL.
		switch (modeInfo.ModeGenre)
		{
			case ModeGenre.Fantasy:
				genreStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORN_FACTION_WEST);	// ファンタジー
				break;
			case ModeGenre.Oriental:
				genreStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORN_FACTION_EAST);	// オリエンタル
				break;
			case ModeGenre.SF:
				genreStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORN_FACTION_SF);		// SF
				break;
			case ModeGenre.Mystery:
				genreStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORN_FACTION_MYSTERY); // ミステリー
				break;
			case ModeGenre.All:
				genreStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_ALL);
				break;
		}
		UIHelper.SetUiLabelText(GenreLabel, genreStr);

		// C：ソート
		string sortStr = string.Empty;
		// Starts true, so a value that matches no case leaves the label empty with the up icon
		// showing.
		bool sortIcon = true;
		switch (modeInfo.ModeSort)
		{
			// High and New variants show the up icon and Low and Old variants the down icon, with
			// one text key shared per category.
			case ModeSort.LevelHigh:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_LEVEL);	//レベル順
				sortIcon = true;
				break;
			case ModeSort.LevelLow:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_LEVEL);	//レベル順
				sortIcon = false;
				break;
			case ModeSort.RankHigh:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_RANK);	//ランク順
				sortIcon = true;
				break;
			case ModeSort.RankLow:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_RANK);	//ランク順
				sortIcon = false;
				break;
			case ModeSort.CostHigh:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_COST);	//コスト順
				sortIcon = true;
				break;
			case ModeSort.CostLow:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_COST);	//コスト順
				sortIcon = false;
				break;
			case ModeSort.AtkHigh:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_ATK);	//攻撃力順
				sortIcon = true;
				break;
			case ModeSort.AtkLow:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_ATK);	//攻撃力順
				sortIcon = false;
				break;
			case ModeSort.HpHigh:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_HP);	//体力順
				sortIcon = true;
				break;
			case ModeSort.HpLow:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_HP);	//体力順
				sortIcon = false;
				break;
			case ModeSort.RecentNew:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_TIME);	//入手時間順
				sortIcon = true;
				break;
			case ModeSort.RecentOld:
				sortStr = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.SORT_TIME);	//入手時間順
				sortIcon = false;
				break;
		}
		UIHelper.SetUiLabelText(SortLabel, sortStr);
		// Both icons are driven from the same flag, so exactly one of them is visible.
		UIHelper.EnableGameObject(SortIconUp, sortIcon == true ? true : false);
		UIHelper.EnableGameObject(SortIconDown, !sortIcon);
	}
	#endregion
}
