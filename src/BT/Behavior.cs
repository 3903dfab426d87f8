/*
 * Base node of the tree. Start marks the node running and clears any earlier stop request, then
 * runs PreRun, Run as a nested coroutine on the context's component, and PostRun before clearing
 * the flag. Stop only sets a flag, calls OnStop and forwards to RunningChild, so Run
 * implementations end early only by polling IsStopRequested. Parse copies an XML node's attributes
 * onto fields marked SerializeField.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace BT
{
    public class Behavior
    {

        #region Public Fields

        /// <summary>
        /// Public and marked SerializeField, so an XML attribute named Weight sets it; defaults to
        /// 1.
        /// </summary>
        [SerializeField] public int Weight = 1;
        protected List<Behavior> ChildList = new List<Behavior>();
        protected Behavior RunningChild = null;
        private bool _isRunning;
        /// <summary>
        /// Set by Stop and cleared when the node starts again, so a node stopped once still runs in
        /// full the next time.
        /// </summary>
        private bool _stopRequested;

        #endregion Public Fields

        #region Public Methods

        public Behavior AddChild(Behavior behavior)
        {
            ChildList.Add(behavior);
            return behavior;
        }

        #endregion Public Methods

        /// <summary>
        /// Default false; subclasses that should be started by a parent override it.
        /// </summary>
        public virtual bool Predicate(BehaviorContext context)
        {
            return false;
        }

        public void StartAsync(BehaviorContext context)
        {
            context.Component.StartCoroutine(Start(context));
        }
        
        /// <summary>
        /// The running flag stays true until Run and PostRun both finish, even after Stop is
        /// called.
        /// </summary>
        public IEnumerator Start(BehaviorContext context)
        {
            _isRunning = true;
            _stopRequested = false;
            PreRun(context);
            yield return context.Component.StartCoroutine(Run(context));
            PostRun(context);
            _isRunning = false;
        }

        protected virtual void PreRun(BehaviorContext context)
        {
        }

        protected virtual void PostRun(BehaviorContext context)
        {
        }

        protected virtual IEnumerator Run(BehaviorContext context)
        {
            yield break;
        }

        protected virtual void OnStop(BehaviorContext context)
        {
        }

        /// <summary>
        /// Runs the child to completion, then calls onEnd if one was given.
        /// </summary>
        protected static IEnumerator RunChild(BehaviorContext context, Behavior child, System.Action onEnd)
        {
            yield return context.Component.StartCoroutine(child.Start(context));

            if (onEnd != null)
                onEnd();
        }

        public void SetRunning(bool running)
        {
            _isRunning = running;
        }

        public bool IsRunning()
        {
            return _isRunning;
        }

        public void Stop(BehaviorContext context)
        {
            _stopRequested = true;
            OnStop(context);
            if(RunningChild != null)
                RunningChild.Stop(context);
        }

        public bool IsStopRequested()
        {
            return _stopRequested;
        }

        /// <summary>
        /// Returns false only when there is no node or no attribute collection; whether the fields
        /// parsed is not reported, since SetAttribute catches its errors.
        /// </summary>
        public virtual bool Parse(XmlNode node)
        {
            if (node == null || node.Attributes == null)
            {
                return false;
            }

            var attrDictionary = new Dictionary<string, string>();
            foreach (XmlAttribute attr in node.Attributes)
            {
                attrDictionary.Add(attr.Name, attr.Value);
            }

            BehaviorSerializer.SetAttribute(GetType(), this, attrDictionary);
            return true;
        }
    }
}
