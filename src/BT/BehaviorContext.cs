/*
 * Holds the state one tree shares while it runs: the MonoBehaviour that hosts every node's
 * coroutines, the owner object that nodes move, the queue of pending events, the current phase
 * string and the base animation that PlayAnimation returns to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BT
{
    public class BehaviorContext
    {

        #region Constructors

        public BehaviorContext()
        {
            Init();
        }

        #endregion Constructors

        public MonoBehaviour Component { get; set; }

        public GameObject OwnerObject { get; set; }

        public List<BehaviorEvent> BehaviorEventList
        {
            get; set;
        }

        public string Phase { get; set; }

        #region Init

        /// <summary>
        /// Resets the events and the phase but keeps the base animation; the constructor calls
        /// this, so the event list starts non-null.
        /// </summary>
        public void Init()
        {
            BehaviorEventList = new List<BehaviorEvent>();
            Phase = string.Empty;
        }

        #endregion Init

        #region Animation

        public string BaseAnimName { get; private set; }

        public float BaseAnimFadeTime { get; private set; }

        public void SetBaseAnim(string animName, float fadeTime)
        {
            BaseAnimName = animName;
            BaseAnimFadeTime = fadeTime;
        }

        #endregion Animation
    }
}
