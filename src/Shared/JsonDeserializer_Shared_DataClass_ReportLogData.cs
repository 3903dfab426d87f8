/*
 * Converts ReportLogData objects to and from MiniJSON dictionaries and JSON text. Text is decoded
 * into a dictionary first, then each property is read under a key equal to its name. The CardInfo
 * sub-object is parsed by the ShowCardInfo deserializer. Encoding writes the same keys back and
 * nests the CardInfo dictionary built by that deserializer. isShorten is passed on to the nested
 * card info, but neither this class nor its branches use different keys for it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_ReportLogData
	{
		/// <summary>
		/// Returns an empty string for this data class.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// The map is empty whether or not shortening is asked for, so a caller using it for key
		/// renames gets no entries.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with a default ReportLogData when decoding does not give a non-empty
		/// dictionary, such as for "{}", "null" or a JSON array. Otherwise it defers to the
		/// dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.ReportLogData deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.ReportLogData();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Reads four value/count pairs and ContributePoint, all as long, plus two strings and
		/// CardInfo. Each key is read on its own, so the order of the lines has no effect on the
		/// result. Returns true whenever it finishes.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.ReportLogData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.ReportLogData();
			if (isShorten)
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.AttackValue = BaseJsonDeserializer.ParseValue<long>(d, "AttackValue");
				deserializedObject.AttackCount = BaseJsonDeserializer.ParseValue<long>(d, "AttackCount");
				deserializedObject.HealValue = BaseJsonDeserializer.ParseValue<long>(d, "HealValue");
				deserializedObject.HealCount = BaseJsonDeserializer.ParseValue<long>(d, "HealCount");
				deserializedObject.DamagedValue = BaseJsonDeserializer.ParseValue<long>(d, "DamagedValue");
				deserializedObject.DamagedCount = BaseJsonDeserializer.ParseValue<long>(d, "DamagedCount");
				deserializedObject.HealedValue = BaseJsonDeserializer.ParseValue<long>(d, "HealedValue");
				deserializedObject.HealedCount = BaseJsonDeserializer.ParseValue<long>(d, "HealedCount");
				// CardInfo is handed to the ShowCardInfo deserializer with the same isShorten flag
				// this call received.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ContributePoint = BaseJsonDeserializer.ParseValue<long>(d, "ContributePoint");
			}
			else
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.AttackValue = BaseJsonDeserializer.ParseValue<long>(d, "AttackValue");
				deserializedObject.AttackCount = BaseJsonDeserializer.ParseValue<long>(d, "AttackCount");
				deserializedObject.HealValue = BaseJsonDeserializer.ParseValue<long>(d, "HealValue");
				deserializedObject.HealCount = BaseJsonDeserializer.ParseValue<long>(d, "HealCount");
				deserializedObject.DamagedValue = BaseJsonDeserializer.ParseValue<long>(d, "DamagedValue");
				deserializedObject.DamagedCount = BaseJsonDeserializer.ParseValue<long>(d, "DamagedCount");
				deserializedObject.HealedValue = BaseJsonDeserializer.ParseValue<long>(d, "HealedValue");
				deserializedObject.HealedCount = BaseJsonDeserializer.ParseValue<long>(d, "HealedCount");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ContributePoint = BaseJsonDeserializer.ParseValue<long>(d, "ContributePoint");
			}
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.ReportLogData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Null input returns an empty dictionary. LoginId, NickName and CardInfo are left out when
		/// null, while every long is always written as an invariant-culture string. So an
		/// AttackValue of 1234567 appears as "1234567", and a zero HealCount still appears as "0".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.ReportLogData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.NickName != null)
				{
					dictionary.Add("NickName", deserializedObject.NickName);
				}
				// These values go out as JSON strings rather than JSON numbers; the parse side
				// reads them back with ParseValue<long>.
				dictionary.Add("AttackValue", deserializedObject.AttackValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("AttackCount", deserializedObject.AttackCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealValue", deserializedObject.HealValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealCount", deserializedObject.HealCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("DamagedValue", deserializedObject.DamagedValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("DamagedCount", deserializedObject.DamagedCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealedValue", deserializedObject.HealedValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealedCount", deserializedObject.HealedCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				dictionary.Add("ContributePoint", deserializedObject.ContributePoint.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.NickName != null)
				{
					dictionary.Add("NickName", deserializedObject.NickName);
				}
				dictionary.Add("AttackValue", deserializedObject.AttackValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("AttackCount", deserializedObject.AttackCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealValue", deserializedObject.HealValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealCount", deserializedObject.HealCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("DamagedValue", deserializedObject.DamagedValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("DamagedCount", deserializedObject.DamagedCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealedValue", deserializedObject.HealedValue.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("HealedCount", deserializedObject.HealedCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				dictionary.Add("ContributePoint", deserializedObject.ContributePoint.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
