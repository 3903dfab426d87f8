/*
 * Converts a mission reward record between MiniJSON's parsed dictionary and the MissionRewardInfo
 * object, with string wrappers for parsing and encoding. Every field uses its full property name
 * in both key schemes. The isShorten flag therefore only matters for the nested UserRewardInfo,
 * which is handed to its own converter with the flag passed through. The reward data is the
 * mission id, an optional nested reward, and pairs of increment and new totals for gold, Fp, free
 * cash and cash.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_Mission_MissionRewardInfo
	{
		/// <summary>
		/// Returns an empty string. This record has no service name of its own.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Returns an empty map for either direction, because no field of this type is renamed in
		/// the short scheme.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			return convertDictionary;
		}
		
		/// <summary>
		/// Returns false, with a new default object, only when the text is not a non-empty JSON
		/// object; "{}" yields false.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Mission.MissionRewardInfo deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.Mission.MissionRewardInfo();
				return false;
			}
			return ParseJsonObject (d as System.Collections.IDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true once it is given a dictionary. Both branches read identical keys;
		/// the flag changes only how UserRewardInfo is parsed.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.Mission.MissionRewardInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Mission.MissionRewardInfo ();
			if (isShorten == true)
			{
				deserializedObject.MissionId = (int)BaseJsonDeserializer.ParseValue<int>(d, "MissionId");
				// The nested reward is parsed by the UserRewardInfo converter through ParseClass,
				// using the same key scheme as this call.
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				// Each amount is read as a pair: the increment under an Inc name and the resulting
				// total under a New name. For example, IncGold 50 with NewGold 1050 is stored
				// exactly as sent; this code does not check that the numbers agree.
				deserializedObject.IncGold = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncGold");
				deserializedObject.NewGold = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewGold");
				// The Fp values are int while the gold and cash values are long, so the ParseValue
				// type argument has to match each property.
				deserializedObject.IncFp = (int)BaseJsonDeserializer.ParseValue<int>(d, "IncFp");
				deserializedObject.NewFp = (int)BaseJsonDeserializer.ParseValue<int>(d, "NewFp");
				deserializedObject.IncFreeCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncFreeCash");
				deserializedObject.NewFreeCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewFreeCash");
				deserializedObject.IncCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncCash");
				deserializedObject.NewCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewCash");
			}
			else
			{
				deserializedObject.MissionId = (int)BaseJsonDeserializer.ParseValue<int>(d, "MissionId");
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.IncGold = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncGold");
				deserializedObject.NewGold = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewGold");
				deserializedObject.IncFp = (int)BaseJsonDeserializer.ParseValue<int>(d, "IncFp");
				deserializedObject.NewFp = (int)BaseJsonDeserializer.ParseValue<int>(d, "NewFp");
				deserializedObject.IncFreeCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncFreeCash");
				deserializedObject.NewFreeCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewFreeCash");
				deserializedObject.IncCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "IncCash");
				deserializedObject.NewCash = (long)BaseJsonDeserializer.ParseValue<long>(d, "NewCash");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.Mission.MissionRewardInfo deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Builds the dictionary read by the dictionary ParseJsonObject. Null input gives an empty
		/// dictionary.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.Mission.MissionRewardInfo deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}
			if (isShorten == true)
			{
				// Numbers are stored as invariant-culture strings, so a MissionId of 7 is written
				// as "7", not as a JSON number.
				d.Add ("MissionId", deserializedObject.MissionId.ToString (System.Globalization.CultureInfo.InvariantCulture));
				// A null UserRewardInfo is left out entirely rather than written as an empty
				// object.
				if (deserializedObject.UserRewardInfo != null)
				{
					// The nested encoder receives the same isShorten flag, so its keys follow the
					// caller's choice even though this level's keys do not change.
					d.Add ("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				d.Add ("IncGold", deserializedObject.IncGold.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewGold", deserializedObject.NewGold.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncFp", deserializedObject.IncFp.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewFp", deserializedObject.NewFp.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncFreeCash", deserializedObject.IncFreeCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewFreeCash", deserializedObject.NewFreeCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncCash", deserializedObject.IncCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewCash", deserializedObject.NewCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Same fields as the branch above, with the same keys; the branch differs only in
				// the flag passed to the nested encoder.
				d.Add ("MissionId", deserializedObject.MissionId.ToString (System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.UserRewardInfo != null)
				{
					d.Add ("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				d.Add ("IncGold", deserializedObject.IncGold.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewGold", deserializedObject.NewGold.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncFp", deserializedObject.IncFp.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewFp", deserializedObject.NewFp.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncFreeCash", deserializedObject.IncFreeCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewFreeCash", deserializedObject.NewFreeCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("IncCash", deserializedObject.IncCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NewCash", deserializedObject.NewCash.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
