/*
 * Condition node that passes while any queued event has the configured type; it only reads the
 * queue and removes nothing.
 */
using System.Linq;
using UnityEngine;

namespace BT
{
    public class CheckEvent : Behavior
    {
        [SerializeField]
        public BehaviorEventType EventType;

        public override bool Predicate(BehaviorContext context)
        {
            return context.BehaviorEventList.Any(e => e.Type == EventType);
        }
    }
}
