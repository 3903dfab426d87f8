using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// Where each localization's tables sit, under the common asset folder (and the streaming and
/// default-text folders). Index 1 (EN_US) is the base set, the one every table is first read
/// from; a localized index has a set of its own, read over the base (and alone for the tables
/// only a localization has: EnableContentScript, the cut scenes). An index with no set gives the
/// empty string.
/// </summary>
public static class LocalizeDefine
{
	public const int BaseLocalizeIndex = LocalizeType.EN_US;

	private static readonly Dictionary<int, string> TableRoots = new Dictionary<int, string>
	{
		{ LocalizeType.EN_US, "EN_US/" },
		{ LocalizeType.KO_KR, "KO_KR/" },
	};

	public static string GetTableRoot(int localizeIndex)
	{
		string root;
		return TableRoots.TryGetValue(localizeIndex, out root) ? root : string.Empty;
	}
}
