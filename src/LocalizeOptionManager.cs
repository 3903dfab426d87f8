/// <summary>
/// The localization in use, which only the config chooses: its LocalizeIndex (the base, index 1,
/// when the config names no table set), and the suffix of its localized effect resources.
/// </summary>
public class LocalizeOptionManager
{
	private readonly Config _config;

	public LocalizeOptionManager(Option option, Config config)
	{
		_config = config;
		LocalizeIndex = LocalizeDefine.BaseLocalizeIndex;
	}

	public int LocalizeIndex { get; private set; }

	/// <summary>
	/// Takes the config's index when it names a table set, else the base.
	/// </summary>
	public void CheckLocalizeIndex()
	{
		int index = (_config != null && _config.configData != null) ? _config.configData.LocalizeIndex : LocalizeDefine.BaseLocalizeIndex;
		LocalizeIndex = string.IsNullOrEmpty(LocalizeDefine.GetTableRoot(index)) ? LocalizeDefine.BaseLocalizeIndex : index;
	}

	/// <summary>
	/// The suffix of the localized effect resources; no localized effect art ships, so every set
	/// uses the base set's, which carry none.
	/// </summary>
	public string GetCurrentLocalizeSuffix()
	{
		return string.Empty;
	}
}
