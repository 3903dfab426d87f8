/*
 * Holds a user card together with its master data and works out its Level, Attack, Hp and Cost
 * once, in the constructor. The values come either from boosted parameters or from the card's own
 * formulas.
 */
namespace Shared.DataClass
{
    /// <summary>
    /// ベースカードと使用カード情報
    /// datafixによるクライアントでのコンバートを考えユーザーのパラメータと状態のみ取得
    /// </summary>
    public class MixCardData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="userCardInfo"></param>
        /// <param name="cardData"></param>
        /// <param name="boostCheckType">ブーストチェック何を行うか</param>
        public MixCardData(UserCardInfo userCardInfo, CardData cardData, BoostCheckType boostCheckType)
        {
            UserCardInfo = userCardInfo;
            CardData = cardData;

            // When either input is null, BoostApplied stays false and all four stats keep their
            // default of zero.
            BoostApplied = false;
            if (UserCardInfo != null && CardData != null)
            {
                // When the boost applies, all four stats come from BoostCardInfo, built from the
                // shared common table data.
                if(BuildCardInfo.CheckApplyBoost(CardData.Number,boostCheckType))
                {
                    BoostApplied = true;

                    var boostParam = new BoostCardInfo(userCardInfo,cardData,PersistentScene.Static.CommonDataManager.CommonTableData);
                    Attack = boostParam.Attack;
                    Hp = boostParam.Hp;
                    Cost = boostParam.Cost;
                    Level = boostParam.Level;
                }
                else
                {
                    // Otherwise Attack and Hp come from the card's formulas for the user's level
                    // and enhance count, while Cost comes from the master data.
                    Attack = CardData.GetAttack(userCardInfo.Level, userCardInfo.EnhanceCount);
                    Hp = CardData.GetHp(userCardInfo.Level, userCardInfo.EnhanceCount);
                    Cost = cardData.Cost;
                    Level = userCardInfo.Level;
                }
            }
        }

        /// <summary>
        /// Every setter is private, so the values cannot change after construction.
        /// </summary>
        public UserCardInfo UserCardInfo { get; private set; }
        public CardData CardData { get; private set; }

        public int Level { get; private set; }
        public long Attack { get; private set; }
        public long Hp { get; private set; }
        public int Cost { get; private set; }
        public bool BoostApplied { get; private set; }
    }
}
