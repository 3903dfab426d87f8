// Generate from /Shared/DumpSeasonEventRank.cs
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BaseJsonDeserializer = Shared.BaseJsonDeserializer;
// Shared.DumpSeasonEventRank.Response
namespace Shared
{
    /// <summary>
    /// Converts Shared.DumpSeasonEventRank.Response to and from MiniJSON dictionaries or text in
    /// one of two key layouts chosen by isShorten. The shortened layout renames only the ten base
    /// response fields to one-letter keys; SeasonEventId, SeasonEventTitle, EndDate, RemainSecond,
    /// IsRewarded, RankDatas and IsUserRegistered keep their full names in both layouts.
    /// </summary>
    public static class JsonDeserializer_Shared_DumpSeasonEventRank_Response
    {
        /// <summary>
        /// Returns an empty string instead of a service name; the request-side converter in this
        /// document returns its type's ServiceName constant.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        

        /// <summary>
        /// Builds a new rename map on every call. True maps full name to letter (ServicePath to
        /// "P"); false maps letter back to full name ("P" to ServicePath). The letters must match
        /// the ones ParseJsonObject and EncodeJsonObject use below, or renamed payloads stop
        /// round-tripping.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                _dic.Add("ServicePath", "P");
                _dic.Add("RequestLatency", "L");
                _dic.Add("ProcessDelayMs", "D");
                _dic.Add("ProcessTimeMs", "T");
                _dic.Add("ResponseTimeMs", "R");
                _dic.Add("NeedUpdateAsset", "U");
                _dic.Add("BaseErrorCode", "B");
                _dic.Add("MessageKey", "K");
                _dic.Add("MessageArg", "A");
                _dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // The reverse branch has to list the same ten pairs flipped; Dictionary.Add throws
                // on a repeated key, so two fields can never share one letter here.
                _dic.Add("P", "ServicePath");
                _dic.Add("L", "RequestLatency");
                _dic.Add("D", "ProcessDelayMs");
                _dic.Add("T", "ProcessTimeMs");
                _dic.Add("R", "ResponseTimeMs");
                _dic.Add("U", "NeedUpdateAsset");
                _dic.Add("B", "BaseErrorCode");
                _dic.Add("K", "MessageKey");
                _dic.Add("A", "MessageArg");
                _dic.Add("M", "UpdatedMissionInfos");
            }
            return _dic;
        }

        #region ParseJson

        /// <summary>
        /// Parse Response Json
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
        public static bool ParseJsonObject(string jsonString, out Shared.DumpSeasonEventRank.Response deserializedObject, bool isShorten = true)
        {
			// MiniJSON returns a JSON object as a dictionary; a top-level array or bare value
			// fails the as-cast and becomes null, which the next check treats like empty input.
			IDictionary _d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Null and "{}" both return false with a default Response, so the out value is always
			// assigned. EncodeJsonObject(null) yields exactly "{}", so that output parses as a
			// failure.
			if (_d == null || _d.Count == 0)
			{
                deserializedObject = new Shared.DumpSeasonEventRank.Response();
                return false;
			}
            return ParseJsonObject(_d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Paser Response IDictionary
        /// </summary>
        /// <param name="d"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
		public static bool ParseJsonObject(IDictionary d, out Shared.DumpSeasonEventRank.Response deserializedObject, bool isShorten = true)
		{
			// Starts from a new Response each time, so no field value carries over from an earlier
			// parse.
			deserializedObject = new Shared.DumpSeasonEventRank.Response();
			// Only the ten base fields differ between the branches; the event fields and
			// IsUserRegistered are read the same way in both, so a change to them has to be made
			// twice.
			if (isShorten)
			{
				deserializedObject.SeasonEventId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonEventId");
				deserializedObject.SeasonEventTitle = BaseJsonDeserializer.ParseValue<string>(d, "SeasonEventTitle");
				deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<string>(d, "EndDate");
				deserializedObject.RemainSecond = BaseJsonDeserializer.ParseValue<int>(d, "RemainSecond");
				deserializedObject.IsRewarded = BaseJsonDeserializer.ParseValue<bool>(d, "IsRewarded");
				// isShorten is passed down so every DumpedRankingData element is read with the
				// same key layout as the outer object.
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<Shared.DumpSeasonEventRank.DumpedRankingData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData.ParseJsonObject);
				// Example: for shortened input {"P":"x","L":"12"}, ServicePath comes from "P" and
				// RequestLatency from "L"; a "ServicePath" key would not be read in this branch.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// BaseErrorCode goes through ParseEnum, which matches the encoder writing this
				// enum by name.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each mission entry under "M" is parsed by the UserMissionInfo converter with the
				// outer isShorten.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.SeasonEventId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonEventId");
				deserializedObject.SeasonEventTitle = BaseJsonDeserializer.ParseValue<string>(d, "SeasonEventTitle");
				deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<string>(d, "EndDate");
				deserializedObject.RemainSecond = BaseJsonDeserializer.ParseValue<int>(d, "RemainSecond");
				deserializedObject.IsRewarded = BaseJsonDeserializer.ParseValue<bool>(d, "IsRewarded");
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<Shared.DumpSeasonEventRank.DumpedRankingData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData.ParseJsonObject);
				// Full-name branch: every key equals its property name.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			// True only means a dictionary was supplied; it does not report whether any particular
			// key was present.
			return true;
		}

        #endregion ParseJson


        #region EncodeJson

        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject. Use the same isShorten the reader will
        /// use, or the base fields land under keys it does not read.
        /// </summary>
        public static string EncodeJsonString(Shared.DumpSeasonEventRank.Response deserializedObject, bool isShorten = true)
        {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DumpSeasonEventRank.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> _d = new Dictionary<string, object>();
			// A null response gives an empty dictionary, which serializes as "{}", not as JSON
			// null.
			if (deserializedObject == null) return _d;
			if (isShorten)
			{
				// Numbers are stored as invariant-culture strings rather than JSON numbers:
				// SeasonEventId 42 becomes "42" whatever the thread culture is.
				_d.Add("SeasonEventId", deserializedObject.SeasonEventId.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out, while value-type fields are always written. An
				// encoded object can therefore lack title or end-date keys but never the numeric
				// ones.
				if (deserializedObject.SeasonEventTitle != null)
				{
					_d.Add("SeasonEventTitle", deserializedObject.SeasonEventTitle);
				}
				if (deserializedObject.EndDate != null)
				{
					_d.Add("EndDate", deserializedObject.EndDate);
				}
				_d.Add("RemainSecond", deserializedObject.RemainSecond.ToString(CultureInfo.InvariantCulture));
				// bool.ToString yields "True" or "False", so the reader receives a capitalized
				// string, not a JSON boolean.
				_d.Add("IsRewarded", deserializedObject.IsRewarded.ToString(CultureInfo.InvariantCulture));
				// The RankDatas key is always added whatever EncodeArray returns; isShorten is
				// passed through so the elements use the outer layout.
				_d.Add("RankDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
				{
					_d.Add("P", deserializedObject.ServicePath);
				}
				_d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				_d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// The enum is written by name with ToString(); a value that has no named member
				// comes out as its number in text form.
				_d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					_d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					_d.Add("A", deserializedObject.MessageArg);
				}
				// Mission infos always go under "M" in this branch, each element encoded by the
				// UserMissionInfo converter.
				_d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch mirrors the one above key for key. Keep the null checks and
				// field set identical in both branches when adding a field.
				_d.Add("SeasonEventId", deserializedObject.SeasonEventId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SeasonEventTitle != null)
				{
					_d.Add("SeasonEventTitle", deserializedObject.SeasonEventTitle);
				}
				if (deserializedObject.EndDate != null)
				{
					_d.Add("EndDate", deserializedObject.EndDate);
				}
				_d.Add("RemainSecond", deserializedObject.RemainSecond.ToString(CultureInfo.InvariantCulture));
				_d.Add("IsRewarded", deserializedObject.IsRewarded.ToString(CultureInfo.InvariantCulture));
				_d.Add("RankDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
				{
					_d.Add("ServicePath", deserializedObject.ServicePath);
				}
				_d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				_d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					_d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					_d.Add("MessageArg", deserializedObject.MessageArg);
				}
				// Under full names the mission list uses "UpdatedMissionInfos", the key the
				// full-name parse branch reads.
				_d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered has the same key in both layouts and is not in
				// GetConvertDictionary.
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return _d;
		}

        #endregion EncodeJson
    }
}
