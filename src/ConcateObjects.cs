/*
 * Lays out UI objects in a row or column next to a pivot object, along one axis. Concate walks
 * AddObjects in AddDirection and moves each one so it sits Padding past the one before it. It then
 * stores the extents of the whole group in the four End positions. Center reads those extents and
 * moves the pivot and every added object so that the group sits midway between the border
 * transforms. The helper methods work out a step size and edge positions from each widget's pivot
 * and its localScale, or its relativeSize for labels. Update runs Concate before Center, because
 * Center depends on the extents that Concate stores.
 */
using UnityEngine;

public class ConcateObjects : MonoBehaviour {
	/// <summary>
	/// Current is the distance from the edge that faces the previous object to this object's pivot.
	/// Next is the distance from the pivot to the far edge, where the following object begins.
	/// </summary>
	protected class AdvanceAmount
	{
		public float Current;
		public float Next;
	}

	public enum Direction : int
	{
		/// <summary>
		/// With None, Concate moves nothing and sets all four extents to zero.
		/// </summary>
		None	= 0,
		Left	= 1,
		Right	= 2,
		Up		= 3,
		Down	= 4,
	}

	public Direction					AddDirection;
	public float						Padding;
	public GameObject					PivotObject;
	public GameObject[]					AddObjects;
	/// <summary>
	/// Start always lays the objects out once; this flag decides whether Update lays them out again
	/// every frame.
	/// </summary>
	public bool							UpdateConcate		= true;
	/// <summary>
	/// Center moves the objects by an offset rather than to a fixed spot, and it updates the End
	/// positions as it goes. A second call in the same layout state therefore computes an offset of
	/// zero, so calling it every frame does not make the objects drift.
	/// </summary>
	public bool							CenterAlign;
	/// <summary>
	/// Only the x of the left and right borders and the y of the top and bottom borders are read.
	/// An axis is centered only when both of its borders are set.
	/// </summary>
	public Transform					LeftBorder;
	public Transform					RightBorder;
	public Transform					TopBorder;
	public Transform					BottomBorder;

	/// <summary>
	/// Both totals are worked out from the extents stored by the last Concate or Center call.
	/// </summary>
	public float						TotalWidth
	{ get{ return RightEndPosition - LeftEndPosition; } }
	public float						TotalHeight
	{ get{ return TopEndPosition - BottomEndPosition; } }
	public float						LeftEndPosition		{ get; protected set; }
	public float						RightEndPosition	{ get; protected set; }
	public float						TopEndPosition		{ get; protected set; }
	public float						BottomEndPosition	{ get; protected set; }

	// Use this for initialization
	private void Awake()
	{
		if( PivotObject == null ){
			// Falls back to this component's own object, which then becomes the first element of
			// the chain.
			PivotObject		= gameObject;
		}
	}

	private void Start()
	{
		Concate();
	}

	// Update is called once per frame
	private void Update()
	{
		if( UpdateConcate ) Concate();
		if( CenterAlign ) Center();
	}

