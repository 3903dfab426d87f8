/*
 * Converts Shared.DataClass.DeviceToken to and from JSON through MiniJSON, but no field is read or
 * written here. Parsing a non-empty JSON object yields a default-constructed DeviceToken and true.
 * Encoding yields an empty dictionary, which serializes to an empty JSON object. The string
 * overload of ParseJsonObject deserializes first and then hands the dictionary to the IDictionary
 * overload.
 */
using System.Collections.Generic;
using Shared.DataClass;


namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_DeviceToken {
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary<string, string> tDict = new Dictionary<string, string> ();

			if (isPropertyToShorten) {
			} else {
			}

			return tDict;
		}

		/// <summary>
		/// Returns false, with a new DeviceToken in the out parameter, when the text does not
		/// deserialize to a non-empty JSON object.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.DeviceToken deserializedObject, bool isShorten = true)
		{
		    System.Collections.IDictionary tDic = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (tDic == null || tDic.Count == 0) {
				deserializedObject = new Shared.DataClass.DeviceToken ();
				return false;
			}

			return ParseJsonObject (tDic, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.DataClass.DeviceToken deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.DeviceToken ();

			if (isShorten) {

 


			} else {

 



			}

			return true;
		}

		/// <summary>
		/// Serializes whatever EncodeJsonObject builds; for this type that dictionary is always
		/// empty, so the result is an empty JSON object.
		/// </summary>
		public static string EncodeJsonString (Shared.DataClass.DeviceToken deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject (Shared.DataClass.DeviceToken deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tDic = new Dictionary<string, object> ();
			if (deserializedObject == null)
				return tDic;

			if (isShorten) {


 

				return tDic;
			}

 

			return tDic;
		}
	}
}
