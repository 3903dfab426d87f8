/*
 * Captures a blurred snapshot of the scene to use as a UI backdrop. On enable it collects the
 * scene's cameras sorted by depth. Each enabled camera other than the persistent UI camera is
 * rendered into one shared render texture with a temporary blur effect attached. After the frame
 * ends, the assigned UITexture shows that texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

public class PostEffectBlur : MonoBehaviour
{
    public int Iterations = 3;
    public float BlurSpread = 0.6f;
    public UITexture BlurTexture;

    public Shader BlurShader;

    /// <summary>
    /// Created on first use and reused on every later enable.
    /// </summary>
    private RenderTexture _renderTexture;
    private List<Camera> _cameraList;
    private bool _completed;

	private void OnEnable()
	{
        GetCameraList();

        StartCoroutine(SetBlurTexture());
	}

    private void OnDisable()
    {
        _cameraList.Clear();
    }

    /// <summary>
    /// Rescans the scene only when the cache is null or empty; OnDisable empties it, so each enable
    /// picks up the cameras that exist at that time.
    /// </summary>
    private void GetCameraList()
    {
        if (_cameraList == null || _cameraList.Count == 0)
        {
            _cameraList = FindObjectsOfType<Camera>().ToList();
            _cameraList.Sort((cam1, cam2) => cam1.depth.CompareTo(cam2.camera.depth));
        }
    }

    void CreateBlurTexture()
    {
        if (_renderTexture == null)
        {
            int width = 0;
            int height = 0;

            // Aspect ratios of 1.5 or wider get a height of 640, e.g. 1920x1080 gives ratio about
            // 1.78, height 640, width ceil(1137.8)=1138; narrower screens get a taller height so
            // the width stays at least 960, e.g. 1280x1024 gives ratio 1.25, height 768, width
            // 960.
            float ratio = (float)PersistentScene.Static.ScreenResolutionWidth / (float)PersistentScene.Static.ScreenResolutionHeight;
            if (ratio >= 1.5f)
            {
                height = 640;
                width = Mathf.CeilToInt(height * ratio);
            }
            else
            {
                height = Mathf.CeilToInt(640f * 1.5f / ratio);
                width = Mathf.CeilToInt(height * ratio);
            }
            _renderTexture = new RenderTexture(width, height, 24);
        }

        Camera persistentUiCamera = PersistentScene.Static.PersistentUiCamera != null ? PersistentScene.Static.PersistentUiCamera.camera : null;
        foreach (Camera camera in _cameraList)
        {
            if (camera != null && camera.enabled && !camera.Equals(persistentUiCamera))
            {
                var effect = camera.gameObject.AddComponent<BlurEffect>();
                effect.iterations = Iterations;
                effect.blurSpread = BlurSpread;
                effect.blurShader = BlurShader;
                // Each camera draws into the same texture in depth order; its target is then reset
                // to null so it draws to the screen again, and the effect is removed so its normal
                // rendering is not blurred.
                camera.targetTexture = _renderTexture;
                camera.Render();
                camera.targetTexture = null;

                Destroy(effect);
            }
        }
    }

    IEnumerator SetBlurTexture()
    {
        CreateBlurTexture();

        // Showing the texture waits until the end of the frame, after that frame's normal
        // rendering.
        yield return new WaitForEndOfFrame();

        if (BlurTexture != null)
        {
            BlurTexture.enabled = true;
            // The widget is scaled to the render texture's width and height in pixels and centred
            // at its parent's origin.
            BlurTexture.transform.localScale = new Vector3(_renderTexture.width, _renderTexture.height, 1f);
            BlurTexture.transform.localPosition = new Vector3(0f, 0f, 0f);

            BlurTexture.mainTexture = _renderTexture;
            UIHelper.EnableGameObject(BlurTexture, true);
        }
    }
}
