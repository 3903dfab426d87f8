using UnityEngine;
using System;

/// <summary>
/// Settings for one bone chain from firstTransform to lastTransform, editable in the inspector.
/// </summary>
[Serializable]
public class BendingSegment
{
	public Transform firstTransform; // Select the first bone of the tail
	public Transform lastTransform; // Select the last bone of the tail
	public float bendingMultiplier = 0.6f; // Higher value for stronger bending effect
	public float maxAngleDifference = 30; // Tail flack max angle.
	public float thresholdAngleDifference = 0; // Do not change this!
	public float maxBendingAngle = 80; // Maximum bending angle in degrees
	
	public float responsiveness = 5f; // Higher value for more responsiveness
	
	/// <summary>
	/// Internal fields are not serialized by Unity, so this runtime state is never saved.
	/// </summary>
	internal float angleH; // Do not change this!
	internal float angleV; // Do not change this!
	internal Vector3 dirUp; // Do not change this!
	internal Vector3 referenceLookDir; // Do not change this!
	internal Vector3 referenceUpDir; // Do not change this!
	internal int chainLength; // Do not change this!
	internal Quaternion[] origRotations; // Do not change this!
}

/// <summary>
/// Per-bone override weight.
/// </summary>
[Serializable]
public class NonAffectedJoints
{
	public Transform joint; // Select a tail's bone that will not be affected by flaking
	public float effect; // How affected this bone will be (0.0 is not affected, 1.0 is full affected)
}
