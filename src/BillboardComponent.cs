using UnityEngine;

/// <summary>
/// Keeps the object turned the way the 3D camera of the scene looks (signs and effects over the
/// map).
/// </summary>
public class BillboardComponent : MonoBehaviour
{
    public static Camera GlobalTargetCamera;

    void LateUpdate()
    {
        if (GlobalTargetCamera == null)
            return;

        transform.rotation = GlobalTargetCamera.transform.rotation;
    }
}
