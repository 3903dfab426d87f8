/*
 * ReceiveMissionReward error codes, running from None at 0 to NoSpace at 5.
 */
namespace Shared.Mission.ReceiveMissionReward
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
	    MissionNotFound,
	    CannotReceiveReward,
		AlreadyRewarded,
		NotCompleted,
        NoSpace
	}
}
