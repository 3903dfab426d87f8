/*
 * Stretches this object's local scale each frame so that it covers part of the UI camera's view,
 * measured in virtual units when a parent UIRoot uses a manual height. OnEnable finds the camera,
 * this transform and any UIRoot. Update converts the camera's pixel size and the object's position
 * into the same units. It then sets each axis either from relativeSize minus the margins, or, for
 * a directional bias, from the object to one screen edge. Any axis that no branch sets keeps its
 * current scale.
 */
using UnityEngine;

[AddComponentMenu("solriVan/UISmartStretch")]
[ExecuteInEditMode]
public class UISmartStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both,
        BasedOnHeight
    }

    public enum BiasedStyle
    {
        None,
        Left,
        Right,
        Top,
        Bottom
    }

    public Camera uiCamera;
    public Style style;
    public Vector2 relativeSize = Vector2.one;
    public BiasedStyle directionalStyle;
    public float marginLeft = 0f;
    public float marginRight = 0f;
    public float marginTop = 0f;
    public float marginBottom = 0f;
    public Vector2 enableThreshold;

    Transform mTrans;
    UIRoot mRoot;
    /// <summary>
    /// The camera's root transform; its local scale turns world positions into the same units as
    /// the screen size.
    /// </summary>
    Transform rTrans;

    void OnEnable()
    {
        if (uiCamera == null)
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        if (mTrans == null)
            mTrans = transform;
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        // Without a camera the root transform is resolved later in Update.
        if (uiCamera != null)
            rTrans = uiCamera.transform.root;
    }

    void Update()
    {
        if (uiCamera != null)
        {
            // A non-zero threshold pauses stretching while the object's scale is below it on
            // either axis, for example while the object is scaled down by an animation.
            if (enableThreshold != Vector2.zero)
            {
                if (mTrans.localScale.x < enableThreshold.x || mTrans.localScale.y < enableThreshold.y)
                {
                    return;
                }
            }

            if (rTrans == null)
                rTrans = uiCamera.transform.root;

            //create rect from camera.pixelRect
            Rect cameraPixelRect = uiCamera.pixelRect;
            float mWidth = cameraPixelRect.width;
            float mHeight = cameraPixelRect.height;

            // The check on mHeight keeps the scale from dividing by a zero-height camera rect; a
            // 1136x640 camera with manualHeight 320 gives 568x320.
            if (mRoot != null && !mRoot.automatic && mHeight > 1f)
            {
                float scale = mRoot.manualHeight / mHeight;
                mWidth *= scale;
                mHeight *= scale;
            }

            // Starting from the current scale keeps z, and any axis no branch sets, unchanged.
            Vector3 scale2 = mTrans.localScale;
            Vector3 position = mTrans.position;
            position.x = position.x / rTrans.localScale.x;
            position.y = position.y / rTrans.localScale.y;

            if (style == Style.BasedOnHeight)
            {
                // Both axes follow the screen height: relativeSize (1, 0.5) on a height of 320
                // gives 320 x 160 before the margins.
                scale2.x = relativeSize.x * mHeight - marginLeft - marginRight;
                scale2.y = relativeSize.y * mHeight - marginTop - marginBottom;
            }
            else
            {
                if (style == Style.Both || style == Style.Horizontal)
                {
                    scale2.x = relativeSize.x * mWidth - marginLeft - marginRight;
                }
                if (style == Style.Both || style == Style.Vertical)
                {
                    scale2.y = relativeSize.y * mHeight - marginTop - marginBottom;
                }
                // A directional bias applies only on an axis that Style leaves unstretched; it
                // stretches from the object to the chosen screen edge.
                if (style == Style.None || style == Style.Vertical)
                {
                    // Moves the origin from screen centre to the left edge: x 0 on a 568-wide
                    // screen gives 284, so Left yields 284 minus marginLeft and Right yields 284
                    // minus marginRight.
                    float xCenter = position.x + mWidth / 2;
                    if (directionalStyle == BiasedStyle.Left)
                    {
                        scale2.x = xCenter - marginLeft;

                    }
                    else if (directionalStyle == BiasedStyle.Right)
                    {
                        scale2.x = mWidth - xCenter - marginRight;
                    }
                }
                if (style == Style.None || style == Style.Horizontal)
                {
                    // yCenter is measured from the bottom edge, so Top takes the distance up to
                    // the upper edge and Bottom the distance down to the lower edge.
                    float yCenter = position.y + mHeight / 2;
                    if (directionalStyle == BiasedStyle.Top)
                    {
                        scale2.y = mHeight - yCenter - marginTop;
                    }
                    if (directionalStyle == BiasedStyle.Bottom)
                    {
                        scale2.y = yCenter - marginBottom;
                    }
                }
            }

            // Writes only on change, so an unchanged transform is not marked dirty every frame.
            if (mTrans.localScale != scale2)
            {
                mTrans.localScale = scale2;
            }
        }
    }
}
