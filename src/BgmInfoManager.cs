/// <summary>
/// The background music of each scene group (lobby, community, card, engage). The names follow
/// the sound files' naming (Sound/bgm_&lt;group&gt;); there is nothing to read, so Load only marks it
/// ready.
/// </summary>
public class BgmInfoManager : IAsyncTableManager
{
	public bool Loaded { get; private set; }

	public void Load()
	{
		Loaded = true;
	}

	public string GetBgmName(SceneMoveManager.SceneUiBgmGroupType groupType)
	{
		return "Sound/bgm_" + groupType.ToString().ToLower();
	}
}