	public void Concate()
	{
		// Returns before touching the End positions, so they keep their earlier values.
		if( PivotObject == null || AddObjects == null ) return;

		float		left	= 0.0f;
		float		right	= 0.0f;
		float		top		= 0.0f;
		float		bottom	= 0.0f;

		float		position;
		// Only the pivot's Next is used, to step from the pivot's position to its far edge before
		// the first added object.
		AdvanceAmount	advance		= GetAdvanceAmount( PivotObject );

		GameObject	addObject	= PivotObject;
		switch( AddDirection ){
		case Direction.Left:
			position	= PivotObject.transform.localPosition.x;
			position	-= advance.Next + Padding;
			right		= GetPosition( PivotObject, Direction.Right );
			top			= GetPosition( PivotObject, Direction.Up );
			bottom		= GetPosition( PivotObject, Direction.Down );
			// Null entries are skipped. Each object's edges on the cross axis widen the group's
			// extents there. In this branch the x moves do not change those edges.
			foreach( GameObject addObj in AddObjects ){
				if( addObj == null ) continue;
				addObject	= addObj;
				top			= Mathf.Max( top, GetPosition( addObj, Direction.Up ) );
				bottom		= Mathf.Min( bottom, GetPosition( addObj, Direction.Down ) );

				advance		= GetAdvanceAmount( addObj );
				Vector3		localPosition	= addObj.transform.localPosition;
				position	-= advance.Current;

				addObj.transform.localPosition	= new Vector3( position, localPosition.y, localPosition.z );
				position	-= advance.Next + Padding;
			}
			// The leading extent comes from the last non-null object, or from the pivot when the
			// array has none.
			left		= GetPosition( addObject, Direction.Left );
			break;

		// Example: the pivot is centered at x=0 with width 100, and Padding is 10, so position
		// starts at 60. A left-pivoted object of width 40 is placed at 60, and position moves to
		// 110. A centered object of width 20 then goes to 120.
		case Direction.Right:
			position	= PivotObject.transform.localPosition.x;
			position	+= advance.Next + Padding;
			left		= GetPosition( PivotObject, Direction.Left );
			top			= GetPosition( PivotObject, Direction.Up );
			bottom		= GetPosition( PivotObject, Direction.Down );
			foreach( GameObject addObj in AddObjects ){
				if( addObj == null ) continue;
				addObject	= addObj;
				top			= Mathf.Max( top, GetPosition( addObj, Direction.Up ) );
				bottom		= Mathf.Min( bottom, GetPosition( addObj, Direction.Down ) );

				advance		= GetAdvanceAmount( addObj );
				Vector3		localPosition	= addObj.transform.localPosition;
				position	+= advance.Current;

				addObj.transform.localPosition	= new Vector3( position, localPosition.y, localPosition.z );
				position	+= advance.Next + Padding;
			}
			right		= GetPosition( addObject, Direction.Right );
			break;

		case Direction.Up:
			position	= PivotObject.transform.localPosition.y; 
			position	+= advance.Next + Padding;
			bottom		= GetPosition( PivotObject, Direction.Down );
			left		= GetPosition( PivotObject, Direction.Left );
			right		= GetPosition( PivotObject, Direction.Right );
			foreach( GameObject addObj in AddObjects ){
				if( addObj == null ) continue;
				addObject	= addObj;
				left		= Mathf.Min( left, GetPosition( addObj, Direction.Left ) );
				right		= Mathf.Max( right, GetPosition( addObj, Direction.Right ) );

				advance		= GetAdvanceAmount( addObj );
				Vector3		localPosition	= addObj.transform.localPosition;
				position	+= advance.Current;

				addObj.transform.localPosition	= new Vector3( localPosition.x, position, localPosition.z );
				position	+= advance.Next + Padding;
			}
			top			= GetPosition( addObject, Direction.Up );
			break;

		case Direction.Down:
			position	= PivotObject.transform.localPosition.y; 
			position	-= advance.Next + Padding;
			top			= GetPosition( PivotObject, Direction.Up );
			left		= GetPosition( PivotObject, Direction.Left );
			right		= GetPosition( PivotObject, Direction.Right );
			foreach( GameObject addObj in AddObjects ){
				if( addObj == null ) continue;
				addObject	= addObj;
				left		= Mathf.Min( left, GetPosition( addObj, Direction.Left ) );
				right		= Mathf.Max( right, GetPosition( addObj, Direction.Right ) );

				advance		= GetAdvanceAmount( addObj );
				Vector3		localPosition	= addObj.transform.localPosition;
				position	-= advance.Current;

				addObj.transform.localPosition	= new Vector3( localPosition.x, position, localPosition.z );
				position	-= advance.Next + Padding;
			}
			bottom		= GetPosition( addObject, Direction.Down );
			break;
		}

		LeftEndPosition		= left;
		RightEndPosition	= right;
		TopEndPosition		= top;
		BottomEndPosition	= bottom;
	}

