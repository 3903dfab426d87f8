/*
 * Pins the object's world position to an edge or the centre of the screen every frame, in the
 * editor as well. Work is done in UI units: the position is divided by the UIRoot's local scale,
 * the chosen axes are set from half the screen size and the margins, and the result is multiplied
 * back. Update does nothing unless both a camera and a UIRoot were found in OnEnable, and it
 * assigns the position only when it has changed.
 */
using UnityEngine;

[AddComponentMenu("solriVan/UISmartPosition")]
[ExecuteInEditMode]
public class UISmartPosition : MonoBehaviour
{
    public enum HorizontalStyle
    {
        None,
        Left,
        Right,
        Center
    }

    public enum VerticalStyle
    {
        None,
        Top,
        Bottom,
        Center
    }

    public Camera uiCamera;
    public HorizontalStyle horizontalStyle;
    public VerticalStyle verticalStyle;
    public float marginLeft = 0f;
    public float marginRight = 0f;
    public float marginTop = 0f;
    public float marginBottom = 0f;

    Transform mTrans;
    UIRoot mRoot;
    Transform rTrans;

    void OnEnable()
    {
        if (uiCamera == null)
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        // rTrans stays null without a UIRoot, which keeps Update from running.
        if (mRoot != null)
            rTrans = mRoot.transform;
    }

    void Update()
    {
        if (uiCamera != null && rTrans != null)
        {
            if (mTrans == null)
                mTrans = transform;

            //create rect from camera.pixelRect
            Rect cameraPixelRect = uiCamera.pixelRect;
            float mWidth = cameraPixelRect.width;
            float mHeight = cameraPixelRect.height;

            // Converts the pixel size into the root's manual-height units: 2048x1536 with
            // manualHeight 768 becomes 1024x768.
            if (mRoot != null && !mRoot.automatic && mHeight > 1f)
            {
                float scale = mRoot.manualHeight / mHeight;
                mWidth *= scale;
                mHeight *= scale;
            }

            Vector3 position = mTrans.position;
            float xScale = rTrans.localScale.x;
            float yScale = rTrans.localScale.y;
            // Axes whose style is None keep this converted value and come out of the multiply-back
            // unchanged.
            position.x = position.x / xScale;
            position.y = position.y / yScale;

            float halfWidth = mWidth / 2f;
            float halfHeight = mHeight / 2f;

            //set center and size
            if (horizontalStyle == HorizontalStyle.Left)
            {
                // Coordinates are centred on the screen: with width 1024 and marginLeft 20, x is
                // -492 units from the centre.
                position.x = marginLeft - halfWidth;
            }
            else if (horizontalStyle == HorizontalStyle.Right)
            {
                position.x = halfWidth - marginRight;
            }
            else if (horizontalStyle == HorizontalStyle.Center)
            {
                // Centre shifts by half the margin difference: marginLeft 40 and marginRight 0
                // place x at 20.
                position.x = (marginLeft - marginRight) / 2f;
            }
            if (verticalStyle == VerticalStyle.Top)
            {
                position.y = halfHeight - marginTop;
            }
            else if (verticalStyle == VerticalStyle.Bottom)
            {
                position.y = marginBottom - halfHeight;
            }
            else if (verticalStyle == VerticalStyle.Center)
            {
                position.y = (marginBottom - marginTop) / 2f;
            }

            // Multiplying by the root scale converts back to world units before assignment.
            position.x = position.x * xScale;
            position.y = position.y * yScale;

            if (mTrans.position != position)
            {
                mTrans.position = position;
            }
        }
    }
}
