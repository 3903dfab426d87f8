/*
 * Grid layout whose rows and columns can grow leftward and/or upward from the origin, with
 * optional centring of each line. Reposition turns ExpandLeft and ExpandUp into sign multipliers
 * of -1 or 1. It passes either the name-sorted list of children or the transform itself to
 * UpdateChildPosition, which places cells from the origin. When AlignCenter is set,
 * RepositionToAlignCenter then slides each line along x by half its width. As with the centred
 * grid, calls made before Start are deferred through repositionNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode]
public class UIDirectionalGrid : UIGrid
{
	public bool ExpandLeft;
	public bool ExpandUp;
	public bool AlignCenter; // 가운데 정렬을 사용할 경우 부모의 UIGrid는 사용을 중지해야 한다.
	
	bool _mStarted = false;
	
	void Start ()
	{
		_mStarted = true;
		Reposition();
	}
	
	void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}
	
	/// <summary>
	/// Recalculate the position of all elements within the grid, sorting them alphabetically if necessary.
	/// </summary>
	public void Reposition ()
	{
		if (!_mStarted)
		{
			repositionNow = true;
			return;
		}
		
		Transform myTrans = transform;
		
		// A multiplier of 1 grows right or down; -1 mirrors the layout to grow left or up.
		int hor = ExpandLeft ? -1 : 1;
		int ver = ExpandUp ? -1 : 1;
		
		if (sorted)
		{
			List<Transform> list = new List<Transform>();
			
			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform t = myTrans.GetChild(i);
				if (t && (!hideInactive || NGUITools.GetActive(t.gameObject)))
					list.Add(t);
			}
			
			list.Sort(SortByName);
			UpdateChildPosition(list, hor, ver);
			
			if (AlignCenter)
			{
				RepositionToAlignCenter(list, hor);
			}
		}
		else
		{
			UpdateChildPosition(myTrans, hor, ver);
			
			if (AlignCenter)
			{
				RepositionToAlignCenter(myTrans, hor);
			}
		}

		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null)
			drag.UpdateScrollbars(true);
	}
	
	/// <summary>
	/// Takes any sequence of Transforms, so that both the sorted list and the grid transform's own
	/// children can be passed. x counts cells within a line and resets to 0 when it reaches
	/// maxPerLine; y counts lines. A maxPerLine of 0 or less keeps everything on one line.
	/// </summary>
	private void UpdateChildPosition(IEnumerable children, int horizontalMultiplier, int verticalMultiplier)
	{
		int x = 0;
		int y = 0;
		
		foreach (Transform t in children)
		{
			// Skip hidden widgets
			if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
			
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
						      new Vector3(cellWidth * x * horizontalMultiplier, -cellHeight * y * verticalMultiplier, depth) :
						      new Vector3(cellWidth * y * horizontalMultiplier, -cellHeight * x * verticalMultiplier, depth);
			
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
	
	private void RepositionToAlignCenter(IEnumerable children, int horizontalMultiplier)
	{
		// Applies the same hidden-child filter as the layout pass, so that line membership here
		// matches the positions already assigned.
		List<Transform> transforms = children.Cast<Transform>().Where(t => !hideInactive || NGUITools.GetActive(t.gameObject)).ToList();
		// With no limit per line, all children form a single line.
		int lineLength = maxPerLine > 0 ? maxPerLine : transforms.Count;

		for (int x = 0; ; ++x)
		{
			int countInLine = x * lineLength;
			int listCount = Mathf.Min(transforms.Count - countInLine, lineLength);

			// Only x is shifted, whatever the arrangement. For example, 3 cells of width 100 at 0,
			// 100 and 200 move by -150 to -150, -50 and 50. With ExpandLeft the shift's sign
			// flips.
			Vector3 blank = new Vector3(-cellWidth * listCount * horizontalMultiplier * 0.5f, 0, 0);
			for (int i = countInLine; i < countInLine + listCount; ++i)
			{
				transforms[i].transform.localPosition += blank;
			}

			// 마지막 Line인 경우 중지한다.
			if (listCount < lineLength || maxPerLine <= 0)
				break;
		}
	}
}