	public void Center()
	{
		if( PivotObject == null ) return;

		float	horizonDistance			= 0.0f;
		float	verticalDistance		= 0.0f;

		if( LeftBorder		!= null &&
			RightBorder		!= null ){
			// Moves the group's midpoint to the midpoint of the borders. With borders at -200 and
			// 300 and extents 0 to 200, the offset is (-200+300-0-200)/2 = -50, so the group's
			// center moves from 100 to 50.
			horizonDistance		= ( LeftBorder.localPosition.x + RightBorder.localPosition.x - LeftEndPosition - RightEndPosition ) / 2.0f;
		}
		if( TopBorder		!= null &&
			BottomBorder	!= null ){
			verticalDistance	= ( TopBorder.localPosition.y + BottomBorder.localPosition.y - TopEndPosition - BottomEndPosition ) / 2.0f;
		}

		Vector3	distance	= new Vector3( horizonDistance, verticalDistance, 0.0f );
		// The pivot and every added object move by the same offset. The stored extents move by it
		// too, so they stay correct without another Concate.
		PivotObject.transform.localPosition	+= distance;
		LeftEndPosition		+= horizonDistance;
		RightEndPosition	+= horizonDistance;
		TopEndPosition		+= verticalDistance;
		BottomEndPosition	+= verticalDistance;
		if( AddObjects == null ) return;
		foreach( GameObject addObject in AddObjects ){
			if( addObject == null ) continue;
			addObject.transform.localPosition	+= distance;
		}
	}

	protected AdvanceAmount	GetAdvanceAmount( GameObject addObject )
	{
		AdvanceAmount	amount		= new AdvanceAmount();
		// A null object yields zero for both amounts, so it adds no width or height to the layout.
		if( addObject == null ) return amount;

		// An object without a UIWidget is treated as having a centered pivot.
		UIWidget.Pivot	pivot	= UIWidget.Pivot.Center;
		UIWidget		widget	= addObject.GetComponent<UIWidget>();
		if( widget != null ) pivot	= widget.pivot;

		// The side that faces the previous object is the right edge when going left, the left edge
		// when going right, the bottom when going up and the top when going down. An object whose
		// pivot is on the far side takes its full size in Current; one whose pivot is on the near
		// side takes it in Next; a centered pivot splits it in half. Direction None leaves both
		// amounts at zero.
		switch( AddDirection ){
		case Direction.Left:
			switch( pivot ){
			case UIWidget.Pivot.TopLeft:
			case UIWidget.Pivot.Left:
			case UIWidget.Pivot.BottomLeft:
				amount.Current	= GetWidth( addObject );
				amount.Next		= 0.0f;
				break;
			case UIWidget.Pivot.TopRight:
			case UIWidget.Pivot.Right:
			case UIWidget.Pivot.BottomRight:
				amount.Current	= 0.0f;
				amount.Next		= GetWidth( addObject );
				break;
			default:
				amount.Current	= GetWidth( addObject ) / 2.0f;
				amount.Next		= amount.Current;
				break;
			}
			break;
		case Direction.Right:
			switch( pivot ){
			case UIWidget.Pivot.TopLeft:
			case UIWidget.Pivot.Left:
			case UIWidget.Pivot.BottomLeft:
				amount.Current	= 0.0f;
				amount.Next		= GetWidth( addObject );
				break;
			case UIWidget.Pivot.TopRight:
			case UIWidget.Pivot.Right:
			case UIWidget.Pivot.BottomRight:
				amount.Current	= GetWidth( addObject );
				amount.Next		= 0.0f;
				break;
			default:
				amount.Current	= GetWidth( addObject ) / 2.0f;
				amount.Next		= amount.Current;
				break;
			}
			break;
		case Direction.Up:
			switch( pivot ){
			case UIWidget.Pivot.TopLeft:
			case UIWidget.Pivot.Top:
			case UIWidget.Pivot.TopRight:
				amount.Current	= GetHeight( addObject );
				amount.Next		= 0.0f;
				break;
			case UIWidget.Pivot.BottomLeft:
			case UIWidget.Pivot.Bottom:
			case UIWidget.Pivot.BottomRight:
				amount.Current	= 0.0f;
				amount.Next		= GetHeight( addObject );
				break;
			default:
				amount.Current	= GetHeight( addObject ) / 2.0f;
				amount.Next		= amount.Current;
				break;
			}
			break;
		case Direction.Down:
			switch( pivot ){
			case UIWidget.Pivot.TopLeft:
			case UIWidget.Pivot.Top:
			case UIWidget.Pivot.TopRight:
				amount.Current	= 0.0f;
				amount.Next		= GetHeight( addObject );
				break;
			case UIWidget.Pivot.BottomLeft:
			case UIWidget.Pivot.Bottom:
			case UIWidget.Pivot.BottomRight:
				amount.Current	= GetHeight( addObject );
				amount.Next		= 0.0f;
				break;
			default:
				amount.Current	= GetHeight( addObject ) / 2.0f;
				amount.Next		= amount.Current;
				break;
			}
			break;
		}
		return amount;
	}

