/*
 * A queued context event; CheckEvent and ClearEvent match on Type only.
 */
namespace BT
{
    public class BehaviorEvent
    {
        #region Properties

        public BehaviorEventType Type { get; set; }
        public object Value { get; set; }

        #endregion
    }
}
