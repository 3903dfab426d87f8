/*
 * Extends UISnapper so that snapping pauses while the user touches or holds the left mouse button,
 * and a quick flick jumps one step. UpdateDragState, run in Update, sets bypass during a press. On
 * release, if the drag took under 0.3 s and covered a viewport distance between 0.2 and 0.5, it
 * computes a goal and hands it to ForcePosition. LateUpdate, unless bypass is set, runs the
 * inherited UpdateTargetPosition either on snapTarget or on each child carrying
 * UIDragSnapperChild. It may clamp first, and afterwards it shifts the matching clip range by the
 * opposite of the movement. Start fills clipPanel and the audio source.
 */
using UnityEngine;

[AddComponentMenu("solriVan/UIDragSnapper")]
public class UIDragSnapper : UISnapper {

	public UIPanel	clipPanel;

	public bool		moveChildrenOfTarget;
	public bool ConstrainPosition = false;
	public float MinPositionValue;
	public float MaxPositionValue;
	
	public bool	ClampDragPosition;
	public float MinClampValue;
	public float MaxClampValue;

	AudioSource	_audioSource;

	Vector3	_dragStartPosition;
	float	_dragStartTime;
	bool	_dragging;

	public bool bypass
	{
		get;
		set;
	}

	void Start () {

		Initialize();

		if(clipPanel == null)
		{
			// When no clip panel is assigned, the UIPanel on snapTarget is used. LateUpdate's
			// non-child branch passes it straight to UpdateClipRange.
			clipPanel = snapTarget.GetComponent<UIPanel>();
		}

		_audioSource = GetComponent<AudioSource>();
	}

	void Update()
	{
		if(!Forced)
		{
			RecentGoalPosition = CurrentGoalPosition;
		}

		UpdateDragState();
	}
	
	void LateUpdate()
	{
		if(bypass)
			return;

		if(moveChildrenOfTarget)
		{
			UIDragSnapperChild[] targets = snapTarget.GetComponentsInChildren<UIDragSnapperChild>();

			if(targets == null)
				return;

			foreach(var t in targets)
			{
				// The position before snapping is kept so that the child's own clip range can be
				// offset by exactly the distance the snapping moved it.
				Vector3 originalPosition = t.transform.localPosition;

				UpdateTargetPosition( t.gameObject, snapByLocalSize );

				UIPanel childPanel = t.GetComponent<UIPanel>();
				if(childPanel != null)
					UpdateClipRange( t.gameObject, childPanel, originalPosition);
			}
		}
		else
		{
			Vector3 originalPosition = snapTarget.transform.localPosition;

			// ConstrainPosition flag on.
			if(ConstrainPosition)
			{
				float clampX = originalPosition.x;
				float clampY = originalPosition.y;
				float clampZ = originalPosition.z;

				// Each snapped axis uses the same MinPositionValue to MaxPositionValue range. An
				// out-of-range position becomes the goal and is moved toward through
				// GetNewPosition, in place of normal snapping.
				if(snapX)	clampX = Mathf.Clamp(originalPosition.x, MinPositionValue, MaxPositionValue);
				if(snapY)	clampY = Mathf.Clamp(originalPosition.y, MinPositionValue, MaxPositionValue);
				if(snapZ)	clampZ = Mathf.Clamp(originalPosition.z, MinPositionValue, MaxPositionValue);

				Vector3 clampedPosition = new Vector3(clampX, clampY, clampZ);

				if (clampedPosition != originalPosition) 
				{
					CurrentGoalPosition = clampedPosition;
					snapTarget.transform.localPosition = GetNewPosition(originalPosition, CurrentGoalPosition);
				}
				else
					UpdateTargetPosition(snapTarget, snapByLocalSize);
			}
			else
				UpdateTargetPosition(snapTarget, snapByLocalSize);

			// Runs after any of the three branches above, so the clip follows whatever movement
			// was made.
			UpdateClipRange(snapTarget, clipPanel, originalPosition);
		}
	}

