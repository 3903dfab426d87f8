/*
 * Converts a crafting-create request between a Shared.CraftCreate.Request object and MiniJSON
 * data, in both directions. Parsing runs from a JSON string to an IDictionary and then into a
 * fresh request object. Encoding runs from the object to a Dictionary<string, object> and then to
 * a JSON string. Every method takes a shorten flag that picks one of two key sets. In the short
 * set only four base fields use one-letter keys, and RecipeIndex, ProcessTimeMs and
 * IsUserRegistered keep their full names. Both sides must use the same flag, or the keys will not
 * line up.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
public static class JsonDeserializer_Shared_CraftCreate_Request
{
	public static string GetServiceName()
	{
		return Shared.CraftCreate.Request.ServiceName;
	}

	/// <summary>
	/// Builds the rename table for the four base fields that have short keys. When the flag is true
	/// the table maps full name to letter, such as "LoginId" to "L". When it is false the table is
	/// turned around, so "L" maps to "LoginId". The three fields that keep their full names are
	/// left out, which matches the parse and encode branches below.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		var dic = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
			dic.Add("RequestTimeMs", "R");
			dic.Add("VersionTimeMs", "V");
			dic.Add("LoginId", "L");
			dic.Add("SessionId", "S");
		} else
		{
			dic.Add("R", "RequestTimeMs");
			dic.Add("V", "VersionTimeMs");
			dic.Add("L", "LoginId");
			dic.Add("S", "SessionId");
		}
		return dic;
	}

	/// <summary>
	/// Returns false with an empty request when the text does not yield a dictionary, because the
	/// `as` cast gives null, or when it yields an empty dictionary. Otherwise it hands off to the
	/// dictionary overload.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.CraftCreate.Request deserializedObject, bool isShorten = true)
	{
		var obj = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		if (obj == null || obj.Count == 0) {
			deserializedObject = new Shared.CraftCreate.Request();
			return false;
		}
		return ParseJsonObject(obj, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Always returns true and always sets a new object. Each field is read through
	/// BaseJsonDeserializer by its key, so what a missing or malformed key yields is decided there.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.CraftCreate.Request deserializedObject, bool isShorten = true)
	{
		// NOTE: 今回はクラスオブジェクトを返す。
		deserializedObject = new Shared.CraftCreate.Request();
		// Only the key names differ between the branches. For example, RequestTimeMs is read from
		// "R" here and from "RequestTimeMs" below, while RecipeIndex is read from "RecipeIndex" in
		// both.
		if (isShorten) {
			deserializedObject.RecipeIndex = BaseJsonDeserializer.ParseValue<int>(d, "RecipeIndex");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			deserializedObject.RecipeIndex = BaseJsonDeserializer.ParseValue<int>(d, "RecipeIndex");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}

	public static string EncodeJsonString(Shared.CraftCreate.Request deserializedObject, bool isShorten = true)
	{
		var d = EncodeJsonObject(deserializedObject, isShorten);
		var jsonStr = MiniJSON.Json.Serialize(d);
		return jsonStr;
	}

	/// <summary>
	/// A null request gives an empty dictionary rather than an exception. Numeric fields are
	/// written as invariant-culture strings, so a RecipeIndex of 1234 is written as "1234" in every
	/// locale.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.CraftCreate.Request deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		if (deserializedObject == null)
		{
			return d;
		}
		if (isShorten) {
			d.Add("RecipeIndex", deserializedObject.RecipeIndex.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			// Null strings are left out entirely rather than written as null, so the encoded
			// dictionary can have fewer keys than the object has fields.
			if (deserializedObject.LoginId != null)
			{
				d.Add("L", deserializedObject.LoginId);
			}
			if (deserializedObject.SessionId != null)
			{
				d.Add("S", deserializedObject.SessionId);
			}
			// bool.ToString ignores the format provider and writes "True" or "False".
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else{
			d.Add("RecipeIndex", deserializedObject.RecipeIndex.ToString(CultureInfo.InvariantCulture));
			d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.LoginId != null)
			{
				d.Add("LoginId", deserializedObject.LoginId);
			}
			if (deserializedObject.SessionId != null)
			{
				d.Add("SessionId", deserializedObject.SessionId);
			}
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}
}
