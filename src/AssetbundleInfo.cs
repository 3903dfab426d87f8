/*
 * Pairs a loaded AssetBundle with its name; only the bundle stays reassignable.
 */
using UnityEngine;

public class AssetbundleInfo
{
	public AssetbundleInfo(string name, AssetBundle assetbundle)
	{
		Name = name;
		Assetbundle = assetbundle;
	}
	
	public string Name
	{ get; private set; }
	
	public AssetBundle Assetbundle
	{ get; set; }
}
