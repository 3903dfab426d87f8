/*
 * Snaps a UIDraggablePanel, or this object's own transform when no panel is set, to evenly spaced
 * points along one axis. OnEnable records the current local position as the start point. It
 * divides areaSize into snaps - 1 cells and fetches the panel's UIPanel for clipping. Each Update
 * works out which snap point the position is nearest, damps momentum while outside the area, and
 * springs toward that point. While springing, it moves the clip range the opposite way.
 */
using UnityEngine;


[AddComponentMenu("solriVan/UIDragSnap")]
[ExecuteInEditMode]
public class UIDragSnap : MonoBehaviour {
	public enum Type {
		None,
		Horizontal,
		Vertical,
	};
	public UIDraggablePanel panel;
	public Type direction;
	public int snaps;
	public float areaSize;

	public float	momentumThreshold;
	
	private Transform trans;
	private Vector3 startPoint;
	private Vector3 endPoint;
	private Vector3 normalVector;
	private float cellSize;
	private UIPanel clipPanel;
	// position in area for snap
	public int currentSnap; // -1,0,1,...

	void OnEnable () {
		SetupVars();
	}

	
	void Update(){
		float delta = Time.deltaTime;
		SetTrans();
		if (direction == Type.Horizontal){
			
		    float pos = trans.localPosition.x;
			// Nothing happens unless areaSize is positive. The in-area test also needs endPoint to
			// lie beyond startPoint.
			if (areaSize > 0){
				//in area
				if (pos >= startPoint.x && pos <= endPoint.x){
					// The index moves once the position passes halfway into the next cell. With
					// cellSize 100, going from snap 0 to startPoint.x + 60 exceeds 50, so
					// currentSnap becomes 1. It changes by at most one step per frame.
					if (pos > cellSize*(currentSnap + 0.5f) + startPoint.x){
						currentSnap++;
					}
					else if (pos < cellSize*(currentSnap - 0.5f) + startPoint.x){
						currentSnap--;
					}
				}
				else {
					// Outside the area, the panel's momentum is divided by 1.5 each frame, for
					// example 30 to 20 to 13.3.
					if (panel != null)
						panel.currentMomentum /= 1.5f;
				}
				SpringSnap(delta);
			}
		}
		else if (direction == Type.Vertical){
			float pos = trans.localPosition.y;
			if (areaSize > 0){
				//in area
				if (pos >= startPoint.y && pos <= endPoint.y ){
					if (pos > cellSize*(currentSnap + 0.5f) + startPoint.y){
						currentSnap++;
					}
					else if (pos < cellSize*(currentSnap - 0.5f) + startPoint.y){
						currentSnap--;
					}
				}
				else {
					if (panel != null)
						panel.currentMomentum /= 1.5f;
				}
				SpringSnap(delta);
			}
		}
		
	}
	
	private void SetupVars(){
		SetTrans();
		startPoint = trans.localPosition;
		if (direction == Type.Horizontal){
			endPoint = startPoint + new Vector3(areaSize, 0, 0);
		}
		else if (direction == Type.Vertical){
			endPoint = startPoint + new Vector3(0, areaSize, 0);
		}
		else {
			endPoint = startPoint;
		}
		normalVector = (endPoint - startPoint).normalized;
		if (snaps > 1){
			// With snaps 5 and areaSize 400, cellSize is 100, which gives points at start + 0,
			// 100, 200, 300 and 400. One snap or fewer gives 0, which pins the target to
			// startPoint.
			cellSize = (float)areaSize/(float)(snaps - 1);
		}
		else{
			cellSize = 0;
		}
		if (panel != null){
			clipPanel = panel.GetComponent<UIPanel>();
		}
	}
	
	/// <summary>
	/// Runs every Update, so a newly assigned panel is picked up. startPoint, however, is only
	/// recorded when OnEnable runs.
	/// </summary>
	private void SetTrans(){
		if (panel != null){
			trans = panel.transform;
		}
		else{
			trans = transform;
		}
	}
	public void ResetAll(){
		trans.localPosition = startPoint;
		currentSnap = 0;
	}
	/// <summary>
	/// Moves the position only; currentSnap is left as it is. Any direction other than Horizontal
	/// writes y.
	/// </summary>
	public void SetSnap(int snap){
		Vector3 pos = trans.localPosition;
		if (direction == Type.Horizontal){
			pos.x = cellSize * snap + startPoint.x;
		}
		else{
			pos.y = cellSize * snap + startPoint.y;
		}
		trans.localPosition = pos;
	}
	private void SpringSnap(float deltaTime){
		Vector3 pos = trans.localPosition;
		// The target is startPoint plus currentSnap cells along the axis, eased in with
		// NGUIMath.SpringLerp at strength 5.
		Vector3 targetPos = startPoint + normalVector * cellSize * (float)currentSnap;
		trans.localPosition = NGUIMath.SpringLerp(pos, targetPos, 5f, deltaTime);
		
		Vector3 diffPos = trans.localPosition - pos;
		if (clipPanel == null)
			return;
		// Clip x and y move opposite to the transform's change this frame. For example, if the
		// panel moves +8 on x, the clip centre moves -8.
		Vector4 clip = clipPanel.clipRange;
			clip.x -= diffPos.x;
			clip.y -= diffPos.y;
		clipPanel.clipRange = clip;
	}
}
