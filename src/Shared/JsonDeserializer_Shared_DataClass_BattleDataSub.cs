/*
 * Converts BattleDataSub, which has five int fields (AreaNumber, PrevCellX, PrevCellY, CellX,
 * CellY), to and from MiniJSON data. Text is deserialized and must be a non-empty object, and then
 * each field is read with ParseValue<int>. Encoding writes the same five keys, in the same order,
 * as invariant-culture strings. No field can be null, so every key is always written, and
 * isShorten changes neither keys nor values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleDataSub
	{
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new empty dictionary for either flag value; no key renaming is defined.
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
		/// Returns false with a default BattleDataSub when the text is not a JSON object or is
		/// "{}"; otherwise it delegates to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.BattleDataSub deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.BattleDataSub();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always returns true. Whether a key is present is not checked here, so an absent
		/// coordinate gets whatever ParseValue&lt;int&gt; yields for it.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.BattleDataSub deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.BattleDataSub();

			if (isShorten == true)
			{
				deserializedObject.AreaNumber = BaseJsonDeserializer.ParseValue<int>(d, "AreaNumber");
				deserializedObject.PrevCellX = BaseJsonDeserializer.ParseValue<int>(d, "PrevCellX");
				deserializedObject.PrevCellY = BaseJsonDeserializer.ParseValue<int>(d, "PrevCellY");
				deserializedObject.CellX = BaseJsonDeserializer.ParseValue<int>(d, "CellX");
				deserializedObject.CellY = BaseJsonDeserializer.ParseValue<int>(d, "CellY");
		
			}
			else
			{
				// Identical to the short branch; keep the two in step when fields change.
				deserializedObject.AreaNumber = BaseJsonDeserializer.ParseValue<int>(d, "AreaNumber");
				deserializedObject.PrevCellX = BaseJsonDeserializer.ParseValue<int>(d, "PrevCellX");
				deserializedObject.PrevCellY = BaseJsonDeserializer.ParseValue<int>(d, "PrevCellY");
				deserializedObject.CellX = BaseJsonDeserializer.ParseValue<int>(d, "CellX");
				deserializedObject.CellY = BaseJsonDeserializer.ParseValue<int>(d, "CellY");
		
			}

			return true;
		}
		
		public static string EncodeJsonString(DataClass.BattleDataSub deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for null input. Otherwise all five keys are written; for
		/// example, CellX 12 and CellY -3 become "12" and "-3" regardless of culture.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.BattleDataSub deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				d.Add("AreaNumber", deserializedObject.AreaNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("PrevCellX", deserializedObject.PrevCellX.ToString(CultureInfo.InvariantCulture));
				d.Add("PrevCellY", deserializedObject.PrevCellY.ToString(CultureInfo.InvariantCulture));
				d.Add("CellX", deserializedObject.CellX.ToString(CultureInfo.InvariantCulture));
				d.Add("CellY", deserializedObject.CellY.ToString(CultureInfo.InvariantCulture));
	    	}
	    	else
	    	{
	 			// Same keys, order and formatting as the branch above.
	 			d.Add("AreaNumber", deserializedObject.AreaNumber.ToString(CultureInfo.InvariantCulture));
	 			d.Add("PrevCellX", deserializedObject.PrevCellX.ToString(CultureInfo.InvariantCulture));
	 			d.Add("PrevCellY", deserializedObject.PrevCellY.ToString(CultureInfo.InvariantCulture));
	 			d.Add("CellX", deserializedObject.CellX.ToString(CultureInfo.InvariantCulture));
	 			d.Add("CellY", deserializedObject.CellY.ToString(CultureInfo.InvariantCulture));
	    	}


			return d;
		}
	}
}
