using UnityEngine;

/// <summary>
/// The root of a motion portrait's layers (background, character, effect). It turns them
/// together, and can hide them outside the window of the card's picture.
/// </summary>
public class PortraitRootComponent : MonoBehaviour
{
    /// <summary>
    /// How strongly the portrait's turning pushes the character layer's morph.
    /// </summary>
    public float MorphExternalForceConstant = 1.0f;

    public MotionPortraitComponent CharacterComponent { get; set; }
    public MotionPortraitComponent BackgroundComponent { get; set; }
    public MotionPortraitComponent EffectComponent { get; set; }

    public Transform CullWindow { get; private set; }

    public void Rotate(Quaternion localRotation)
    {
        foreach (var component in new[] { BackgroundComponent, CharacterComponent, EffectComponent })
        {
            if (component != null)
            {
                component.transform.localRotation = localRotation;
            }
        }
    }

    /// <summary>
    /// The layers are drawn only inside the given window (the card picture's transform).
    /// </summary>
    public void SetCullWindows(Transform window)
    {
        CullWindow = window;
    }

    /// <summary>
    /// The card's bundle carries no portrait settings the client reads, so the constants keep
    /// the values set on this component.
    /// </summary>
    public void LoadMetaDataFromAssetbundle(AssetBundle assetBundle, string cardCode)
    {
    }
}