	protected override void OnCellChange()
	{
		// Plays the attached AudioSource at the options' effects volume.
		SoundHelper.SetVolume( _audioSource, OptionScene.OptionData.SfxVolume );
		SoundHelper.Play( _audioSource, 0f, false );
	}

	protected void UpdateDragState()
	{
		// Because drag, flick...
		if(Input.touchCount > 0 || Input.GetMouseButton(0))
		{
			bypass = true;

			if(!_dragging) // 시작
			{
				_dragging = true;

				_dragStartPosition = snapTarget.transform.position;
				_dragStartTime = Time.time;
			}
		}
		else
		{
			bypass = false;

			if(_dragging) // 종료
			{
				_dragging = false;

				Vector3 dragEndPosition = snapTarget.transform.position;
				float dragEndTime = Time.time;

				// Viewport coordinates run from 0 to 1 across the screen, so the thresholds below
				// do not depend on resolution. For example, a quarter-screen swipe in 0.2 s
				// qualifies, while a half-screen swipe does not, because the limit is strictly
				// below 0.5.
				Vector3 vp1 = UICamera.currentCamera.WorldToViewportPoint(_dragStartPosition);
				Vector3 vp2 = UICamera.currentCamera.WorldToViewportPoint(dragEndPosition);

				Vector3 diff = vp2 - vp1;

				// MagitudeRange 0.2 ~ 0.5 사이에 있는 Magnitude 값을 가졌을 때만 샷으로 인정한다.
				// MagitudeRange의 값은 Panel, Timing, MovementRange에 많은 영향을 받으므로 지속적인 값 조절이 필요하다.
				if(dragEndTime - _dragStartTime < 0.3f && diff.magnitude > 0.2f && diff.magnitude < 0.5f)
				{
					Vector3 originalPosition = snapTarget.transform.localPosition;

					// The goal is one snapByLocalSize length from the reference-relative position,
					// along the flick's viewport direction. ChooseGoal then resolves it per
					// snapped axis, and axes that are not snapped keep their current value.
					Vector3 goal = originalPosition - referencePoint + diff.normalized * snapByLocalSize.magnitude;
					Vector3 appliedGoal = originalPosition;

					if(snapX)	appliedGoal.x = ChooseGoal(originalPosition.x, referencePoint.x, goal.x, snapByLocalSize.x);
					if(snapY)	appliedGoal.y = ChooseGoal(originalPosition.y, referencePoint.y, goal.y, snapByLocalSize.y);
					if(snapZ)	appliedGoal.z = ChooseGoal(originalPosition.z, referencePoint.z, goal.z, snapByLocalSize.z);

					ForcePosition(appliedGoal);
				}
			}
		}

		// This runs every frame, pressed or not, and sets the position directly with no easing.
		// Each snapped axis is held inside MinClampValue to MaxClampValue.
		if (ClampDragPosition) 
		{
			Vector3 originalPosition = snapTarget.transform.localPosition;

			float clampX = originalPosition.x;
			float clampY = originalPosition.y;
			float clampZ = originalPosition.z;
			
			if(snapX)	clampX = Mathf.Clamp(originalPosition.x, MinClampValue, MaxClampValue);
			if(snapY)	clampY = Mathf.Clamp(originalPosition.y, MinClampValue, MaxClampValue);
			if(snapZ)	clampZ = Mathf.Clamp(originalPosition.z, MinClampValue, MaxClampValue);
			
			Vector3 clampedPosition = new Vector3(clampX, clampY, clampZ);
			
			if (clampedPosition != originalPosition)
				snapTarget.transform.localPosition = clampedPosition;
		}
	}

	protected void UpdateClipRange(GameObject snapTarget, UIPanel clipPanel, Vector3 originalPosition)
	{
		// The clip centre moves opposite to the target's movement since originalPosition. For
		// example, a +50 move on x shifts clip.x by -50.
		Vector3 dragVector = (snapTarget.transform.localPosition - originalPosition);
		Vector4 clip = clipPanel.clipRange;
		
		clip.x -= dragVector.x;
		clip.y -= dragVector.y;
		
		clipPanel.clipRange = clip;
	}
}
