using System.Collections.Generic;

/// <summary>
/// Where an asset sits: the bundle file's path and the asset's name in it.
/// </summary>
public class AssetBundlePathAndName
{
	public string Path { get; set; }

	public string Name { get; set; }

	public override string ToString()
	{
		return Path + ":" + Name;
	}
}

/// <summary>
/// Two paths are the same asset when bundle path and asset name match.
/// </summary>
public class AssetBundlePathAndNameEqualityComparer : IEqualityComparer<AssetBundlePathAndName>
{
	public bool Equals(AssetBundlePathAndName x, AssetBundlePathAndName y)
	{
		if (ReferenceEquals(x, y))
		{
			return true;
		}
		if (x == null || y == null)
		{
			return false;
		}
		return x.Path == y.Path && x.Name == y.Name;
	}

	public int GetHashCode(AssetBundlePathAndName obj)
	{
		return (obj.Path ?? string.Empty).GetHashCode() ^ (obj.Name ?? string.Empty).GetHashCode();
	}
}
