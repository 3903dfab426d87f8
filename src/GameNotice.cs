using System;
using UnityEngine;

/// <summary>
/// One event banner: where a tap on it leads (BannerType) and its image's address, downloaded on
/// first use and kept.
/// </summary>
public class GameNotice
{
	private Texture _bannerTexture;

	public int Id { get; set; }

	public BannerUrlType BannerType { get; set; }

	public string BannerUrl { get; set; }

	/// <summary>
	/// The banner image once loaded, else null.
	/// </summary>
	public Texture GetTexture()
	{
		return _bannerTexture;
	}

	/// <summary>
	/// Hands over the banner image, or null when it can't be had.
	/// </summary>
	public void LoadBannerTexture(Action<Texture> onLoad)
	{
		if (_bannerTexture != null)
		{
			onLoad(_bannerTexture);
			return;
		}
		PersistentScene.Static.AssetbundleManager.LoadImageFromWeb(BannerUrl, texture =>
		{
			_bannerTexture = texture;
			onLoad(texture);
		});
	}
}
