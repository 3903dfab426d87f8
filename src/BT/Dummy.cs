/*
 * Node that always passes and whose Run lasts exactly one frame.
 */
using System.Collections;

namespace BT {
    public class Dummy : Behavior
    {
        public override bool Predicate(BehaviorContext context)
        {
            return true;
        }

        protected override IEnumerator Run(BehaviorContext context)
        {
            yield return null;
        }
    }
}
