/*
 * Converts AdventureGetPieceData to and from MiniJSON dictionaries and JSON text. The scalars
 * PieceId, AllPiecesExist and RewardCardId are read through BaseJsonDeserializer.ParseValue. The
 * nested PieceItemData and RewardCardInfo objects go through ParseClass with the UserItemData and
 * UserCardInfo converters, and the RemovedPieceItemData list goes through ParseArray with the
 * UserItemData converter. Encoding mirrors this: scalars become invariant-culture strings, nested
 * objects are encoded only when present, and the list goes through EncodeArray with the same item
 * encoder. isShorten is passed unchanged into each nested converter.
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
	public static class JsonDeserializer_Shared_DataClass_AdventureGetPieceData
	{
				/// <summary>
				/// Returns an empty string for this type.
				/// </summary>
				public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new empty dictionary on each call, because no key here differs from its
		/// property name.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureGetPieceData deserializedObject, bool isShorten = true)
		{
			// A decode result that is not an IDictionary, such as a top-level array or a plain
			// value, becomes null here.
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureGetPieceData();
				return false;
			}
			
			// Only a non-empty object reaches the field-by-field parse below.
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AdventureGetPieceData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.AdventureGetPieceData();
			
			// Both branches use identical keys, so the flag matters only to the three nested
			// converters that receive it.
			if (isShorten)
			{
				deserializedObject.PieceId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PieceId");
				deserializedObject.AllPiecesExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AllPiecesExist");
				deserializedObject.PieceItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "PieceItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.RewardCardId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardCardId");
				deserializedObject.RewardCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "RewardCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				// The same UserItemData converter handles the single PieceItemData object and each
				// element of this list, so any change to that converter affects both.
				deserializedObject.RemovedPieceItemData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "RemovedPieceItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
			}
			else
			{
				deserializedObject.PieceId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PieceId");
				deserializedObject.AllPiecesExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AllPiecesExist");
				deserializedObject.PieceItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "PieceItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.RewardCardId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardCardId");
				deserializedObject.RewardCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "RewardCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.RemovedPieceItemData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "RemovedPieceItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.AdventureGetPieceData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureGetPieceData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			// Null input gives an empty dictionary, which serializes as {}. The string parser
			// rejects that with false.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				d.Add("PieceId", deserializedObject.PieceId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Boolean.ToString with a format provider gives "True" or "False", so this flag is
				// stored as a capitalized JSON string, not a JSON boolean.
				d.Add("AllPiecesExist", deserializedObject.AllPiecesExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Nested objects are added only when non-null, so an absent object produces no key
				// rather than a null entry.
				if (deserializedObject.PieceItemData != null) d.Add("PieceItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.PieceItemData, isShorten));
				d.Add("RewardCardId", deserializedObject.RewardCardId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.RewardCardInfo != null) d.Add("RewardCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.RewardCardInfo, isShorten));
				// Unlike the nested objects, the list key is always added, even when
				// RemovedPieceItemData is null. What gets written in that case depends on
				// EncodeArray.
				d.Add("RemovedPieceItemData", BaseJsonDeserializer.EncodeArray(deserializedObject.RemovedPieceItemData, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
			}
			else
			{
				d.Add("PieceId", deserializedObject.PieceId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("AllPiecesExist", deserializedObject.AllPiecesExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.PieceItemData != null) d.Add("PieceItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.PieceItemData, isShorten));
				d.Add("RewardCardId", deserializedObject.RewardCardId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.RewardCardInfo != null) d.Add("RewardCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.RewardCardInfo, isShorten));
				d.Add("RemovedPieceItemData", BaseJsonDeserializer.EncodeArray(deserializedObject.RemovedPieceItemData, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
			}
		
			return d;
		}
		
	}
}
