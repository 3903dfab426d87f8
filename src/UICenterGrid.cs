/*
 * Lays out a grid's children around the grid's own origin instead of from one corner. Reposition
 * counts the laid-out children and derives a column count (maxPerLine, or fewer if there are fewer
 * children) and a row count. It then starts x and y at minus half those counts, so the cell
 * positions run symmetrically about zero. In the unsorted branch the last, partial row is also
 * re-centred. Calls made before Start are deferred through repositionNow, which Update picks up.
 * After layout, any UIDraggablePanel above the grid refreshes its scrollbars.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UICenterGrid : UIGrid
{
	/// <summary>
	/// Stays false until Start runs. Until then, Reposition only raises repositionNow.
	/// </summary>
	bool	_mStarted = false;
	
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
		
		float x = 0f;
		float y = 0f;
		
		int columnElementCount = 0;
		int rowElementCount = 0;
		float halfColumnElementCount = 0f;
		float halfRowElementCount = 0f;
		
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
			
			// maxPerLine is Number of Column
			int childCount = list.Count;
			// When maxPerLine is 0 or at least the child count, everything sits on one line.
			// Otherwise the rows are rounded up; for example, 7 children with maxPerLine 3 give 3
			// columns and 3 rows.
			if (childCount > maxPerLine && maxPerLine > 0)
			{
				columnElementCount = maxPerLine;
				rowElementCount = Mathf.CeilToInt((float)childCount / (float)maxPerLine);
			}
			else
			{
				columnElementCount = childCount;
				rowElementCount = 1;
			}
				
			// Half the span in cell units. With 3 columns this is 1.0, so x takes -1, 0 and 1;
			// with 4 columns it is 1.5, so x takes -1.5, -0.5, 0.5 and 1.5.
			halfColumnElementCount = (float)columnElementCount / 2 - 0.5f;
			halfRowElementCount = (float)rowElementCount / 2 - 0.5f;
			
			x = -halfColumnElementCount;	// Grid의 중앙으로부터 왼쪽으로 떨어진 거리.
			y = -halfRowElementCount;		// Grid의 중앙으로부터 아래쪽으로 떨어진 거리.
	
			for (int i = 0; i < childCount; ++i)
			{
				Transform t = list[i];
	
				// Skip hidden widgets
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
	
				float depth = t.localPosition.z;
				// Y is negated, so the first row (negative y) sits above the origin. A vertical
				// arrangement swaps the roles of the two counters.
				t.localPosition = (arrangement == Arrangement.Horizontal) ? 
								new Vector3(cellWidth * x, -cellHeight * y, depth) 	: new Vector3(cellWidth * y, -cellHeight * x, depth);
	
				// The line wraps when x reaches maxPerLine - half. With 3 columns that is at 2,
				// after the third child. In this sorted branch every row, including a short last
				// row, restarts at the same left offset.
				if (++x >= maxPerLine - halfColumnElementCount && maxPerLine > 0)
				{
					x = -halfColumnElementCount;
					++y;
				}
			}
		}
		else
		{
			// Calculate the number of active children
			int activeChildCount = 0;
	
			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform child = myTrans.GetChild(i);
				if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;
				++activeChildCount;
			}
			
			// maxPerLine is Number of Column
			if (activeChildCount > maxPerLine && maxPerLine > 0)
			{
				columnElementCount = maxPerLine;
				rowElementCount = Mathf.CeilToInt((float)activeChildCount / (float)maxPerLine);
			}
			else
			{
				columnElementCount = activeChildCount;
				rowElementCount = 1;
			}
				
			halfColumnElementCount = (float)columnElementCount / 2 - 0.5f;
			halfRowElementCount = (float)rowElementCount / 2 - 0.5f;
			
			x = -halfColumnElementCount;
			y = -halfRowElementCount;
			
			// The number of completely filled rows. For example, 5 children in 3 columns give 1.
			int row = Mathf.FloorToInt( (float)activeChildCount / (float)columnElementCount );
			int currentRow = 0;
			
			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform t = myTrans.GetChild(i);
	
				// Skip hidden widgets
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
	
				float depth = t.localPosition.z;
				t.localPosition = (arrangement == Arrangement.Horizontal) ? 
									new Vector3(cellWidth * x, -cellHeight * y, depth) : new Vector3(cellWidth * y, -cellHeight * x, depth);
	
				++x;
	
				if (x >= maxPerLine - halfColumnElementCount && maxPerLine > 0)
				{
					++currentRow;
					
					// Once the filled rows are used up, the remaining children are centred on
					// their own count. Trace with 5 children and 3 columns: after the third child,
					// x is 2, so the line wraps. The remainder is 2, so lastHalf is 0.5, and
					// children four and five sit at x -0.5 and 0.5.
					if ( activeChildCount != columnElementCount && currentRow >= row )
					{
						float lastHalfColumnCount = ((float)activeChildCount % (float)columnElementCount) / 2 - 0.5f;
						x = -lastHalfColumnCount;	
					}
					else
						x = -halfColumnElementCount;
	
					++y;
				}
				
			}
		}

		// Moving children changes the content bounds, so the nearest UIDraggablePanel in the
		// parents is told to refresh its scrollbars.
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null)
			drag.UpdateScrollbars(true);
	}
}
