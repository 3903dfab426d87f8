/// <summary>
/// Where each localization's tables sit, under the common asset folder. Index 1 is the base
/// (Korean) set, the one every table is first read from; an index with no set of its own gives
/// the empty string, and no localized copy is read.
/// </summary>
public static class LocalizeDefine
{
	public const int BaseLocalizeIndex = 1;

	private const string BaseTableRoot = "KO_KR/";

	public static string GetTableRoot(int localizeIndex)
	{
		return localizeIndex == BaseLocalizeIndex ? BaseTableRoot : string.Empty;
	}
}
