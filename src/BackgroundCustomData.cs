using System.Collections.Generic;

/// <summary>
/// One loading-background group: the file names its rows list.
/// </summary>
public class BackgroundCustomData
{
	public readonly HashSet<string> FileNameSet = new HashSet<string>();
}
