/*
 * Action that removes every queued event of the configured type; Run finishes in the same frame it
 * starts.
 */
using System.Collections;
using UnityEngine;

namespace BT
{
    public class ClearEvent : Action
    {
        [SerializeField]
        public BehaviorEventType EventType;

        protected override IEnumerator Run(BehaviorContext context)
        {
            context.BehaviorEventList.RemoveAll(e => e.Type == EventType);
            yield break;
        }
    }
}
