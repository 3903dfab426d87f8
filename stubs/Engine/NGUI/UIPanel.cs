// Stand-in for the NGUI UI kit: panels, scrolling and layout (UIPanel, UIDraggablePanel, UIDragPanelContents, SpringPanel, UIScrollBar, UISlider, UIGrid, UIRoot, UIAnchor); they hold what the code sets, layout places children simply.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;

	// Rebuilds the panel's draw calls; nothing is drawn here.
	public void Refresh() { }

	// Offset that would bring the area back inside the clip region; the stand-in never clips.
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		return Vector3.zero;
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;
	public Vector3 currentMomentum = Vector3.zero;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	public void ResetPosition() { }

	public void UpdateScrollbars(bool recalculateBounds) { }

	public void Drag(Vector2 delta) { }
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

// Springs a panel to a target position: here it arrives on its next update.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;

	void Update()
	{
		transform.localPosition = target;
		enabled = false;
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.enabled = true;
		return sp;
	}
}

public class UIScrollBar : MonoBehaviour
{
	public UISprite background;
	public UISprite foreground;
	public float scrollValue;
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public Transform foreground;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	// Redraws the foreground for the current value; nothing is drawn here.
	public void ForceUpdate() { }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public bool sorted;
	public bool hideInactive = true;

	public static int SortByName(Transform a, Transform b)
	{
		return string.Compare(a.name, b.name);
	}

	// Lays the children out in cells, line by line, from the grid's origin.
	public void Reposition()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || NGUITools.GetActive(t.gameObject)) list.Add(t);
		}
		if (sorted) list.Sort(SortByName);

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public bool automatic = true;
	public int manualHeight = 720;
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Camera uiCamera;
	public Side side = Side.Center;
}
