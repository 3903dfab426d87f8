/*
 * Converts BattleReport to and from MiniJSON data; it holds a nested ShowCardInfo, a UserNickName
 * string and the ints Damage and Count. Parsing rejects text that is not a non-empty JSON object.
 * Otherwise it fills a fresh BattleReport, handing the CardInfo entry to the ShowCardInfo parser
 * through ParseClass. Encoding mirrors this, calling the ShowCardInfo encoder for CardInfo and
 * skipping null reference fields. The isShorten flag is forwarded to the nested converter in both
 * directions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleReport
	{
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new empty dictionary for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDict = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
			}

			return convertDict;
		}
		
		/// <summary>
		/// Gives false with a default BattleReport for "{}" or for JSON whose top level is not an
		/// object; otherwise delegates to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.BattleReport deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.BattleReport();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Returns true without checking which keys were present. Both branches read the same keys,
		/// so isShorten only affects how the nested CardInfo is parsed.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.BattleReport deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.BattleReport();

			if (isShorten == true)
			{
				// The ShowCardInfo ParseJsonObject method group is passed as the parser for the
				// nested object.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.UserNickName = BaseJsonDeserializer.ParseValue<string>(d, "UserNickName");
				deserializedObject.Damage = BaseJsonDeserializer.ParseValue<int>(d, "Damage");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
		
			}
			else
			{
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.UserNickName = BaseJsonDeserializer.ParseValue<string>(d, "UserNickName");
				deserializedObject.Damage = BaseJsonDeserializer.ParseValue<int>(d, "Damage");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
		
			}

			return true;
		}
		
		public static string EncodeJsonString(DataClass.BattleReport deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input gives an empty dictionary. Damage and Count are always written as
		/// invariant-culture strings, such as Damage 1500 as "1500". CardInfo and UserNickName
		/// appear only when they are not null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.BattleReport deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				if (deserializedObject.CardInfo != null)
				{
					// CardInfo becomes a nested dictionary from the ShowCardInfo encoder and
					// serializes as a nested JSON object.
					d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.UserNickName != null)
				{
					d.Add("UserNickName", deserializedObject.UserNickName);
				}
				d.Add("Damage", deserializedObject.Damage.ToString(CultureInfo.InvariantCulture));
				d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
	    	}
	    	else
	    	{
				// Same keys and null checks as the short branch; edit both together.
				if (deserializedObject.CardInfo != null)
				{
	 	 			d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.UserNickName != null)
				{
	 	 			d.Add("UserNickName", deserializedObject.UserNickName);
				}
	 			d.Add("Damage", deserializedObject.Damage.ToString(CultureInfo.InvariantCulture));
	 			d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
	    	}


			return d;
		}
	}
}
