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

	public static class JsonDeserializer_Shared_CurrentDeckNo_Response
	{

		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
dic.Add("ServicePath", "P");
dic.Add("RequestLatency", "L");
dic.Add("ProcessDelayMs", "D");
dic.Add("ProcessTimeMs", "T");
dic.Add("ResponseTimeMs", "R");
dic.Add("NeedUpdateAsset", "U");
dic.Add("BaseErrorCode", "B");
dic.Add("MessageKey", "K");
dic.Add("MessageArg", "A");
dic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
dic.Add("P", "ServicePath");
dic.Add("L", "RequestLatency");
dic.Add("D", "ProcessDelayMs");
dic.Add("T", "ProcessTimeMs");
dic.Add("R", "ResponseTimeMs");
dic.Add("U", "NeedUpdateAsset");
dic.Add("B", "BaseErrorCode");
dic.Add("K", "MessageKey");
dic.Add("A", "MessageArg");
dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}


		public static bool ParseJsonObject(string jsonString, out Response deserializedObject, bool isShorten = true)
		{

            var d = Json.Deserialize(jsonString) as IDictionary;

		    if (d == null || d.Count == 0)
		    {
		        deserializedObject = new Response();

				return false;
		    }
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Response deserializedObject, bool isShorten = true)
		{

            deserializedObject = new Response();

			if (isShorten)
			{
deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CurrentDeckNo.ErrorCode>(d, "ErrorCode");
deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "CurrentDeckNo");
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
			}
			else
			{
deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CurrentDeckNo.ErrorCode>(d, "ErrorCode");
deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "CurrentDeckNo");
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
	

		public static string EncodeJsonString(Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(Response deserializedObject, bool isShorten = true)
		{

			var dic = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return dic;
			}

			if (isShorten)
			{
dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
dic.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
if (deserializedObject.ServicePath != null)
{
dic.Add("P", deserializedObject.ServicePath);
}
dic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
dic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
dic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
dic.Add("B", deserializedObject.BaseErrorCode.ToString());
if (deserializedObject.MessageKey != null)
{
dic.Add("K", deserializedObject.MessageKey);
}
if (deserializedObject.MessageArg != null)
{
dic.Add("A", deserializedObject.MessageArg);
}
dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
dic.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
if (deserializedObject.ServicePath != null)
{
dic.Add("ServicePath", deserializedObject.ServicePath);
}
dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
if (deserializedObject.MessageKey != null)
{
dic.Add("MessageKey", deserializedObject.MessageKey);
}
if (deserializedObject.MessageArg != null)
{
dic.Add("MessageArg", deserializedObject.MessageArg);
}
dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return dic;

		}

	}
}
