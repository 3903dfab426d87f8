/*
 * Holds inspector-set references for a summon mob portrait: an anchor, a texture and pixel size
 * limits.
 */
using UnityEngine;
using Shared.Helper;

public class SummonMobTemplateComponent : MonoBehaviour {
	
	public Transform PortraitPosition;
	public UITexture PortraitTexture;
	public int PortraitMaxWidthPx=400;
	public int PortraitMaxHeightPx=486;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
