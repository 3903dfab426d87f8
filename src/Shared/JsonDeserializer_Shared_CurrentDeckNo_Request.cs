#pragma warning disable 0219
#pragma warning disable 3021

namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	#if !DISABLE_HTML_ENTITY_DECODE
	#endif

	using MiniJSON;

	using Shared;
	using Shared.BaseSocketItem;
	using Shared.CurrentDeckNo;
	using Shared.DataClass;

	public static class JsonDeserializer_Shared_CurrentDeckNo_Request
	{

		public static string GetServiceName()
		{
			return Shared.CurrentDeckNo.Request.ServiceName;
		}

		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
dic.Add("RequestTimeMs", "R");
dic.Add("VersionTimeMs", "V");
dic.Add("LoginId", "L");
dic.Add("SessionId", "S");
			}
			else
			{
dic.Add("R", "RequestTimeMs");
dic.Add("V", "VersionTimeMs");
dic.Add("L", "LoginId");
dic.Add("S", "SessionId");
			}
			return dic;
		}


		public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
		{

            var d = Json.Deserialize(jsonString) as IDictionary;

		    if (d == null || d.Count == 0)
		    {
		        deserializedObject = new Request();

				return false;
		    }
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
		{

            deserializedObject = new Request();

			if (isShorten)
			{
deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "CurrentDeckNo");
deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
			}
			else
			{
deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "CurrentDeckNo");
deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
	

		public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
		{

			var dic = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return dic;
			}

			if (isShorten)
			{
dic.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
dic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
if (deserializedObject.LoginId != null)
{
dic.Add("L", deserializedObject.LoginId);
}
if (deserializedObject.SessionId != null)
{
dic.Add("S", deserializedObject.SessionId);
}
dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
dic.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
if (deserializedObject.LoginId != null)
{
dic.Add("LoginId", deserializedObject.LoginId);
}
if (deserializedObject.SessionId != null)
{
dic.Add("SessionId", deserializedObject.SessionId);
}
dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return dic;

		}

	}
}
