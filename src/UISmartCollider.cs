/*
 * Keeps a BoxCollider on a target object sized and offset from the camera's screen area, and
 * recomputes it every frame, in the editor as well. OnEnable resolves the camera, the UIRoot, the
 * target and the camera's root transform, and adds a BoxCollider to the target when none is
 * present. Update works out the screen size in UI units and the target's centre in that space.
 * SetSize then turns these into a collider size, and SetCenter places the collider relative to
 * that size. The collider is written only when either value has changed.
 */
using UnityEngine;

[AddComponentMenu("solriVan/UISmartCollider")]
[ExecuteInEditMode]
public class UISmartCollider : MonoBehaviour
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
    public enum HorizontalStyle
    {
        None,
        Left,
        Right
    }

    public enum VerticalStyle
    {
        None,
        Top,
        Bottom
    }
    [System.Serializable]
    public class ColliderSize
    {
        public Style style;
        /// <summary>
        /// Read only for the axis that style leaves free: None or Vertical lets Left or Right set
        /// the width, and None or Horizontal lets Top or Bottom set the height.
        /// </summary>
        public BiasedStyle directionalStyle;
        /// <summary>
        /// Fraction of the screen size in UI units; with Both, (1,1) and no margins, the collider
        /// covers the whole screen.
        /// </summary>
        public Vector2 relativeSize = Vector2.one;
        public float marginLeft = 0f;
        public float marginRight = 0f;
        public float marginTop = 0f;
        public float marginBottom = 0f;
    }
    [System.Serializable]
    public class ColliderCenter
    {
        public HorizontalStyle horizontalStyle;
        public VerticalStyle verticalStyle;
        public float marginLeft;
        public float marginRight;
        public float marginTop;
        public float marginBottom;
    }

    public GameObject target;
    public Camera uiCamera;
    public ColliderSize colliderSizeSettings;
    public ColliderCenter colliderCenterSettings;

    private UIRoot mRoot;
    /// <summary>
    /// Root of the camera hierarchy; its local scale converts world positions into UI units.
    /// </summary>
    private Transform rTrans;

    /// <summary>
    /// A camera is looked up here; if none is found, the root transform is resolved later in Update.
    /// </summary>
    void OnEnable()
    {
        if (uiCamera == null)
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        if (target == null)
            target = gameObject;

        // Update reads the collider from the target every frame, so it must exist before the first
        // Update.
        if (target.GetComponent<BoxCollider>() == null)
        {
            target.AddComponent<BoxCollider>();
        }

        if (uiCamera != null)
            rTrans = uiCamera.transform.root;
    }

    void Update()
    {
        if (uiCamera != null)
        {
            if(target == null) return;
            if (rTrans == null)
                rTrans = uiCamera.transform.root;

            BoxCollider mCollider = target.GetComponent<BoxCollider>();

            //create rect from camera.pixelRect
            Rect cameraPixelRect = uiCamera.pixelRect;
            float mWidth = cameraPixelRect.width;
            float mHeight = cameraPixelRect.height;

            // With a fixed-height root, the pixel size is rescaled to the root's manual height: a
            // 2048x1536 pixel rect with manualHeight 768 gives scale 0.5, so the screen is
            // 1024x768 units.
            if (mRoot != null && !mRoot.automatic && mHeight > 1f)
            {
                float scale = mRoot.manualHeight / mHeight;
                mWidth *= scale;
                mHeight *= scale;
            }

            //get target position
            Vector3 position = target.transform.position;
            // World position divided by the root scale gives a position in the same units as
            // mWidth and mHeight.
            position.x = position.x / rTrans.transform.localScale.x;
            position.y = position.y / rTrans.transform.localScale.y;

            // Shifts the origin from the screen centre to the bottom-left corner: with the target
            // at x 0 and a width of 1024, xCenter is 512.
            float xCenter = position.x + mWidth / 2;
            float yCenter = position.y + mHeight / 2;

            float rScaleX = rTrans.transform.localScale.x;
            float rScaleY = rTrans.transform.localScale.y;

            //set center and size

            Vector3 _newSize = SetSize(mCollider.size, mWidth, mHeight, xCenter, yCenter);
            Vector3 _newCenter = SetCenter(mCollider.center, _newSize.x, _newSize.y, rScaleX, rScaleY);

            // Writing only on change avoids touching the collider every frame while nothing moves.
            if (mCollider.center != _newCenter || mCollider.size != _newSize)
            {
                mCollider.center = _newCenter;
                mCollider.size = _newSize;
            }
        }
    }

    /// <summary>
    /// Starts from the collider's current size, so an axis that no branch sets keeps its previous
    /// value. Each branch subtracts the margins from the computed span.
    /// </summary>
    private Vector3 SetSize(Vector3 colliderSize, float screenWidth, float screenHeight, float centerX, float centerY)
    {
        if (colliderSizeSettings.style == Style.BasedOnHeight)
        {
            // Both axes scale from the height, so the aspect ratio holds across screen widths:
            // relativeSize (0.5,1) on a 768-unit height gives a 384x768 collider.
            colliderSize.x = colliderSizeSettings.relativeSize.x * screenHeight - colliderSizeSettings.marginLeft - colliderSizeSettings.marginRight;
            colliderSize.y = colliderSizeSettings.relativeSize.y * screenHeight - colliderSizeSettings.marginTop - colliderSizeSettings.marginBottom;
        }
        else
        {
            if (colliderSizeSettings.style == Style.Both || colliderSizeSettings.style == Style.Horizontal)
            {
                colliderSize.x = colliderSizeSettings.relativeSize.x * screenWidth - colliderSizeSettings.marginLeft - colliderSizeSettings.marginRight;
            }
            if (colliderSizeSettings.style == Style.Both || colliderSizeSettings.style == Style.Vertical)
            {
                colliderSize.y = colliderSizeSettings.relativeSize.y * screenHeight - colliderSizeSettings.marginTop - colliderSizeSettings.marginBottom;
            }
            if (colliderSizeSettings.style == Style.None || colliderSizeSettings.style == Style.Vertical)
            {
                if (colliderSizeSettings.directionalStyle == BiasedStyle.Left)
                {
                    // Spans from the left screen edge to the target: with xCenter 512 and
                    // marginLeft 12, the width is 500.
                    colliderSize.x = centerX  - colliderSizeSettings.marginLeft;
                    
                }
                else if(colliderSizeSettings.directionalStyle == BiasedStyle.Right)
                {
                    // Spans from the target to the right screen edge: width 1024, xCenter 700 and
                    // marginRight 0 give 324.
                    colliderSize.x = screenWidth - centerX - colliderSizeSettings.marginRight;
                }
            }
            if (colliderSizeSettings.style == Style.None || colliderSizeSettings.style == Style.Horizontal)
            {
                if (colliderSizeSettings.directionalStyle == BiasedStyle.Top)
                {
                    // Spans from the target up to the top edge. Bottom, below, spans from the
                    // target down to the bottom edge.
                    colliderSize.y = screenHeight - centerY - colliderSizeSettings.marginTop;
                }
                if (colliderSizeSettings.directionalStyle == BiasedStyle.Bottom)
                {
                    colliderSize.y = centerY - colliderSizeSettings.marginBottom;
                }
            }
        }

        return colliderSize;
    }

    /// <summary>
    /// Update passes the newly computed collider size as screenWidth and screenHeight, so the
    /// centre is offset by half the collider size. Each branch makes one collider edge sit at the
    /// object's pivot, shifted by the margin.
    /// </summary>
    private Vector3 SetCenter(Vector3 colliderCenter, float screenWidth, float screenHeight, float ratioX, float ratioY)
    {
        float mWidth = screenWidth / 2f;
        float mHeight = screenHeight / 2f;

        
        if (colliderCenterSettings.horizontalStyle == HorizontalStyle.Left)
        {
            // Left puts the collider's left edge at the pivot: a width of 200 and a margin of 0
            // give centre x 100, spanning 0..200 locally. Right mirrors this, so the collider
            // extends to the left of the pivot.
            colliderCenter.x = mWidth - colliderCenterSettings.marginLeft;
        }
        else if (colliderCenterSettings.horizontalStyle == HorizontalStyle.Right)
        {
            colliderCenter.x = colliderCenterSettings.marginRight - mWidth;
        }
        if (colliderCenterSettings.verticalStyle == VerticalStyle.Top)
        {
            // Top puts the collider's top edge at the pivot, so it extends downward. Bottom
            // mirrors this upward.
            colliderCenter.y = colliderCenterSettings.marginTop - mHeight;
        }
        else if (colliderCenterSettings.verticalStyle == VerticalStyle.Bottom)
        {
            colliderCenter.y = mHeight - colliderCenterSettings.marginBottom;
        }

        return colliderCenter;
    }
}
