/*
 * Fits a UILabel inside maxWidth, and optionally a height limit, by adjusting its local scale
 * every frame, in the editor as well. Awake, also run from OnEnable, captures the camera, the
 * label, its original scale and its initial wrap width. Update can first restore the original
 * scale. UpdateAutoMargin may then derive maxWidth from the screen width and the label's pivot,
 * and UpdateLocalScale applies it. Labels that wrap or cap their line count are scaled in whole
 * steps and rewrapped. Other labels are scaled proportionally. The selection gizmo draws the
 * resulting limit box.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("solriVan/UITextAutoScale")]
public class UITextAutoScale : MonoBehaviour {

	public const float Epsilon = 1f;

	public UILabel target;
	public float maxWidth = 500f;

	public bool fixHeight = false;
	public float maxHeight = 0f;

	/// <summary>
	/// Inspector trigger: set it to true and the next Update restores originalScale and clears the
	/// flag.
	/// </summary>
	public bool revertToOriginalScale = false;

	//Use for auto margin feature
	public bool AutoSize = false;
	public float AutoSizeLeftMargin = 0f;
	public float AutoSizeRightMargin = 0f;

	public Vector2 originalScale = Vector2.one;
	public int originalWrapWidth {get; protected set;}

	private Camera _camera;
	private bool _wrapWidthCaptured = false;

	#region mono

	void Awake(){
		_camera = NGUITools.FindCameraForLayer(gameObject.layer);

		if(target==null)
		{
			target = GetComponent<UILabel>();
		}
		if(target==null)return;

		// Captured only while still (1,1), so a value set in the inspector is kept.
		if(originalScale == Vector2.one){
			originalScale = target.transform.localScale;
		}

		// The flag stops OnEnable's second call from recapturing the wrap width after
		// UpdateLocalScaleByIteration has changed lineWidth.
		if(!_wrapWidthCaptured){
			originalWrapWidth = target.lineWidth;
			_wrapWidthCaptured = true;
		}
	}

	void OnEnable() {
		Awake();
	}

	void Update () {
		if(revertToOriginalScale){
			revertToOriginalScale = false;
			target.transform.localScale = originalScale;
		}
		UpdateAutoMargin();
		UpdateLocalScale();
	}

	public void UpdateAutoMargin()
	{
		if(target==null)return;
		
		if(!AutoSize)return;

		if(_camera==null)return;

		// Half the camera's pixel width. leftx and rightx below are the screen edges around the
		// world origin, expressed in the parent's local x.
		float width = _camera.pixelRect.width / 2f;
		// Falls back to the object's own transform when it has no parent.
		Transform tr = transform.parent ?? transform;
		float localx = transform.localPosition.x;
		float centerx = tr.InverseTransformPoint(Vector3.zero).x;
		float leftx  = centerx - width;
		float rightx = centerx + width;
		switch(target.pivot){
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Left:
		case UIWidget.Pivot.BottomLeft:
			// Left-pivoted text grows rightward, so the room is from the label to the right edge:
			// half width 512, centre 0 and localx -300 give 812 minus the right margin.
			maxWidth = rightx - localx - AutoSizeRightMargin;
			break;
		case UIWidget.Pivot.Top:
		case UIWidget.Pivot.Center:
		case UIWidget.Pivot.Bottom:
			float localLeftWidth = localx - leftx - AutoSizeLeftMargin;
			float localRightWidth = rightx - localx - AutoSizeRightMargin;
			// Sums to the full screen width minus both margins, whatever localx is: 1024 - L - R
			// for a half width of 512.
			maxWidth = localLeftWidth + localRightWidth;
			break;
		case UIWidget.Pivot.TopRight:
		case UIWidget.Pivot.Right:
		case UIWidget.Pivot.BottomRight:
			// Right-pivoted text grows leftward: localx -300 with a half width of 512 leaves 212
			// minus the left margin.
			maxWidth = localx - leftx - AutoSizeLeftMargin;
			break;
		}
	}

	#endregion

	#region internal

	public void UpdateLocalScale(){
		if(target==null)return;

		// A wrap width or a line cap means scaling changes the wrapping, so the stepwise path
		// rewraps as it goes.
		if(originalWrapWidth > 0 || target.maxLineCount > 0){
			UpdateLocalScaleByIteration();
			return;
		}

		UpdateLocalScaleByRatio();
	}

	private void UpdateLocalScaleByIteration() {

		Vector2 relativeSize = target.relativeSize;
		Vector3 localScale = target.transform.localScale;
		// With wrapping, the limit is the original wrap width plus one, capped by maxWidth: wrap
		// 300 and maxWidth 400 give 301.
		float mWidth = originalWrapWidth > 0 ? Mathf.Min(originalWrapWidth + 1f, maxWidth) : maxWidth;
		float mHeight = target.maxLineCount > 0 ? Mathf.Min(target.maxLineCount * originalScale.y + 1f, maxHeight) : maxHeight;

		// Without a usable maxHeight, the height limit is one line at the original scale.
		if(maxHeight < 1f){
			mHeight = originalScale.y;
		}

		float rWidth = relativeSize.x * localScale.x;
		float rHeight = relativeSize.y * localScale.y;

		// Grows the scale by whole units while the text is under a limit and both axes are still
		// below the original scale, rewrapping at the current width after each step.
		while((rWidth < mWidth || rHeight < mHeight) && (localScale.x < originalScale.x && localScale.y < originalScale.y)) {

			target.transform.localScale = new Vector3(
				Mathf.FloorToInt(localScale.x + 1f), 
				Mathf.FloorToInt(localScale.y + 1f),
				1f);

			target.ForceProcessWrap((int)rWidth, target.maxLineCount);

			localScale = target.transform.localScale;
			relativeSize = target.relativeSize;
			rWidth = relativeSize.x * localScale.x;
			rHeight = relativeSize.y * localScale.y;
		}

		while(rWidth > mWidth || rHeight > mHeight) {

			// Ceiling of scale minus one drops a fractional scale to the integer below: 18.4
			// becomes 18.
			int newX = Mathf.CeilToInt(localScale.x - 1f);
			int newY = Mathf.CeilToInt(localScale.y - 1f);

			if(newX < 1f)
			{
				newX = 1;
			}
			if(newY < 1f)
			{
				newY = 1;
			}

			// Both axes are already at the floor of 1, so the text cannot shrink further and the
			// loop would never end.
			if(newX >= localScale.x && newY >= localScale.y)
			{
				break;
			}

			target.transform.localScale = new Vector3(
				newX,
				newY,
				1f);

			localScale = target.transform.localScale;
			relativeSize = target.relativeSize;
			rWidth = relativeSize.x * localScale.x;
			rHeight = relativeSize.y * localScale.y;
		}

		// The wrap width is the width limit, never above the original: wrap 300 and maxWidth 250
		// give 250, while a limit of 301 gives 300. An original wrap of 0 gives 0.
		int finalWrapWidth = Mathf.FloorToInt(mWidth);
		finalWrapWidth = Mathf.Clamp(finalWrapWidth, 0, originalWrapWidth);

		target.lineWidth = finalWrapWidth;
		target.ForceProcessWrap(finalWrapWidth, target.maxLineCount);
	}

	private void UpdateLocalScaleByRatio()
	{
		if(target == null)
		{
			return;
		}

		Vector2 relativeSize = target.relativeSize;
		Vector3 localScale = target.transform.localScale;

		float rWidth = relativeSize.x * localScale.x;
		float rHeight = relativeSize.y * localScale.y;

		float newX;
		// Too wide: scales by maxWidth/rWidth, so rWidth 600, maxWidth 500 and scale 20 give
		// 16.67. Narrow enough: the scale grows back toward the original, or is reset to it.
		if(rWidth > maxWidth){
			newX = GetScaleDownRatio(rWidth, maxWidth, localScale.x);
		}else{
			if(localScale.x < originalScale.x){
				newX = GetScaleUpRatio(rWidth, maxWidth, localScale.x, relativeSize.x, originalScale.x);
			}else{
				newX = originalScale.x;
			}
		}

		float newY;
		// Height stays at its original scale when fixed or when no height limit is set.
		if(fixHeight || maxHeight < 1){
			newY = originalScale.y;
		}else{
			if(rHeight > maxHeight){
				newY = GetScaleDownRatio(rHeight, maxHeight, localScale.y);
			}else{
				if(localScale.y < originalScale.y){
					newY = GetScaleUpRatio(rHeight, maxHeight, localScale.y, relativeSize.y, originalScale.y);
				}else{
					// Unlike width, a height already at or above the original keeps its current
					// scale.
					newY = localScale.y;
				}
			}
		}

		// Both axes take the smaller factor, keeping the glyphs' aspect ratio.
		if(!fixHeight){
			float minRate = Mathf.Min(newX, newY);
			newX = minRate;
			newY = minRate;
		}

		// A scale near zero is replaced by 1 so the label stays visible.
		if(Mathf.Approximately(newX, .0f))
		{
			newX = 1f;
		}

		if(Mathf.Approximately(newY, .0f))
		{
			newY = 1f;
		}

		target.transform.localScale = new Vector3(newX, newY, 1f);
	}

	protected float GetScaleDownRatio(float currentValue, float maxValue, float localScaleValue){
		float ratio = maxValue / currentValue;
		float newValue = localScaleValue * ratio;
		return newValue;
	}

	protected float GetScaleDownFactor(float currentValue, float maxValue){
		float factor = maxValue / currentValue;
		return factor;
	}

	/// <summary>
	/// The target size is the smaller of the label at its original scale and the limit: relative
	/// width 30 at original scale 20 is 600. At scale 10 (300 wide) with a limit of 500, the factor
	/// is 500/300, giving 16.67.
	/// </summary>
	protected float GetScaleUpRatio(float currentValue, float maxValue, float localScaleValue, float relativeSizeValue, float originalScaleValue){
		float maxRate = relativeSizeValue * originalScaleValue;
		float factor = Mathf.Min(maxRate, maxValue) / currentValue;
		float newValue = localScaleValue * factor;
		return newValue;
	}
	
	/// <summary>
	/// Same factor as GetScaleUpRatio, without multiplying by the current scale.
	/// </summary>
	protected float GetScaleUpFactor(float currentValue, float maxValue, float relativeSizeValue, float originalScaleValue){
		float maxRate = relativeSizeValue * originalScaleValue;
		float factor = Mathf.Min(maxRate, maxValue) / currentValue;
		return factor;
	}
	
	#endregion

	#region gizmo
	
	void OnDrawGizmosSelected()
	{
		if(target==null)return;
		
		Vector3 tLocalpos = target.transform.localPosition;
		// Without a height limit the box is as tall as the label's y scale.
		float editorMaxHeight = maxHeight < 1f ? target.transform.localScale.y : maxHeight;
		
		float xmin = 0f;
		float xmax = 0f;
		float ymax = 0f;
		float ymin = 0f;
		
		// Left pivots extend the box right from the label, right pivots extend it left, and the
		// rest centre it. Top pivots extend down, bottom pivots up.
		switch(target.pivot){
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Left:
		case UIWidget.Pivot.BottomLeft:
			xmin = tLocalpos.x;
			xmax = tLocalpos.x + maxWidth;
			break;
		case UIWidget.Pivot.TopRight:
		case UIWidget.Pivot.Right:
		case UIWidget.Pivot.BottomRight:
			xmin = tLocalpos.x - maxWidth;
			xmax = tLocalpos.x;
			break;
		default:
			float halfWidth = maxWidth / 2f;
			xmin = tLocalpos.x - halfWidth;
			xmax = tLocalpos.x + halfWidth;
			break;
		}
		
		switch(target.pivot){
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Top:
		case UIWidget.Pivot.TopRight:
			ymax = tLocalpos.y;
			ymin = tLocalpos.y - editorMaxHeight;
			break;
		case UIWidget.Pivot.BottomLeft:
		case UIWidget.Pivot.Bottom:
		case UIWidget.Pivot.BottomRight:
			ymax = tLocalpos.y + editorMaxHeight;
			ymin = tLocalpos.y;
			break;
		default:
			float halfHeight = editorMaxHeight / 2f;
			ymax = tLocalpos.y + halfHeight;
			ymin = tLocalpos.y - halfHeight;
			break;
		}
		
		Transform tLocalpar = target.transform.parent;
		
		// store the original gizmo color for reset.
		Color orig = Gizmos.color;
		Gizmos.color = Color.cyan;
		
		// When the label sits on another object, this object gets an X of two diagonals across a
		// maxWidth-wide box as tall as its own y scale. The limit box is then also drawn magenta,
		// since the colour is not reset before it.
		if(target.gameObject != gameObject)
		{
			Gizmos.color = Color.magenta;
			Transform llocalpar = transform.parent;
			Vector3 llocalpos = transform.localPosition;
			Vector3 lmin = new Vector3(maxWidth/2f, transform.localScale.y/2f, .0f);
			Vector3 lmax = new Vector3(maxWidth/2f, -transform.localScale.y/2f, .0f);
			
			Gizmos.DrawLine(llocalpar.TransformPoint(llocalpos - lmin),
			                llocalpar.TransformPoint(llocalpos + lmin));
			
			Gizmos.DrawLine(llocalpar.TransformPoint(llocalpos - lmax),
			                llocalpar.TransformPoint(llocalpos + lmax));
		}
		
		// Corners are built in the label's parent space and converted to world space for Gizmos.
		Vector3 lc = tLocalpar.TransformPoint(new Vector3(xmin,ymax,tLocalpos.z));
		Vector3 rc = tLocalpar.TransformPoint(new Vector3(xmax,ymax,tLocalpos.z));
		Vector3 lb = tLocalpar.TransformPoint(new Vector3(xmin,ymin,tLocalpos.z));
		Vector3 rb = tLocalpar.TransformPoint(new Vector3(xmax,ymin,tLocalpos.z));
		
		Gizmos.DrawLine(lc,rc);
		Gizmos.DrawLine(rc,rb);
		Gizmos.DrawLine(rb,lb);
		Gizmos.DrawLine(lb,lc); 
		
		// reset the gizmo color
		Gizmos.color = orig;
	}
	
	#endregion
}
