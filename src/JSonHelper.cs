using System.Collections;
using System.Collections.Generic;

/// <summary>
/// JSON texts of simple values: a list as a JSON array, an array of ints back as a list, an object
/// as a dictionary.
/// </summary>
public static class JSonHelper
{
	public static string GetArrayString(IList list)
	{
		return MiniJSON.Json.Serialize(list);
	}

	/// <summary>
	/// An empty text gives an empty list.
	/// </summary>
	public static List<int> GetIntList(string json)
	{
		var result = new List<int>();
		var list = MiniJSON.Json.Deserialize(json) as IList;
		if (list != null)
		{
			foreach (object value in list)
			{
				result.Add(System.Convert.ToInt32(value));
			}
		}
		return result;
	}

	/// <summary>
	/// Null when the text is not a JSON object.
	/// </summary>
	public static Dictionary<string, object> GetDictionary(string json)
	{
		return MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
	}
}
