/*
 * Converts the BattleEliteExit Request between JSON text, MiniJSON dictionaries and the typed
 * object, with either one-letter keys or full property names chosen by the isShorten flag. The
 * string parser deserializes with MiniJSON and passes the dictionary to the dictionary parser. The
 * encoder builds a dictionary that EncodeJsonString serializes. ProcessTimeMs and IsUserRegistered
 * keep their full names in both modes, and GetConvertDictionary leaves them out, so its map covers
 * only RequestTimeMs, VersionTimeMs, LoginId and SessionId.
 */
using MiniJSON;
using Shared.BattleEliteExit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
  public static class JsonDeserializer_Shared_BattleEliteExit_Request
  {
    /// <summary>
    /// Returns the name held on Request itself; the response helpers in this document return an
    /// empty string here instead.
    /// </summary>
    public static string GetServiceName()
    {
      return Request.ServiceName;
    }

    /// <summary>
    /// Returns full-to-short names when the flag is true and short-to-full when false, so the two
    /// calls are inverses. Example: "LoginId" maps to "L", and "L" maps back to "LoginId". A new
    /// dictionary is built on each call, so callers may change it.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(
      bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      if (isPropertyToShorten)
      {
        dictionary.Add("RequestTimeMs", "R");
        dictionary.Add("VersionTimeMs", "V");
        dictionary.Add("LoginId", "L");
        dictionary.Add("SessionId", "S");
      }
      else
      {
        dictionary.Add("R", "RequestTimeMs");
        dictionary.Add("V", "VersionTimeMs");
        dictionary.Add("L", "LoginId");
        dictionary.Add("S", "SessionId");
      }
      return dictionary;
    }

    public static bool ParseJsonObject(
      string jsonString,
      out Request deserializedObject,
      bool isShorten = true)
    {
      // A parse that yields no object, or an empty one, returns false with a default Request
      // rather than null, so the out value can always be read.
      IDictionary d = Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Request();
        return false;
      }
      return JsonDeserializer_Shared_BattleEliteExit_Request.ParseJsonObject(d, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(
      IDictionary d,
      out Request deserializedObject,
      bool isShorten = true)
    {
      // Fields start from a fresh Request. This overload returns true on every path, so only the
      // string overload can report failure.
      deserializedObject = new Request();
      if (isShorten)
      {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        // Unlike its neighbours, this key is never shortened, so shortened JSON must still carry
        // "ProcessTimeMs" in full.
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      return true;
    }

    public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
    {
      return Json.Serialize((object) JsonDeserializer_Shared_BattleEliteExit_Request.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(
      Request deserializedObject,
      bool isShorten = true)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>();
      // A null request encodes as an empty dictionary, which EncodeJsonString then serializes as
      // an empty JSON object.
      if (deserializedObject == null)
        return dictionary;
      if (isShorten)
      {
        // Numbers are written as invariant-culture strings so output does not depend on the
        // machine's locale. Example: RequestTimeMs 1500 becomes "R": "1500" here, or
        // "RequestTimeMs": "1500" in the other branch.
        dictionary.Add("R", (object) deserializedObject.RequestTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", (object) deserializedObject.ProcessTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("V", (object) deserializedObject.VersionTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        // Null strings are left out instead of written as JSON null.
        if (deserializedObject.LoginId != null)
          dictionary.Add("L", (object) deserializedObject.LoginId);
        if (deserializedObject.SessionId != null)
          dictionary.Add("S", (object) deserializedObject.SessionId);
        // bool.ToString yields "True" or "False", so this flag goes out as text rather than a JSON
        // boolean.
        dictionary.Add("IsUserRegistered", (object) deserializedObject.IsUserRegistered.ToString((IFormatProvider) CultureInfo.InvariantCulture));
      }
      else
      {
        dictionary.Add("RequestTimeMs", (object) deserializedObject.RequestTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", (object) deserializedObject.ProcessTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("VersionTimeMs", (object) deserializedObject.VersionTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null)
          dictionary.Add("LoginId", (object) deserializedObject.LoginId);
        if (deserializedObject.SessionId != null)
          dictionary.Add("SessionId", (object) deserializedObject.SessionId);
        dictionary.Add("IsUserRegistered", (object) deserializedObject.IsUserRegistered.ToString((IFormatProvider) CultureInfo.InvariantCulture));
      }
      return dictionary;
    }
  }
}
