using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes a camera around its resting position for a while.
/// </summary>
public class CameraShaker : MonoBehaviour
{
    private Vector3 _restPosition;
    private float _endTime;
    private float _amplitude;
    private bool _shaking;

    /// <summary>
    /// The shaker on the camera's object, added if it has none; null without a camera.
    /// </summary>
    public static CameraShaker AttachCameraShaker(Camera camera)
    {
        if (camera == null)
        {
            return null;
        }

        CameraShaker shaker = camera.GetComponent<CameraShaker>();
        if (shaker == null)
        {
            shaker = camera.gameObject.AddComponent<CameraShaker>();
        }
        return shaker;
    }

    /// <summary>
    /// A shake during a shake extends it; the camera returns to where it rested before the first.
    /// </summary>
    public void Play(float duration, float amplitude)
    {
        _endTime = Time.time + duration;
        _amplitude = amplitude;
        if (!_shaking)
        {
            _shaking = true;
            _restPosition = transform.localPosition;
            StartCoroutine(ShakeCoroutine());
        }
    }

    private IEnumerator ShakeCoroutine()
    {
        while (Time.time < _endTime)
        {
            transform.localPosition = _restPosition + new Vector3(Random.Range(-_amplitude, _amplitude), Random.Range(-_amplitude, _amplitude), 0f);
            yield return null;
        }
        transform.localPosition = _restPosition;
        _shaking = false;
    }
}
