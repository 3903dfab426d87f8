using UnityEngine;

/// <summary>
/// Shifts its camera's projection centre by <see cref="offset"/> (viewport units, -1 to 1), so that
/// what the card camera renders lines up with a point on the UI.
/// </summary>
public class CameraCustomProjection : MonoBehaviour
{
	public Vector2 offset;

	public void ForceSetProjection()
	{
		Camera cam = GetComponent<Camera>();
		Matrix4x4 projection = cam.projectionMatrix;
		projection[0, 2] = offset.x;
		projection[1, 2] = offset.y;
		cam.projectionMatrix = projection;
	}
}
