/*
 * Moves the owner object toward TargetPosition at Speed units per second, one step per frame,
 * optionally turning it to face the direction of travel, and ends when it arrives or Stop is
 * requested.
 */
using System.Collections;
using UnityEngine;

namespace BT
{
    public class MoveToTarget : Action
    {
		[SerializeField]
		public Vector3 TargetPosition;

        [SerializeField]
        public float Speed;

        [SerializeField] 
        public bool AlignViewDirection = true;

        protected override IEnumerator Run(BehaviorContext context)
        {
            var prevTime = Time.time;

            while (IsStopRequested() == false)
            {
                var currentTime = Time.time;
                // prevTime starts at this frame's Time.time, so the first pass moves zero
                // distance; each later step uses the time since the previous frame.
                var deltaTime = currentTime - prevTime;
				prevTime = currentTime;

                var currentPosition = context.OwnerObject.transform.position;
				var direction = TargetPosition - currentPosition;

                var distanceFromTarget = direction.magnitude;
                var moveDistance = Speed*deltaTime;

                // Snaps to the target when this step would reach or pass it, or when Speed is
                // about zero. Example: Speed 2 and a 0.5 s frame give a 1-unit step, so 3 units
                // away it moves 1, and 0.8 units away it snaps.
                if (Mathf.Approximately(Speed, 0.0f) || distanceFromTarget <= moveDistance)
                {
					context.OwnerObject.transform.position = TargetPosition;
                    yield break;
                }

                var normalizedDirection = direction/distanceFromTarget;
                var newPosition = currentPosition + moveDistance*normalizedDirection;

                context.OwnerObject.transform.position = newPosition;

                if (AlignViewDirection)
                {
                    context.OwnerObject.transform.forward = normalizedDirection;
                }

                yield return null;
            }
        }
    }
}
