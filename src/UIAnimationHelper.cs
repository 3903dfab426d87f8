using UnityEngine;

/// <summary>
/// Helpers for effect sequences.
/// </summary>
public static class UIAnimationHelper
{
	/// <summary>
	/// Moves every particle system under root to the given second of its sequence and plays on
	/// from there.
	/// </summary>
	public static void JumpSequenceTo(GameObject root, float time)
	{
		if (root == null)
		{
			return;
		}

		foreach (ParticleSystem particle in root.GetComponentsInChildren<ParticleSystem>())
		{
			particle.Simulate(time);
			particle.Play();
		}
	}
}
