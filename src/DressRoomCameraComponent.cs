using UnityEngine;

/// <summary>
/// Sits in a model or effect prefab and places the scene's 3-D camera at the prefab's camera
/// points. With ManageCamera set the prefab keeps the camera on the current point every frame
/// (the dress room then leaves the camera alone).
/// </summary>
public class DressRoomCameraComponent : MonoBehaviour
{
	public Transform[] CameraPoints;
	public bool ManageCamera;

	public UICamera Camera { get; set; }

	private int _pointIndex = -1;
	private Vector3 _originPosition;
	private Quaternion _originRotation;

	/// <summary>
	/// Keeps the camera's own placement for ResetCamera, then moves it to the point of that index.
	/// </summary>
	public void SetCamera(int index = 0)
	{
		if (Camera == null || CameraPoints == null || index < 0 || index >= CameraPoints.Length)
		{
			return;
		}

		if (_pointIndex < 0)
		{
			_originPosition = Camera.transform.position;
			_originRotation = Camera.transform.rotation;
		}
		_pointIndex = index;
		PlaceCamera();
	}

	public void ResetCamera()
	{
		if (Camera == null || _pointIndex < 0)
		{
			return;
		}

		Camera.transform.position = _originPosition;
		Camera.transform.rotation = _originRotation;
		_pointIndex = -1;
	}

	private void LateUpdate()
	{
		if (ManageCamera && Camera != null && _pointIndex >= 0)
		{
			PlaceCamera();
		}
	}

	private void PlaceCamera()
	{
		Transform point = CameraPoints[_pointIndex];
		if (point != null)
		{
			Camera.transform.position = point.position;
			Camera.transform.rotation = point.rotation;
		}
	}
}
