/// <summary>
/// The small-zone completion reward a RewardObjectContainer shows; its only caller holds it and reads
/// no member of it.
/// </summary>
public class SmallZoneCompleteRewardData
{
}
