using UnityEngine;

/// <summary>
/// Settings an effect prefab carries: the meshes whose texture can be replaced, and a duration that
/// overrides the player's default when ForceDuration is set.
/// </summary>
public class EffectTemplateComponent : MonoBehaviour
{
    public MeshRenderer[] meshRendererObjects = new MeshRenderer[0];

    public bool ForceDuration;
    public float ForceDurationLength;

    public void SetTexture(int index, Texture texture)
    {
        if (index < 0 || index >= meshRendererObjects.Length || meshRendererObjects[index] == null)
        {
            return;
        }

        meshRendererObjects[index].material.mainTexture = texture;
    }
}
