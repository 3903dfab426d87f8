using UnityEngine;
using Shared.Helper;

/// <summary>
/// Thumbnail slot whose ThumbScalePx, 70 by default, gives the thumbnail size in pixels.
/// </summary>
public class SummonMobThumbTemplateComponent : MonoBehaviour {
	
	public Transform ThumbPosition;

	//ハイライト
	public GameObject Highlight;
	
	public int ThumbScalePx=70;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
