using UnityEngine;

/// <summary>
/// The map-wide settings of an area (the "Map" block of the .prop file): camera and light.
/// </summary>
[ExecuteInEditMode]
public class MapRootComponent : MonoBehaviour
{
    [SerializeField]
    public Vector3 CameraOffset;
    [SerializeField]
    public Vector3 CameraRotation;
    [SerializeField]
    public float CameraFov;
    [SerializeField]
    public Color AmbientColor = Color.white;
    [SerializeField]
    public bool UseFog;

    public void AdjustFog()
    {
        RenderSettings.fog = UseFog;
    }
}
