/*
 * Converts emblem records between MiniJSON text or dictionaries and Shared.DataClass.EmblemData
 * objects. Text input goes through Json.Deserialize, and then the dictionary overload copies ten
 * keys into a fresh instance using the BaseJsonDeserializer helpers. Encoding runs the other way:
 * it builds a Dictionary<string, object>, and Json.Serialize turns that into text. Numbers and
 * booleans are written as invariant-culture strings, enums as their names, and null strings are
 * left out. The isShorten flag is passed through every method, but both branches use the same
 * keys, so it does not change the result here.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_EmblemData
	{
		public static string GetServiceName() { return string.Empty; }
		/// <summary>
		/// Neither flag value adds anything, so callers get an empty dictionary either way. Each
		/// call returns a new instance, so a caller can fill it without affecting others.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
            Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false when the text does not decode to a JSON object, or decodes to an empty
		/// one. In that case the out value is a default-constructed EmblemData, not null. For
		/// example, "{}" gives Count 0, and "[1]" yields a list, which the as-cast turns into null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.EmblemData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.EmblemData();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Allocates the result first and returns true, so an empty or partial dictionary still
		/// produces an object. Unlike the string overload, this one does not reject an empty
		/// dictionary. How absent or malformed keys are handled is left to BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.EmblemData deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.EmblemData();
			if (isShorten)
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
				deserializedObject.BaseGroup = BaseJsonDeserializer.ParseValue<Boolean>(d, "BaseGroup");
				// GroupType and CostType go through ParseEnum, while the other fields use
				// ParseValue with their declared primitive type.
				deserializedObject.GroupType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemGroupType>(d, "GroupType");
				deserializedObject.SeasonIndex = BaseJsonDeserializer.ParseValue<Int32>(d, "SeasonIndex");
				deserializedObject.CostType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemCostType>(d, "CostType");
				deserializedObject.CostTypeNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "CostTypeNumber");
				deserializedObject.CostValue = BaseJsonDeserializer.ParseValue<Int32>(d, "CostValue");
				deserializedObject.Icon = BaseJsonDeserializer.ParseValue<string>(d, "Icon");
				deserializedObject.IconMini = BaseJsonDeserializer.ParseValue<string>(d, "IconMini");
			}
			else
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
				deserializedObject.BaseGroup = BaseJsonDeserializer.ParseValue<Boolean>(d, "BaseGroup");
				deserializedObject.GroupType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemGroupType>(d, "GroupType");
				deserializedObject.SeasonIndex = BaseJsonDeserializer.ParseValue<Int32>(d, "SeasonIndex");
				deserializedObject.CostType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemCostType>(d, "CostType");
				deserializedObject.CostTypeNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "CostTypeNumber");
				deserializedObject.CostValue = BaseJsonDeserializer.ParseValue<Int32>(d, "CostValue");
				deserializedObject.Icon = BaseJsonDeserializer.ParseValue<string>(d, "Icon");
				deserializedObject.IconMini = BaseJsonDeserializer.ParseValue<string>(d, "IconMini");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.EmblemData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null input yields an empty dictionary, which Json.Serialize renders as "{}". Keys are
		/// added with Dictionary.Add, so each key may appear only once per branch, or Add throws.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.EmblemData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				// Numbers are formatted with the invariant culture, so the digits are the same on
				// every locale. For example, Index 12 becomes the string "12", which is emitted as
				// a quoted JSON string rather than a JSON number.
				d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Name != null)
				{
					d.Add("Name", (string)deserializedObject.Name);
				}
				// Boolean.ToString gives "True" or "False", with a capital letter.
				d.Add("BaseGroup", deserializedObject.BaseGroup.ToString(CultureInfo.InvariantCulture));
				// Enum ToString writes the member name, or the underlying number as text if the
				// value matches no defined member.
				d.Add("GroupType", (string)deserializedObject.GroupType.ToString());
				d.Add("SeasonIndex", deserializedObject.SeasonIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("CostType", (string)deserializedObject.CostType.ToString());
				d.Add("CostTypeNumber", deserializedObject.CostTypeNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("CostValue", deserializedObject.CostValue.ToString(CultureInfo.InvariantCulture));
				// Icon and IconMini are skipped when null rather than written as JSON null, just
				// as Name is above.
				if (deserializedObject.Icon != null)
				{
					d.Add("Icon", (string)deserializedObject.Icon);
				}
				if (deserializedObject.IconMini != null)
				{
					d.Add("IconMini", (string)deserializedObject.IconMini);
				}
			}
			else
			{
				d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Name != null)
				{
					d.Add("Name", (string)deserializedObject.Name);
				}
				d.Add("BaseGroup", deserializedObject.BaseGroup.ToString(CultureInfo.InvariantCulture));
				d.Add("GroupType", (string)deserializedObject.GroupType.ToString());
				d.Add("SeasonIndex", deserializedObject.SeasonIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("CostType", (string)deserializedObject.CostType.ToString());
				d.Add("CostTypeNumber", deserializedObject.CostTypeNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("CostValue", deserializedObject.CostValue.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Icon != null)
				{
					d.Add("Icon", (string)deserializedObject.Icon);
				}
				if (deserializedObject.IconMini != null)
				{
					d.Add("IconMini", (string)deserializedObject.IconMini);
				}
			}
			return d;
		}
	}
}
