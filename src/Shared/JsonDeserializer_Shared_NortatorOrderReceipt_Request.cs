/*
 * Converts order-receipt request objects to and from MiniJSON dictionaries and JSON text, under
 * one of two key schemes chosen by a flag. In the shortened scheme RequestTimeMs, VersionTimeMs,
 * LoginId and SessionId travel as R, V, L and S; in the other scheme every key is the full
 * property name. The string parser deserializes the text and hands the dictionary to the
 * dictionary parser, and the string encoder serializes what the dictionary encoder builds. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_NortatorOrderReceipt_Request
	{
        public static string GetServiceName()
        {
            return Shared.NortatorOrderReceipt.Request.ServiceName;
        }

        /// <summary>
        /// Builds a new map on each call. With true it maps full name to short key; with false it
        /// maps the reverse, for example "R" to "RequestTimeMs". Only the four renamed properties
        /// appear, because OrderId, ShopCashId, ShopItemId, ProcessTimeMs and IsUserRegistered keep
        /// their names in both schemes. The parse and encode methods spell out their key literals
        /// separately, so a pair changed here must also be changed there.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>() ;
            if (isPropertyToShorten == true)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary>
        /// Returns false with a new, default-valued request when the text does not yield a
        /// non-empty dictionary; for example, a JSON array or scalar becomes null through the
        /// as-cast. The out value is therefore never null. A null request encodes to an empty
        /// dictionary, so its text "{}" parses back here as false.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.NortatorOrderReceipt.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.NortatorOrderReceipt.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
            
        }

		/// <summary>
		/// Fills a new request one field at a time from d, reading short or full keys according to
		/// isShorten. This method returns true for any dictionary, so it does not itself report
		/// keys that are absent.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.NortatorOrderReceipt.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.NortatorOrderReceipt.Request();

            if (isShorten == true)
            {
                deserializedObject.OrderId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "OrderId");
                deserializedObject.ShopCashId = Shared.BaseJsonDeserializer.ParseValue<Int32>(d, "ShopCashId");
                deserializedObject.ShopItemId = Shared.BaseJsonDeserializer.ParseValue<Int32>(d, "ShopItemId");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
            else
            {
                deserializedObject.OrderId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "OrderId");
                deserializedObject.ShopCashId = Shared.BaseJsonDeserializer.ParseValue<Int32>(d, "ShopCashId");
                deserializedObject.ShopItemId = Shared.BaseJsonDeserializer.ParseValue<Int32>(d, "ShopItemId");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Passes isShorten straight through, so text written in one scheme must be parsed with the
        /// same flag value.
        /// </summary>
        public static string EncodeJsonString(Shared.NortatorOrderReceipt.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(Shared.JsonDeserializer_Shared_NortatorOrderReceipt_Request.EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null request yields an empty dictionary rather than an exception.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.NortatorOrderReceipt.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dicObject = new Dictionary<string, object>() ;
            
            
            if (deserializedObject == null)
            {
                return dicObject;
            }

            if (isShorten == true)
            {
                // Null strings are left out entirely, but every number and the bool are always
                // written.
                if (deserializedObject.OrderId != null)
                {
                    dicObject.Add("OrderId", deserializedObject.OrderId);
                }
                // Numbers are written as invariant-culture strings, so the host locale cannot
                // change their digits or separators.
                dicObject.Add("ShopCashId", deserializedObject.ShopCashId.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ShopItemId", deserializedObject.ShopItemId.ToString(CultureInfo.InvariantCulture));
                // For example, RequestTimeMs 1500 is written as "R": "1500" in this branch and as
                // "RequestTimeMs": "1500" in the other.
                dicObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dicObject.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dicObject.Add("S", deserializedObject.SessionId);
                }
                // bool.ToString gives the string "True" or "False", not a JSON boolean literal.
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }
            else
            {
                if (deserializedObject.OrderId != null)
                {
                    dicObject.Add("OrderId", deserializedObject.OrderId);
                }
                dicObject.Add("ShopCashId", deserializedObject.ShopCashId.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ShopItemId", deserializedObject.ShopItemId.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dicObject.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dicObject.Add("SessionId", deserializedObject.SessionId);
                }
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            
            return dicObject;
        }

	}

}
