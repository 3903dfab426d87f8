/*
 * Forwards the camera's pre-cull and post-render callbacks to the parent's CharacterShadow
 * component, which is looked up on each call.
 */
using UnityEngine;

[AddComponentMenu("")]
public class CharacterShadowHelper : MonoBehaviour
{
	void OnPreCull()
	{
		CharacterShadow characterShadow = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
		characterShadow.OnPreCull();
	}

	void OnPostRender()
	{
		CharacterShadow characterShadow = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
		characterShadow.OnPostRender();
	}
}
