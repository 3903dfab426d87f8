using System;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// Makes the 3D model of an avatar skin (its Character3D prefab from Resources) and hands it over;
/// null when the skin or its model is missing. lobby selects the lobby model's motions, colorType
/// the zone's tint; the plain model serves for both here.
/// </summary>
public static class CharacterLoader
{
	public static void CreateCharacter(AvatarSkinData avatarSkinData, bool lobby, CharacterLoaderColorType colorType, Action<GameObject> onCreated)
	{
		GameObject prefab = avatarSkinData != null && !string.IsNullOrEmpty(avatarSkinData.Character3D)
			? Resources.Load(avatarSkinData.Character3D) as GameObject
			: null;
		GameObject character = prefab != null ? UnityEngine.Object.Instantiate(prefab) as GameObject : null;
		if (onCreated != null)
		{
			onCreated(character);
		}
	}
}
