/*
 * Converts between MessageData objects and the loose dictionaries that MiniJSON reads and writes.
 * A JSON string goes through Json.Deserialize to the dictionary overload of ParseJsonObject. That
 * overload copies each key into a fresh MessageData through BaseJsonDeserializer and hands the
 * nested CardInfo object to the ShowCardInfo converter. Encoding runs the other way:
 * EncodeJsonObject builds the dictionary and EncodeJsonString serializes it. The isShorten flag is
 * passed through every call and on to the nested converter, but both of its branches here use the
 * same full key names.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared.DataClass;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_MessageData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Both branches are empty, so this returns a new empty dictionary for either flag value
		/// and supplies no key renames.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dicConvert = new Dictionary<string, string>();

			if(isPropertyToShorten){}
			else{}

			return dicConvert;
		}

		/// <summary>
		/// Returns false when the text is not a non-empty JSON object, and otherwise whatever the
		/// dictionary overload returns; deserializedObject is a new instance in every case, never
		/// null.
		/// </summary>
		static public bool ParseJsonObject(string jsonString, out MessageData deserializedObject, bool isShorten = true)
		{
			// The as-cast leaves d null when the top-level JSON value is an array or a scalar
			// rather than an object.
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;

			// An empty object such as "{}" also fails here, so a null message that
			// EncodeJsonString turned into "{}" parses back with a false result.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new MessageData();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true unconditionally; how an absent or mistyped key is handled is left to the
		/// BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out MessageData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new MessageData();

			if(isShorten)
			{
				deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
				deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<long>(d, "TimeMs");
				deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
				deserializedObject.SenderNickName = BaseJsonDeserializer.ParseValue<string>(d, "SenderNickName");
				// CardInfo is a nested object, so ParseClass receives the ShowCardInfo
				// ParseJsonObject method group to build it, along with the same isShorten value.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ReceiverId = BaseJsonDeserializer.ParseValue<string>(d, "ReceiverId");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
				deserializedObject.Read = BaseJsonDeserializer.ParseValue<int>(d, "Read");
			}
			else
			{
				deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
				deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<long>(d, "TimeMs");
				deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
				deserializedObject.SenderNickName = BaseJsonDeserializer.ParseValue<string>(d, "SenderNickName");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ReceiverId = BaseJsonDeserializer.ParseValue<string>(d, "ReceiverId");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
				deserializedObject.Read = BaseJsonDeserializer.ParseValue<int>(d, "Read");
			}
			return true;
		}

		public static string EncodeJsonString(MessageData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Returns an empty dictionary for a null message. Numeric fields are written as
		/// invariant-culture strings, so a MessageId of 42 becomes "42" rather than a JSON number.
		/// Null strings and a null CardInfo are left out entirely rather than written as JSON null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(MessageData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null){ return d;}
			if (isShorten){
				d.Add("MessageId", deserializedObject.MessageId.ToString(CultureInfo.InvariantCulture));
				d.Add("TimeMs", deserializedObject.TimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SenderId != null){
					d.Add("SenderId", deserializedObject.SenderId);
				}
				if (deserializedObject.SenderNickName != null){
					d.Add("SenderNickName", deserializedObject.SenderNickName);
				}
				if (deserializedObject.CardInfo != null){
					// The ShowCardInfo converter returns a nested dictionary, which Json.Serialize
					// writes as a nested JSON object.
					d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.ReceiverId != null){
					d.Add("ReceiverId", deserializedObject.ReceiverId);
				}
				if (deserializedObject.Message != null){
					d.Add("Message", deserializedObject.Message);
				}
				// Read is written even when it is 0, so every non-null message yields at least the
				// MessageId, TimeMs and Read keys.
				d.Add("Read", deserializedObject.Read.ToString(CultureInfo.InvariantCulture));
			}
			else{
				d.Add("MessageId", deserializedObject.MessageId.ToString(CultureInfo.InvariantCulture));
				d.Add("TimeMs", deserializedObject.TimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SenderId != null){
					d.Add("SenderId", deserializedObject.SenderId);
				}
				if (deserializedObject.SenderNickName != null){
					d.Add("SenderNickName", deserializedObject.SenderNickName);
				}
				if (deserializedObject.CardInfo != null){
					d.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.ReceiverId != null){
					d.Add("ReceiverId", deserializedObject.ReceiverId);
				}
				if (deserializedObject.Message != null){
					d.Add("Message", deserializedObject.Message);
				}
				d.Add("Read", deserializedObject.Read.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
