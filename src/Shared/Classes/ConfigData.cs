using System;

namespace Shared.Classes
{
	/// <summary>
	/// The build's configuration, read from the Config text asset (and, off the editor, from the S3
	/// config JSON): which servers and asset hosts to use and how the build identifies itself.
	/// </summary>
	[Serializable, JsonSerializable]
	public class ConfigData
	{
		[JsonSerializable]
		public enum ConfigMode
		{
			Development,
			Staging,
			Production,
		}

		/// <summary>
		/// The login SDK the build uses; the code names no member but the default.
		/// </summary>
		[JsonSerializable]
		public enum SDKType
		{
			None,
		}

		/// <summary>
		/// The store the build is published to; its name is sent as the login's StoreName. The code
		/// names no member but the default.
		/// </summary>
		[JsonSerializable]
		public enum StoreName
		{
			None,
		}

		public ConfigMode Mode { get; set; }
		public SDKType SdkType { get; set; }
		public bool Debug { get; set; }
		public bool Live { get; set; }
		public int Revision { get; set; }
		/// <summary>
		/// The client version, "major.minor.patch".
		/// </summary>
		public string Version { get; set; }
		public int AndroidVersionCode { get; set; }
		public string AssetHost { get; set; }
		public string ServerHost { get; set; }
		public string SslHost { get; set; }
		public string CardAssetHost { get; set; }
		public string GCMKey { get; set; }
		public string StoreUrl { get; set; }
		public string BundleIdentifier { get; set; }
		public StoreName Store { get; set; }
		public bool ForceNortatorCDN { get; set; }
		public int LocalizeIndex { get; set; }
	}

	/// <summary>
	/// The GameConfig text asset; it carries no fields yet.
	/// </summary>
	[Serializable, JsonSerializable]
	public class GameConfigData
	{
	}
}
