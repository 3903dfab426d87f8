/*
 * Keeps a BoxCollider sized and centred over a UILabel every frame, in edit mode as well as play
 * mode. Awake caches both required components, and Update rebuilds the box from them each frame.
 * The box's width and height come from the label's relativeSize scaled by RelativeScale, plus
 * PaddingPixels divided by the transform's scale. The centre is pushed half a size away from the
 * label's pivot so that the box covers the text, and CenterOffset is added last.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
[RequireComponent(typeof(UILabel))]
public class UIAutoSetLabelCollider : MonoBehaviour
{
	UILabel _label;
	BoxCollider _collider;
	
	public Vector3 CenterOffset = Vector3.zero;
	public Vector3 RelativeScale = Vector3.one; // NGUI의 BoxCollider 계산에서 3차원의 RelativeScale을 사용하지 않아서, 3차원 계산이 필요할 때 사용한다.
	public Vector2 PaddingPixels = Vector2.zero;
	
	void Awake()
	{
		_label = GetComponent<UILabel>();
		_collider = GetComponent<BoxCollider>();
	}
	
	void Update()
	{
		if (_label == null || _collider == null)
			return;
		
		Vector3 scale = this.transform.localScale;
		Vector2 relativeScale = _label.relativeSize;
		
		float colliderWidth = relativeScale.x * RelativeScale.x;
		float colliderHeight = relativeScale.y * RelativeScale.y;
		float colliderDepth = RelativeScale.z;
		
		// Padding is divided by localScale to turn pixels into the collider's local units. For
		// example, 10 pixels of padding with localScale.x 20 adds 0.5 to the width.
		_collider.size = new Vector3( colliderWidth + (PaddingPixels.x / scale.x),
									  colliderHeight + (PaddingPixels.y / scale.y),
									  colliderDepth );
		
		_collider.center = new Vector3( GetCenterX(colliderWidth), GetCenterY(colliderHeight), 0 ) + CenterOffset;
	}
	
	float GetCenterX(float colliderWidth)
	{
		// A left pivot puts the text to the right of the origin, so the centre moves by +width/2;
		// for a width of 1 that is 0.5. Right pivots mirror this, and centred pivots give 0.
		switch (_label.pivot)
		{
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Left:
		case UIWidget.Pivot.BottomLeft:
			return colliderWidth / 2;
		case UIWidget.Pivot.TopRight:
		case UIWidget.Pivot.Right:
		case UIWidget.Pivot.BottomRight:
			return -colliderWidth / 2;
		default:
			return 0;
		}
	}
	
	float GetCenterY(float colliderHeight)
	{
		// A top pivot puts the text below the origin, so the centre moves down by half the height.
		// Bottom pivots move it up, and vertically centred pivots give 0.
		switch (_label.pivot)
		{
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Top:
		case UIWidget.Pivot.TopRight:
			return -colliderHeight / 2;
		case UIWidget.Pivot.BottomLeft:
		case UIWidget.Pivot.Bottom:
		case UIWidget.Pivot.BottomRight:
			return colliderHeight / 2;
		default:
			return 0;
		}
	}
}
