/*
 * Turns the owner object toward a fixed direction by lerping its rotation each frame until it
 * reaches the target or a stop is requested.
 */
using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class RotateToDirection : Action
{
	[SerializeField] public Vector3 Direction;
	[SerializeField] public float RotateSpeed;

	public RotateToDirection()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		float directionSize = Direction.magnitude;
		if (Mathf.Approximately(directionSize, 0.0f))
		{
			// A zero-length direction cannot form a look rotation, so it falls back to world
			// forward, overwriting the serialized field.
			Direction = Vector3.forward;
		}
		Quaternion targetRotation = Quaternion.LookRotation(Direction.normalized, Vector3.up);

		float prevTime = Time.time;
		while (!(IsStopRequested()))
		{
			float currentTime = Time.time;
			float deltaTime = currentTime - prevTime;
			prevTime = currentTime;

			Quaternion currentRotation = context.OwnerObject.transform.rotation;
			// The factor is speed times frame time, so each frame closes that fraction of the
			// remaining turn.
			Quaternion newRotation = Quaternion.Lerp(currentRotation, targetRotation, RotateSpeed * deltaTime);
			context.OwnerObject.transform.rotation = newRotation;

			// A zero speed would never move, so it snaps straight to the target.
			if (Mathf.Approximately(RotateSpeed, 0.0f) || Mathf.Approximately(Quaternion.Angle(newRotation, targetRotation), 0.0f))
			{
				context.OwnerObject.transform.rotation = targetRotation;
				break;
			}

			yield return null;
		}
	}
}
} // namespace BT
