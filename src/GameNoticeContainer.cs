using System.Collections.Generic;

/// <summary>
/// The event banners of the session (from login), and the banner each menu shows now.
/// </summary>
public class GameNoticeContainer
{
	private readonly List<GameNotice> _gameNoticeList = new List<GameNotice>();

	public GameNotice _currentHomeBanner { get; set; }

	public GameNotice _currentGachaBanner { get; set; }

	public GameNotice _currentBattleBanner { get; set; }

	public void AddGameNotice(GameNotice gameNotice)
	{
		_gameNoticeList.Add(gameNotice);
	}

	/// <summary>
	/// The banners of that type, or all of them for BannerUrlType.All.
	/// </summary>
	public List<GameNotice> GetGameNoticeList(BannerUrlType bannerType)
	{
		return _gameNoticeList.FindAll(notice => bannerType == BannerUrlType.All || notice.BannerType == bannerType);
	}
}
