/*
 * Condition node that passes when the context phase equals Phase, ignoring case by invariant
 * culture rules; a null Phase matches only a null context phase.
 */
using System;
using UnityEngine;

namespace BT
{
    public class CheckPhase : Behavior
    {
        [SerializeField]
        public string Phase;
        public override bool Predicate(BehaviorContext context)
        {
            return string.Equals(context.Phase, Phase, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
