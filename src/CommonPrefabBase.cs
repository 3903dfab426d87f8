using UnityEngine;

/// <summary>
/// A full-screen result or effect prefab that CommonPrefabUIManager shows one at a time over the
/// scene (battle result, gacha result, battle engage).
/// </summary>
public abstract class CommonPrefabBase : MonoBehaviour
{
	/// <summary>
	/// The device back button while this prefab is up.
	/// </summary>
	public virtual void OnClickBackButton()
	{
	}
}
