/*
 * Pulls a target's local position toward the nearest cell of a grid laid out from a reference
 * point, with spring motion each frame. Initialize, run from Start, picks the target and reference
 * and enables each axis that has a nonzero cell size. Each Update, UpdateTargetPosition computes a
 * per-axis goal with ChooseGoal, calls OnCellChange when the goal moves, and steps the position
 * through GetNewPosition. ForcePosition overrides the goal until the computed goal reaches the
 * forced position.
 */
using UnityEngine;
using System;

[AddComponentMenu("solriVan/UISnapper")]
public class UISnapper : MonoBehaviour 
{
	public GameObject snapTarget;
	public Vector3 referencePoint;
	public bool useTargetsPositionAsReference = false;
	public Vector3 snapByLocalSize;
	public float springStrength = 13f;
	public float stopThreshold = 0.54f;

	protected Vector3 CurrentGoalPosition;
	protected Vector3 RecentGoalPosition;	
	protected Boolean snapX = false;
	protected Boolean snapY = false;
	protected Boolean snapZ = false;
	protected Boolean Forced = false;
	protected Vector3 ForcedPosition;

	void Start () 
	{
		Initialize();
	}
	
	protected void Initialize () 
	{
		if (snapTarget == null) snapTarget = gameObject;

		if(useTargetsPositionAsReference)
		{
			referencePoint = snapTarget.transform.localPosition;
		}
		
		// A cell size of zero leaves the axis free. Negative sizes are made positive so ChooseGoal
		// can divide and take remainders on positive values.
		if (snapByLocalSize.x != 0)
		{
			snapX = true;
			snapByLocalSize.x = Mathf.Abs(snapByLocalSize.x);
		}
		
		if (snapByLocalSize.y != 0)
		{
			snapY = true;
			snapByLocalSize.y = Mathf.Abs(snapByLocalSize.y);
		}
		
		if (snapByLocalSize.z != 0)
		{
			snapZ = true;
			snapByLocalSize.z = Mathf.Abs(snapByLocalSize.z);
		}
	}
	
	void Update () 
	{
		UpdateTargetPosition(snapTarget, snapByLocalSize);
	}
	
	protected void UpdateTargetPosition(GameObject snapTarget, Vector3 snapByLocalSize)
	{
		Vector3 now = snapTarget.transform.localPosition;
		Vector3 distance = now - referencePoint;
		Vector3 goal = now;
		
		if (snapX == true)
		{
			goal.x = ChooseGoal(now.x, referencePoint.x, distance.x, snapByLocalSize.x);
		}
		if (snapY == true)
		{
			goal.y = ChooseGoal(now.y, referencePoint.y, distance.y, snapByLocalSize.y);
		}
		if (snapZ == true)
		{
			goal.z = ChooseGoal(now.z, referencePoint.z, distance.z, snapByLocalSize.z);
		}
		
		// While forced, CurrentGoalPosition keeps the forced value. Normal goals resume only once
		// the snapped goal equals it.
		if(Forced == true)
		{
			if(ForcedPosition == goal){
				Forced = false;
			}
		}
		else
		{
			CurrentGoalPosition = goal;
		}
		
		// RecentGoalPosition starts at zero, so the first frame with a nonzero goal also fires
		// OnCellChange.
		if(RecentGoalPosition != goal)
		{
			OnCellChange();
			RecentGoalPosition = goal;
		}
		
		snapTarget.transform.localPosition = GetNewPosition(now, CurrentGoalPosition);
	}
	
	protected Vector3 GetNewPosition (Vector3 current, Vector3 goal)
	{
		// Within stopThreshold the position jumps exactly onto the goal, so the spring does not
		// keep approaching it forever.
		float mag = (goal - current).magnitude;
		if (mag < stopThreshold)
		{
			return goal;
		}
		else
		{
			return NGUIMath.SpringLerp(current, goal, springStrength, Time.deltaTime);
		}
	}
	
	protected float ChooseGoal (float now, float reference, float distance, float frame)
	{
		float num = distance / frame;
		Boolean negative = false;
		
		if (distance < 0f)
		{
			num = Mathf.CeilToInt(num);
			distance = Mathf.Abs(distance);
			num = Mathf.Abs(num);
			negative = true;
		}
		else
		{
			num = Mathf.FloorToInt(num);
		}
		
		// Real distance between 2 cells
		float r = distance % frame;
		
		if (!Mathf.Approximately(r, 0f))
		{
			// If the differ is smaller or equal to 1/2 of the cell, new position will not be changed.
			
			int i = 0;
			
			// Rounds to the nearer cell, with a tie staying on the lower-magnitude cell. Reference
			// 0, frame 100: at 130, r is 30 and i is 0, giving 100. At 170, r is 70 and i is 1,
			// giving 200. At -170 the goal is -200. At exactly 150, i is 0, giving 100.
			i = Mathf.Approximately(Mathf.Min(r, frame - r), r) ? 0 : 1;
			
			if(!negative)
			{
				now = reference + frame * (num + i);
			}
			else
			{
				now = reference - frame * (num + i);
			}
		}
		
		return now;
	}
	
	public void ForcePosition(Vector3 pos){
		ForcedPosition = pos;
		CurrentGoalPosition = pos;
		Forced = true;
	}
	
	/// <summary>
	/// Empty hook that subclasses override to react when the snapped goal changes.
	/// </summary>
	virtual protected void OnCellChange(){}
}
