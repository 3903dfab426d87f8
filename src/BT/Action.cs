/*
 * Runs its children in parallel: the node always passes its predicate, and PreRun starts a watcher
 * coroutine that runs alongside Run. While the node is running, the watcher checks the children
 * each frame and starts every idle child whose predicate passes. Once the node stops running, the
 * watcher stops any child still running.
 */
using System;
using System.Collections;

namespace BT
{
    public class Action : Behavior
    {
        #region Public Methods

        #region Behavior

        public override bool Predicate(BehaviorContext context)
        {
            return true;
        }

        #endregion Behavior

        #endregion Public Methods

        #region Protected Methods

		protected override void PreRun(BehaviorContext context)
		{
			context.Component.StartCoroutine(UpdateRunningChildrenCoroutine(context));
		}
		
		private IEnumerator UpdateRunningChildrenCoroutine(BehaviorContext context)
		{
            // Start sets the running flag before PreRun, so the first pass happens at once; the
            // loop ends after Run and PostRun finish.
            while (IsRunning())
			{
			    if (ChildList.Count == 0)
			    {
			        yield break;
			    }

                // ToArray lets children be added while this loop runs.
                foreach (var child in ChildList.ToArray())
                {
                    if (child.IsRunning())
                        continue;

                    if (child.Predicate(context))
                    {
                        child.StartAsync(context);
                    }
                }

                yield return null;
			}

            foreach (var child in ChildList.ToArray())
            {
                if (child.IsRunning())
                    child.Stop(context);
            }
		}

        #endregion Protected Methods
    }
}
