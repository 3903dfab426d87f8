/// <summary>
/// The common table's values the code reads, one field per key, named as the key
/// (CommonTableDataBuilder fills them from the rows). Rarity-indexed tables start at rarity 1.
/// </summary>
public class CommonTableData
{
    // Recovery of SP and BP: seconds a point.
    public int Recover_SP;
    public int Recover_BP;

    public int Card_Count_Max;
    public int Skill_GlobalCoolTimeMs;
    public int ValueCountBy;
    public int MinViewCountBy;

    // Percent bonuses of the deck roles, and the per-mille thresholds of the common passives.
    public int RoleEffect_Tanker;
    public int RoleEffect_Dealer;
    public int RoleEffect_Healer;
    public int CommonPassive_Positive_1;
    public int CommonPassive_Positive_2;
    public int CommonPassive_Negative_1;
    public int CommonPassive_Negative_2;

    // Card money (MoneyCalculator): storage by rarity, enhance a step, evolve a burned level by
    // the base's evolve count.
    public int CardStorage_Extend_First_Money_Cost;
    public int[] CardStorage_Money_Cost;
    public int CardEnhance_Money_Cost;
    public int[] CardEvolve_Money_Cost;

    // Craft: break cost by rarity, expect-rate thresholds, Q-rare by-products by enhance count.
    public int[] CraftBreak_DefaultCost;
    public int[] CraftBreak_LevelConst;
    public int[] Craft_Expect_Rate_Base;
    public int[] QRare_ByProduct_Count;

    // Gacha and mileage.
    public int Mileage_Cost;
    public int Mileage_Max;
    public int Mileage_Auction_Cost;
    public int Mileage_Auction_Max;
    public string GaCha_Probability;

    // Friend points.
    public int Friend_Fp_FriendshipGacha;
    public int Friend_Fp_GachaCreateRoom;
    public int Friend_Fp_GachaEnterRoom;
    public int Friend_Fp_GachaEnterToMyRoom;
    public int SupportEggFp;

    // Summons and elite battles.
    public int Summon_Level_Per_Cost;
    public int Elite_Point_Cost;
    public int Elite_Point_Max;
    public int Elite_Required_Account_Level;

    // Eggs: slot prices (EggData.BuyType by slot), growing and finishing at once.
    public int[] BuyEggSlotList;
    public int BuyEggSlotFp;
    public int[] Recovery_Fp_Cost_Base;
    public int[] Recovery_Fp_Cost_Add;
    public int AddGrow_Constant1;
    public int AddGrow_Constant2;
    public int Recovery_Instant_Constant1;
    public int Recovery_Instant_Constant2;
}
