/// <summary>
/// Reads the full localization text (LocalizeText.txt, key=value lines) from the base table set
/// and hands it over; Loaded is false while the read runs.
/// </summary>
public class LocalizationDataManager : IAsyncTableManager
{
	private readonly TableManager _reader = new TableManager();

	public LocalizationDataManager()
	{
		Loaded = true;
	}

	public bool Loaded { get; private set; }

	/// <summary>
	/// A missing file hands over null.
	/// </summary>
	public void LoadDataFromFile(string fileName, TableManager.OnLoadData onLoad)
	{
		Loaded = false;
		string filePath = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None);
		_reader.LoadDataFromFileAsync(filePath, true, text =>
		{
			if (onLoad != null)
			{
				onLoad(text);
			}
			Loaded = true;
		});
	}
}
