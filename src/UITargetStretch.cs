/*
 * Copies Target's local scale onto this object on enable, and every frame as well when Once is
 * false.
 */
using UnityEngine;

public class UITargetStretch : MonoBehaviour {

	public GameObject Target;
	public bool Once = true;

	void OnEnable(){
		if(Target==null)return;

			transform.localScale = Target.transform.localScale;
	}
	
	void Update () 
	{
		if(!Once)
		transform.localScale = Target.transform.localScale;
	}
}