	/// <summary>
	/// Returns the edge of an object in local space. Widget size is taken from GetWidth and GetHeight,
	/// which use localScale (times relativeSize for labels), so any other scale in the object gives wrong edges.
	/// </summary>
	protected float	GetPosition( GameObject obj, Direction dir )
	{
		if( obj == null ) return 0.0f;

		Vector3		position	= obj.transform.localPosition;
		Vector3		scale		= obj.transform.localScale;
		// The object's width and height replace its x and y scale here, and its z scale is kept.
		scale		= new Vector3( GetWidth( obj ), GetHeight( obj ), scale.z );
		UIWidget	widget		= obj.GetComponent<UIWidget>();
		// Widgets with an edge pivot return that edge directly. Pivots in the middle column or
		// row, such as Top for the Left case, break out of the inner switch and use the half-size
		// formulas below.
		if( widget != null ){
			switch( dir ){
			case Direction.Left:
				switch( widget.pivot ){
				case UIWidget.Pivot.TopLeft:
				case UIWidget.Pivot.Left:
				case UIWidget.Pivot.BottomLeft:
					return position.x;
				case UIWidget.Pivot.TopRight:
				case UIWidget.Pivot.Right:
				case UIWidget.Pivot.BottomRight:
					return position.x - scale.x;
				}
				break;
			case Direction.Right:
				switch( widget.pivot ){
				case UIWidget.Pivot.TopLeft:
				case UIWidget.Pivot.Left:
				case UIWidget.Pivot.BottomLeft:
					return position.x + scale.x;
				case UIWidget.Pivot.TopRight:
				case UIWidget.Pivot.Right:
				case UIWidget.Pivot.BottomRight:
					return position.x;
				}
				break;
			case Direction.Up:
				switch( widget.pivot ){
				case UIWidget.Pivot.TopLeft:
				case UIWidget.Pivot.Top:
				case UIWidget.Pivot.TopRight:
					return position.y;
				case UIWidget.Pivot.BottomLeft:
				case UIWidget.Pivot.Bottom:
				case UIWidget.Pivot.BottomRight:
					return position.y + scale.y;
				}
				break;
			case Direction.Down:
				switch( widget.pivot ){
				case UIWidget.Pivot.TopLeft:
				case UIWidget.Pivot.Top:
				case UIWidget.Pivot.TopRight:
					return position.y - scale.y;
				case UIWidget.Pivot.BottomLeft:
				case UIWidget.Pivot.Bottom:
				case UIWidget.Pivot.BottomRight:
					return position.y;
				}
				break;
			default:
				// A widget asked for Direction None gives 0.
				return 0.0f;
			};
		}

		// With no widget, the object is treated as centered on its position.
		switch( dir ){
		case Direction.Left:
			return position.x - scale.x/2.0f;
		case Direction.Right:
			return position.x + scale.x/2.0f;
		case Direction.Up:
			return position.y + scale.y/2.0f;
		case Direction.Down:
			return position.y - scale.y/2.0f;
		}
		return 0.0f;
	}

	protected float	GetWidth( GameObject obj )
	{
		if( obj == null ) return 0.0f;
		UILabel	label	= obj.GetComponent<UILabel>();
		// For a label, the width is its relativeSize scaled by its localScale. For any other
		// object, localScale.x is taken as the width itself.
		if( label != null ) return label.relativeSize.x * label.transform.localScale.x;

		return obj.transform.localScale.x;
	}
	protected float	GetHeight( GameObject obj )
	{
		if( obj == null ) return 0.0f;
		UILabel	label	= obj.GetComponent<UILabel>();
		if( label != null ) return label.relativeSize.y * label.transform.localScale.y;
		
		return obj.transform.localScale.y;
	}
}
