/*
 * Resizes and offsets a UIPanel's clip range from the screen size in the UI root's units. OnEnable
 * looks up the camera, root and panel, then UpdateOnce measures the camera's pixel rect, converts
 * it for manual-height roots, and runs SetSize followed by SetCenter before writing clipRange.
 * Update repeats this until one pass completes, or every frame while ForceUpdate is set.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("ioCustom/UISmartClipping")]
public class UISmartClipping : MonoBehaviour
{
	public enum Style
	{
  		None,	
		Horizontal,
    	Vertical,
    	Both,
		BasedOnHeight,
	}
	
	public enum BiasedStyle
	{
		None,
		Left,
		Right,
		Top,
		Bottom,
	}
	
	public enum HorizontalStyle
	{
		None,
		Left,
		Right,
	}
	
	public enum VerticalStyle
	{
		None,
		Top,
		Bottom,
	}
	
	/// <summary>
	/// Chooses how clip width (z) and height (w) are derived; relativeSize scales the screen size
	/// and the margins are subtracted from it.
	/// </summary>
	[System.Serializable]
	public class ClipperSize
	{
		public Style style = Style.None;
		public BiasedStyle directionalStyle = BiasedStyle.None;
		public Vector2 relativeSize = Vector2.one;
		public float marginLeft = 0f;
    	public float marginRight = 0f;
    	public float marginTop = 0f;
    	public float marginBottom = 0f;
	}
	
	[System.Serializable]
	public class ClipperCenter
	{
		public HorizontalStyle horizontalStyle = HorizontalStyle.None;
    	public VerticalStyle verticalStyle = VerticalStyle.None;
    	public float marginLeft = 0f;
    	public float marginRight = 0f;
    	public float marginTop = 0f;
    	public float marginBottom = 0f;
	}
	
    public UIPanel target;
    public Camera uiCamera;
	
	public ClipperSize clipperSizeSettings;
	public ClipperCenter clipperCenterSettings;
	
	public bool ForceUpdate = false;
	
    /// <summary>
    /// Set only once UpdateOnce passes its null checks, so a missing camera, root or panel makes
    /// Update retry every frame.
    /// </summary>
    private bool _updatedFirstTime = false;
    private UIRoot mRoot;
	
	private void OnEnable()
    {
        Init();
        UpdateOnce();
    }
    void Update()
    {
        if(!_updatedFirstTime || ForceUpdate)
			UpdateOnce();
    }
    /// <summary>
    /// Fills only references left unset in the inspector; the root is looked up on every call.
    /// </summary>
    public void Init()
    {
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

        if (target == null)
        {
            target = gameObject.GetComponent<UIPanel>();
        }
    }
    public void UpdateOnce()
    {
        if (uiCamera == null)
            return;
        if (target == null)
            return;
        if (mRoot == null)
            return;

        Rect uiRect = uiCamera.pixelRect;
        float screenWidth = uiRect.width;
        float screenHeight = uiRect.height;
        // A 1920x1080 view with manualHeight 720 becomes 1280x720; the height check keeps a
        // degenerate rect from being used as a divisor.
        if (!mRoot.automatic && screenHeight > 1f)
        {
            float adjustment = mRoot.manualHeight / screenHeight;
            screenWidth *= adjustment;
            screenHeight *= adjustment;
        }

        Vector4 clipper = target.clipRange;
        Vector3 position = target.transform.position;
        // Panel position divided by the root scale, then offset by half the screen; SetSize's
        // directional styles size the clip from these values.
        position.x /= mRoot.transform.localScale.x;
        position.y /= mRoot.transform.localScale.y;
        float centerX = position.x + screenWidth / 2f;
        float centerY = position.y + screenHeight / 2f;

        float ratioX = mRoot.transform.localScale.x;
        float ratioY = mRoot.transform.localScale.y;

        clipper = SetSize(clipper, screenWidth, screenHeight, centerX, centerY);
        // SetCenter receives the new clip size, not the screen size, so its margins are measured
        // against half the clip.
        clipper = SetCenter(clipper, clipper.z, clipper.w, ratioX, ratioY);

        target.clipRange = new Vector4(
                    clipper.x, clipper.y, clipper.z, clipper.w);

        _updatedFirstTime = true;
    }
    /// <summary>
    /// Defers UpdateOnce to the end of the current frame through a coroutine on this component.
    /// </summary>
    public void InvokeUpdateOnce()
    {
        StartCoroutine(InvokeUpdateCoroutine());
    }
    IEnumerator InvokeUpdateCoroutine()
    {
        yield return new WaitForEndOfFrame();
        UpdateOnce();
    }
	
	private Vector4 SetSize(Vector4 clipper, float screenWidth, float screenHeight, float centerX, float centerY)
    {
		// Both axes follow screen height: relativeSize (0.5,1) at height 720 with 10-unit left and
		// right margins gives width 340.
		if (clipperSizeSettings.style == Style.BasedOnHeight)
		{
			clipper.z = clipperSizeSettings.relativeSize.x * screenHeight - clipperSizeSettings.marginLeft - clipperSizeSettings.marginRight;
        	clipper.w = clipperSizeSettings.relativeSize.y * screenHeight - clipperSizeSettings.marginTop - clipperSizeSettings.marginBottom;
		}
		else
		{
	        if (clipperSizeSettings.style == Style.Both || clipperSizeSettings.style == Style.Horizontal)
	        {
	            clipper.z = clipperSizeSettings.relativeSize.x * screenWidth - clipperSizeSettings.marginLeft - clipperSizeSettings.marginRight;
	        }
	        if (clipperSizeSettings.style == Style.Both || clipperSizeSettings.style == Style.Vertical)
	        {
	            clipper.w = clipperSizeSettings.relativeSize.y * screenHeight - clipperSizeSettings.marginTop - clipperSizeSettings.marginBottom;
	        }
			// Directional width applies only when the style has not set width: Left uses centerX,
			// Right the rest of the screen width.
			if (clipperSizeSettings.style == Style.None || clipperSizeSettings.style == Style.Vertical)
	        {
	            if (clipperSizeSettings.directionalStyle == BiasedStyle.Left)
	            {
	                clipper.z = centerX - clipperSizeSettings.marginLeft;
	            }
	            else if (clipperSizeSettings.directionalStyle == BiasedStyle.Right)
	            {
	                clipper.z = (screenWidth - centerX) - clipperSizeSettings.marginRight;
	            }
	        }
	        // Same rule for height with Top and Bottom; with Both the directional style has no
	        // effect.
	        if (clipperSizeSettings.style == Style.None || clipperSizeSettings.style == Style.Horizontal)
	        {
	            if (clipperSizeSettings.directionalStyle == BiasedStyle.Top)
	            {
	                clipper.w = centerY - clipperSizeSettings.marginTop;
	            }
	            if (clipperSizeSettings.directionalStyle == BiasedStyle.Bottom)
	            {
	                clipper.w = (screenHeight - centerY) - clipperSizeSettings.marginBottom;
	            }
	        }
		}
		return clipper;
    }
    private Vector4 SetCenter(Vector4 clipper, float screenWidth, float screenHeight, float ratioX, float ratioY)
    {
        float halfScreenWidth = screenWidth / 2f;
        float halfScreenHeight = screenHeight / 2f;

        // Axes left at None keep the panel's existing offset; with clip width 340, Left and
        // marginLeft 10 give x 160, Right and marginRight 10 give -160.
        if (clipperCenterSettings.horizontalStyle == HorizontalStyle.Left)
        {
            clipper.x = halfScreenWidth - clipperCenterSettings.marginLeft;
        }
        else if (clipperCenterSettings.horizontalStyle == HorizontalStyle.Right)
        {
            clipper.x = clipperCenterSettings.marginRight - halfScreenWidth;
        }

        if (clipperCenterSettings.verticalStyle == VerticalStyle.Top)
        {
            clipper.y = clipperCenterSettings.marginTop - halfScreenHeight;
        }
        else if (clipperCenterSettings.verticalStyle == VerticalStyle.Bottom)
        {
            clipper.y = halfScreenHeight - clipperCenterSettings.marginBottom;
        }
        return clipper;
    }
}
