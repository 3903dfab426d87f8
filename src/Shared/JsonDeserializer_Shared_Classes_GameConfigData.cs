/*
 * Gives GameConfigData the same parse and encode methods as the other deserializers but maps no
 * fields: parsing yields a default-constructed object and encoding yields an empty dictionary.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_Classes_GameConfigData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			return dic;
		}

		public static bool ParseJsonObject(string jsonString, out global::Shared.Classes.GameConfigData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.Classes.GameConfigData();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Ignores the dictionary's contents and returns true with a fresh default GameConfigData,
		/// so no input value reaches the object.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.Classes.GameConfigData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.Classes.GameConfigData();
		
			return true;
		}

		/// <summary>
		/// EncodeJsonObject always returns an empty dictionary, so this gives an empty JSON object.
		/// Passing that text back to the string overload of ParseJsonObject returns false, because
		/// the dictionary has zero entries.
		/// </summary>
		public static string EncodeJsonString(global::Shared.Classes.GameConfigData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.Classes.GameConfigData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			return d;
		}
	}
}
