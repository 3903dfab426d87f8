/*
 * Config parses a JSON string into server and asset URLs, which it stores in static fields on
 * PersistentScene. GameConfig parses a separate JSON string into game config data. Config.Init
 * rebuilds the server URL list from a fixed host for the mode and then the configured host. It
 * points both the current server URL and the SSL URL at the first entry, and then sets isInit.
 */
using Shared;
using Shared.Classes;
using UnityEngine;

public class Config
{
	public ConfigData	configData;
	public bool			isInit = false;

	public void	Init( string jsonString )
	{
		JsonDeserializer.ParseJsonObject<ConfigData>	( jsonString, out configData, true );

		PersistentScene.WebServerRequestUrls.Clear();
		DebugWrapper.Log( string.Format( "[Config] {0}", jsonString ) );

		// Staging and Production share one branch. Any other mode leaves the URL list empty and
		// the other URLs unchanged, but isInit is still set.
		switch( configData.Mode ){
		case ConfigData.ConfigMode.Development:
			PersistentScene.WebServerRequestUrls.Add( "http://gameserver.dev.example:10000/CardRPGServer/" );
			PersistentScene.WebServerRequestUrls.Add( configData.ServerHost );
			// The asset bundle URL is AssetHost with the platform path name appended.
			PersistentScene.AssetbundleRequestUrl	= string.Format( "{0}{1}", configData.AssetHost, AssetVersionInfo.GetPlatformPathName() );
			PersistentScene.CardAssetRequestUrl		= configData.CardAssetHost;
			PersistentScene.MarketReviewUrl			= configData.StoreUrl;
			PersistentScene.CurrentServerRequestUrl = PersistentScene.CurrentSslRequestUrl = PersistentScene.WebServerRequestUrls[0];
			break;
		case ConfigData.ConfigMode.Staging:
		case ConfigData.ConfigMode.Production:
			PersistentScene.WebServerRequestUrls.Add( "http://gameserver.staging.example:10000/CardRPGServer/" );
			PersistentScene.WebServerRequestUrls.Add( configData.ServerHost );
			PersistentScene.AssetbundleRequestUrl	= string.Format( "{0}{1}", configData.AssetHost, AssetVersionInfo.GetPlatformPathName() );
			PersistentScene.CardAssetRequestUrl		= configData.CardAssetHost;
			PersistentScene.MarketReviewUrl			= configData.StoreUrl;		
			PersistentScene.CurrentServerRequestUrl = PersistentScene.CurrentSslRequestUrl = PersistentScene.WebServerRequestUrls[0];
			break;
		}

		isInit = true;
	}
}

public class GameConfig
{
	public GameConfigData Data { get; set; }

	public void	Init( string jsonString )
	{
		GameConfigData	data;
		// The parse result is not checked, and Data takes whatever value the out parameter holds.
		JsonDeserializer.ParseJsonObject<GameConfigData>	( jsonString, out data, true );
		Data	= data;
		
	}
}
