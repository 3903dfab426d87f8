/*
 * Converts AdventureFriendData to and from MiniJSON dictionaries and JSON text: a nested
 * FriendInfo object, the 32-bit AddedFp and the 64-bit Fp. The nested object is parsed by
 * JsonDeserializer_Shared_DataClass_FriendInfo through BaseJsonDeserializer.ParseClass, and
 * encoded by that class's EncodeJsonObject. isShorten is passed down to both. The string entry
 * points wrap the dictionary ones, so the text path and the dictionary path give the same result.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// Jsonをパースしてデータクラスにセットするクラス
	/// </summary>
	/// <remarks>自動生成コードです。修正しないでください</remarks>
	public static class JsonDeserializer_Shared_DataClass_AdventureFriendData
	{
				public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			return dic;
		}
		
		/// <summary>
		/// Returns false with a new default object when the text is not a JSON object or has no
		/// keys. Otherwise the result comes from the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureFriendData deserializedObject, bool isShorten = true)
		{
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureFriendData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always sets the out value to a new object. Both branches use
		/// identical keys, so the flag only matters to the FriendInfo parser that receives it.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AdventureFriendData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.AdventureFriendData();
			
			if (isShorten)
			{
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.AddedFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedFp");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Fp");
			}
			else
			{
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.AddedFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedFp");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Fp");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.AdventureFriendData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureFriendData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			// A null input gives an empty dictionary, which serializes to {}. The string parser
			// would read that back as false.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// A null FriendInfo leaves the key out entirely rather than writing null, so a
				// reader sees the field as absent.
				if (deserializedObject.FriendInfo != null) d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				d.Add("AddedFp", deserializedObject.AddedFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Fp is 64-bit, and its invariant-culture text keeps every digit, e.g. 5000000000
				// is written as "5000000000".
				d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				if (deserializedObject.FriendInfo != null) d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				d.Add("AddedFp", deserializedObject.AddedFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		
			return d;
		}
		
	}
}
