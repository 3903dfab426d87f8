/*
 * Converts a record of login id, nickname, level, points and two nested objects between objects
 * and MiniJSON dictionaries. Reading fills scalars through BaseJsonDeserializer.ParseValue. The
 * "CardInfo" and "RankInfo" entries go to ParseClass together with the ShowCardInfo and
 * RankNumberInfo parsers, and isShorten is passed on to them. Writing calls those types'
 * EncodeJsonObject, so nested objects come out as inner dictionaries. Both isShorten branches use
 * the same keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_RankData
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

		/// <summary>
		/// Returns false with a default RankData when the text does not give a non-empty
		/// dictionary; otherwise delegates to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.RankData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.RankData();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary. How a missing or malformed nested entry is handled is
		/// left to ParseClass and the child parser.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.RankData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.RankData();
		
			if(isShorten)
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				// The child parser is passed as a method group, and isShorten goes with it, so
				// nested keys are read in the same mode as the parent.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.RankInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.RankNumberInfo>(d, "RankInfo", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
				// RankPoint is read as a long, while Level is an int.
				deserializedObject.RankPoint = BaseJsonDeserializer.ParseValue<long>(d, "RankPoint");
			}
			else
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.RankInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.RankNumberInfo>(d, "RankInfo", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
				deserializedObject.RankPoint = BaseJsonDeserializer.ParseValue<long>(d, "RankPoint");
			}
		
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.RankData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.RankData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// A null LoginId or NickName is left out of the output rather than written as
				// null.
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				// Level is written as an invariant-culture string; for example, 35 becomes "35".
				d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				// A nested object is encoded only when present. Its own dictionary then becomes
				// the value, built with the same isShorten flag, so the final JSON nests it as an
				// inner object.
				if(deserializedObject.CardInfo != null)
				{
					d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if(deserializedObject.RankInfo != null)
				{
					d.Add("RankInfo", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.RankInfo, isShorten));
				}
				// RankPoint is a long, so a value above int range, such as 3000000000, is written
				// intact as "3000000000".
				d.Add("RankPoint", deserializedObject.RankPoint.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.CardInfo != null)
				{
					d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if(deserializedObject.RankInfo != null)
				{
					d.Add("RankInfo", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.RankInfo, isShorten));
				}
				d.Add("RankPoint", deserializedObject.RankPoint.ToString(CultureInfo.InvariantCulture));
			}
		
			return d;
		}
	}
}
