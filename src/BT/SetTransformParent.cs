/*
 * Reparents the owner's character through its home scene according to the chosen parent type,
 * ending immediately. It does nothing when the owner, its character component or the home scene is
 * missing.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BT
{
public class SetTransformParent : Action
{
	[Serializable]
	public enum ParentType
	{
		Default,
		Dummy,
		Sit,
	}

	[SerializeField] public ParentType Parent;

	public SetTransformParent()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		if (context.OwnerObject == null)
		{
			yield break;
		}
		
		CharacterComponent character = context.OwnerObject.GetComponent<CharacterComponent>();
		if (character == null)
		{
			yield break;
		}
		
		HomeScene homeScene = character.HomeScene;
		if (homeScene == null)
		{
			yield break;
		}

		switch (Parent)
		{
		case ParentType.Dummy:
			homeScene.SetCharacterParentToDummy();
			break;

		case ParentType.Sit:
			homeScene.SetCharacterParentToSitPosition(false);
			break;

		// Default and any value outside the enum reset the parent.
		default:
			homeScene.ResetCharacterParent();
			break;
		}
	}
}
} // namespace BT
