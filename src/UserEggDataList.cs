/*
 * Keeps the user's egg slots and answers two questions from them: whether a card slot is tied up
 * in a card egg, and which unfinished egg ends soonest.
 */
using System;
using System.Linq;
using Shared.DataClass;

/// <summary>
/// UserEggDataList
/// </summary>
public class UserEggDataList : BaseInfoList<int, EggData>
{
    #region System methods

    public UserEggDataList()
        : base()
    {

    }

    #endregion

    #region Custom methods
    public EggData GetInfo(int eggSlot)
    {
        return this.InfoList.FirstOrDefault(infoData => infoData.EggSlot == eggSlot);
    }

    /// <summary>
    /// Removes and then re-adds the entry, so the updated egg goes through AddInfo like a new one.
    /// </summary>
    public void UpdateInfo(EggData data)
    {

        this.RemoveInfo(data.EggSlot);
        this.AddInfo(data);
    }

    /// <summary>
    /// A card stays tied up while its card egg is hatching, or while the reward is ready at the
    /// offset-adjusted client time.
    /// </summary>
    public bool IsHatchingSlotIndex(int cardSlotIndex)
    {
        EggData eggData = this.InfoList.FirstOrDefault(infoData => 
        infoData.Type == EggData.EggType.Card 
        && (infoData.IsHatching || infoData.IsRewardReady(PersistentScene.Static.GetOffsetApplyedClientTime)) 
        && infoData.CardSlotIndex == cardSlotIndex);
        return eggData != null;
    }

    /// <summary>
    /// endtime 확인
    /// </summary>
    public void GetState(out bool processCompleteExist, out RecoveryTimeType timeType, out DateTime recoveryEndTime)
    {
        // Skips empty eggs. Among eggs whose end time is still after DateTime.Now, it keeps the
        // earliest end time and its type, CardGrow for card eggs and Recover for the rest. Any
        // finished egg sets processCompleteExist. With no pending eggs, timeType stays None and
        // the time stays MinValue.
        processCompleteExist = false;
        timeType = RecoveryTimeType.None;
        recoveryEndTime = DateTime.MinValue;
        foreach (EggData eggInfo in this.InfoList)
        {
            if (eggInfo.IsEmpty() == true)
                continue;

            DateTime checkEndTime = PersistentScene.Static.GetOffsetApplyedClientTime(eggInfo.EndHatchTimeMs);
            if (checkEndTime > DateTime.Now)
            {
                // MinValue means nothing is chosen yet, so the first pending egg is taken and only
                // earlier ones replace it.
                if (recoveryEndTime <= DateTime.MinValue || recoveryEndTime > checkEndTime)
                {
                    timeType = (eggInfo.Type == EggData.EggType.Card ? RecoveryTimeType.CardGrow : RecoveryTimeType.Recover);
                    recoveryEndTime = checkEndTime;
                }
            }
            else
            {
                processCompleteExist = true;
            }
        }
    }
    #endregion
}
