/*
 * Maps the configuration object to and from MiniJSON's dictionary form, one field at a time under
 * fixed key names. Text input is first deserialized by MiniJSON. If that gives a non-empty
 * dictionary, it goes to the dictionary overload, which builds a fresh object and fills each
 * property through BaseJsonDeserializer helpers. Encoding runs the other way: EncodeJsonObject
 * builds a string-keyed dictionary, and EncodeJsonString hands it to MiniJSON to produce text. The
 * isShorten flag picks one of two branches, but both branches read and write the same keys, so the
 * result does not depend on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Classes_ConfigData
	{
		/// <summary>
		/// Returns an empty string on every call.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new, empty dictionary on every call; isPropertyToShorten is never read, so
		/// this type supplies no key mapping.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			return dic;
		}

		/// <summary>
		/// Text that MiniJSON does not turn into a dictionary, such as a JSON array or a bare
		/// number, fails the `as` cast and gives null. That case and an empty object "{}" both
		/// return false with a default-constructed object, so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.Classes.ConfigData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.Classes.ConfigData();
				return false;
			}
		
			// A non-empty dictionary is passed on with the same isShorten flag, and this method
			// returns whatever that overload returns.
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Creates a new ConfigData before reading, so no existing object is modified. Returns true
		/// for any dictionary, even one holding none of the expected keys, so the result does not
		/// signal missing fields.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.Classes.ConfigData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.Classes.ConfigData();
		
			// Both branches assign the same seventeen properties from the same keys in the same
			// order. Mode, SdkType and Store go through ParseEnum; the rest go through ParseValue
			// with the property's own type.
			if(isShorten)
			{
				deserializedObject.Mode = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.ConfigMode>(d, "Mode");
				deserializedObject.SdkType = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.SDKType>(d, "SdkType");
				deserializedObject.Debug = BaseJsonDeserializer.ParseValue<bool>(d, "Debug");
				deserializedObject.Live = BaseJsonDeserializer.ParseValue<bool>(d, "Live");
				deserializedObject.Revision = BaseJsonDeserializer.ParseValue<int>(d, "Revision");
				deserializedObject.Version = BaseJsonDeserializer.ParseValue<string>(d, "Version");
				deserializedObject.AndroidVersionCode = BaseJsonDeserializer.ParseValue<int>(d, "AndroidVersionCode");
				deserializedObject.AssetHost = BaseJsonDeserializer.ParseValue<string>(d, "AssetHost");
				deserializedObject.ServerHost = BaseJsonDeserializer.ParseValue<string>(d, "ServerHost");
				deserializedObject.SslHost = BaseJsonDeserializer.ParseValue<string>(d, "SslHost");
				deserializedObject.CardAssetHost = BaseJsonDeserializer.ParseValue<string>(d, "CardAssetHost");
				deserializedObject.GCMKey = BaseJsonDeserializer.ParseValue<string>(d, "GCMKey");
				deserializedObject.StoreUrl = BaseJsonDeserializer.ParseValue<string>(d, "StoreUrl");
				deserializedObject.BundleIdentifier = BaseJsonDeserializer.ParseValue<string>(d, "BundleIdentifier");
				deserializedObject.Store = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.StoreName>(d, "Store");
				deserializedObject.ForceNortatorCDN = BaseJsonDeserializer.ParseValue<bool>(d, "ForceNortatorCDN");
				deserializedObject.LocalizeIndex = BaseJsonDeserializer.ParseValue<int>(d, "LocalizeIndex");
			}
			else
			{
				// This branch repeats the keys of the branch above, so a key change made in only
				// one branch would make the two modes read different names.
				deserializedObject.Mode = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.ConfigMode>(d, "Mode");
				deserializedObject.SdkType = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.SDKType>(d, "SdkType");
				deserializedObject.Debug = BaseJsonDeserializer.ParseValue<bool>(d, "Debug");
				deserializedObject.Live = BaseJsonDeserializer.ParseValue<bool>(d, "Live");
				deserializedObject.Revision = BaseJsonDeserializer.ParseValue<int>(d, "Revision");
				deserializedObject.Version = BaseJsonDeserializer.ParseValue<string>(d, "Version");
				deserializedObject.AndroidVersionCode = BaseJsonDeserializer.ParseValue<int>(d, "AndroidVersionCode");
				deserializedObject.AssetHost = BaseJsonDeserializer.ParseValue<string>(d, "AssetHost");
				deserializedObject.ServerHost = BaseJsonDeserializer.ParseValue<string>(d, "ServerHost");
				deserializedObject.SslHost = BaseJsonDeserializer.ParseValue<string>(d, "SslHost");
				deserializedObject.CardAssetHost = BaseJsonDeserializer.ParseValue<string>(d, "CardAssetHost");
				deserializedObject.GCMKey = BaseJsonDeserializer.ParseValue<string>(d, "GCMKey");
				deserializedObject.StoreUrl = BaseJsonDeserializer.ParseValue<string>(d, "StoreUrl");
				deserializedObject.BundleIdentifier = BaseJsonDeserializer.ParseValue<string>(d, "BundleIdentifier");
				deserializedObject.Store = BaseJsonDeserializer.ParseEnum<global::Shared.Classes.ConfigData.StoreName>(d, "Store");
				deserializedObject.ForceNortatorCDN = BaseJsonDeserializer.ParseValue<bool>(d, "ForceNortatorCDN");
				deserializedObject.LocalizeIndex = BaseJsonDeserializer.ParseValue<int>(d, "LocalizeIndex");
			}
		
			return true;
		}

		/// <summary>
		/// Works through EncodeJsonObject, so a null ConfigData becomes an empty dictionary and
		/// serializes as an empty JSON object.
		/// </summary>
		public static string EncodeJsonString(global::Shared.Classes.ConfigData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		/// <summary>
		/// Each key is added once per branch, so Dictionary.Add never meets a duplicate. A null
		/// argument returns the empty dictionary before any property is read.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.Classes.ConfigData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// Enums are stored in their ToString form, which is the member name for a defined
				// value.
				d.Add("Mode", deserializedObject.Mode.ToString());
				d.Add("SdkType", deserializedObject.SdkType.ToString());
				// Booleans and integers are written as invariant-culture strings rather than JSON
				// booleans or numbers. For example, Debug true becomes "True" and Revision 12
				// becomes "12", so the serialized text holds "Revision":"12" whatever the current
				// culture.
				d.Add("Debug", deserializedObject.Debug.ToString(CultureInfo.InvariantCulture));
				d.Add("Live", deserializedObject.Live.ToString(CultureInfo.InvariantCulture));
				d.Add("Revision", deserializedObject.Revision.ToString(CultureInfo.InvariantCulture));
				// String properties are written only when non-null: a null Version leaves the key
				// out entirely, while an empty string is still written.
				if(deserializedObject.Version != null)
				{
					d.Add("Version", deserializedObject.Version);
				}
				d.Add("AndroidVersionCode", deserializedObject.AndroidVersionCode.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.AssetHost != null)
				{
					d.Add("AssetHost", deserializedObject.AssetHost);
				}
				if(deserializedObject.ServerHost != null)
				{
					d.Add("ServerHost", deserializedObject.ServerHost);
				}
				if(deserializedObject.SslHost != null)
				{
					d.Add("SslHost", deserializedObject.SslHost);
				}
				if(deserializedObject.CardAssetHost != null)
				{
					d.Add("CardAssetHost", deserializedObject.CardAssetHost);
				}
				if(deserializedObject.GCMKey != null)
				{
					d.Add("GCMKey", deserializedObject.GCMKey);
				}
				if(deserializedObject.StoreUrl != null)
				{
					d.Add("StoreUrl", deserializedObject.StoreUrl);
				}
				if(deserializedObject.BundleIdentifier != null)
				{
					d.Add("BundleIdentifier", deserializedObject.BundleIdentifier);
				}
				// Store is written by name like Mode and SdkType, and the trailing bool and int
				// use the same invariant-culture string form.
				d.Add("Store", deserializedObject.Store.ToString());
				d.Add("ForceNortatorCDN", deserializedObject.ForceNortatorCDN.ToString(CultureInfo.InvariantCulture));
				d.Add("LocalizeIndex", deserializedObject.LocalizeIndex.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("Mode", deserializedObject.Mode.ToString());
				d.Add("SdkType", deserializedObject.SdkType.ToString());
				d.Add("Debug", deserializedObject.Debug.ToString(CultureInfo.InvariantCulture));
				d.Add("Live", deserializedObject.Live.ToString(CultureInfo.InvariantCulture));
				d.Add("Revision", deserializedObject.Revision.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.Version != null)
				{
					d.Add("Version", deserializedObject.Version);
				}
				d.Add("AndroidVersionCode", deserializedObject.AndroidVersionCode.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.AssetHost != null)
				{
					d.Add("AssetHost", deserializedObject.AssetHost);
				}
				if(deserializedObject.ServerHost != null)
				{
					d.Add("ServerHost", deserializedObject.ServerHost);
				}
				if(deserializedObject.SslHost != null)
				{
					d.Add("SslHost", deserializedObject.SslHost);
				}
				if(deserializedObject.CardAssetHost != null)
				{
					d.Add("CardAssetHost", deserializedObject.CardAssetHost);
				}
				if(deserializedObject.GCMKey != null)
				{
					d.Add("GCMKey", deserializedObject.GCMKey);
				}
				if(deserializedObject.StoreUrl != null)
				{
					d.Add("StoreUrl", deserializedObject.StoreUrl);
				}
				if(deserializedObject.BundleIdentifier != null)
				{
					d.Add("BundleIdentifier", deserializedObject.BundleIdentifier);
				}
				d.Add("Store", deserializedObject.Store.ToString());
				d.Add("ForceNortatorCDN", deserializedObject.ForceNortatorCDN.ToString(CultureInfo.InvariantCulture));
				d.Add("LocalizeIndex", deserializedObject.LocalizeIndex.ToString(CultureInfo.InvariantCulture));
			}
		
			return d;
		}
	}
}
