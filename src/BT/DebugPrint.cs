/*
 * Logging node that writes one message each time its predicate is checked and another each time it
 * runs, each only when it is non-empty.
 */
using System.Collections;
using UnityEngine;

namespace BT
{
    public class DebugPrint : Action
    {
        [SerializeField]
        public string PredicateMessage;

        [SerializeField]
        public string RunMessage;
        
        public override bool Predicate(BehaviorContext context)
        {
            if(string.IsNullOrEmpty(PredicateMessage) == false)
                DebugWrapper.Log("BT Predicating : " + PredicateMessage);

            // Uses Action's predicate, so this always passes; under an Action parent an idle node
            // is checked every frame, which logs PredicateMessage repeatedly.
            return base.Predicate(context);
        }

        protected override IEnumerator Run(BehaviorContext context)
        {
            if(string.IsNullOrEmpty(RunMessage) == false)
                DebugWrapper.Log("BT Running : " + RunMessage);

            yield break;
        }
    }
}
