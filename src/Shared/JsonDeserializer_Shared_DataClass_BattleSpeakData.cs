/*
 * Converts a BattleSpeakData to and from JSON through MiniJSON in the same way as the other
 * per-type converters. Text is parsed into a dictionary, and the dictionary overload fills Number,
 * SpeakType, Position, Duration and Desc through BaseJsonDeserializer. Encoding builds a
 * dictionary of invariant-culture strings that MiniJSON turns into text. There are no nested
 * types, and no state is kept between calls.
 */
namespace Shared
{
	using Shared.DataClass;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	
public static class JsonDeserializer_Shared_DataClass_BattleSpeakData
{
  /// <summary>
  /// Always returns an empty string.
  /// </summary>
  public static string GetServiceName()
  {
    string serviceName = string.Empty;
    return serviceName;
  }
  /// <summary>
  /// Returns a new, empty dictionary in both modes, so no key renaming applies.
  /// </summary>
  static public Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true){
	    var convDict = new Dictionary<string, string>();
	    if (isPropertyToShorten)
	    {
			
	    }
	    else
	    {
			
	    }
	    return convDict;
  }
  public static bool ParseJsonObject(string jsonString, out Shared.DataClass.BattleSpeakData deserializedObject, bool isShorten = true)
  {
    // A non-object result, such as a JSON array, becomes null through the 'as' cast and is
    // rejected below.
    var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
    
    
    // Null or an empty object gives a default BattleSpeakData and false.
    if (d == null || d.Count == 0)
    {
        deserializedObject = new Shared.DataClass.BattleSpeakData();
        return false;
    }
    return ParseJsonObject(d, out deserializedObject, isShorten);
  }
  public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.BattleSpeakData deserializedObject, bool isShorten = true)
  {
    deserializedObject = new Shared.DataClass.BattleSpeakData();
    // Both branches read the same five keys; isShorten has no effect because there are no nested
    // members to pass it to.
    if (isShorten)
    {
	    
	    // System.Int32 Number -> Number
	    
		deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
	    
	    // Shared.DataClass.BattleSpeakTypeEnum SpeakType -> SpeakType
	    
		deserializedObject.SpeakType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleSpeakTypeEnum>(d, "SpeakType");
	    
	    // System.Int32 Position -> Position
	    
		deserializedObject.Position = BaseJsonDeserializer.ParseValue<int>(d, "Position");
	    
	    // System.Int32 Duration -> Duration
	    
		deserializedObject.Duration = BaseJsonDeserializer.ParseValue<int>(d, "Duration");
	    
	    // System.String Desc -> Desc
	    
		deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
	    
    }
    else
    {
	    
	    // System.Int32 Number -> Number
	    
		deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
	    
	    // Shared.DataClass.BattleSpeakTypeEnum SpeakType -> SpeakType
	    
		deserializedObject.SpeakType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleSpeakTypeEnum>(d, "SpeakType");
	    
	    // System.Int32 Position -> Position
	    
		deserializedObject.Position = BaseJsonDeserializer.ParseValue<int>(d, "Position");
	    
	    // System.Int32 Duration -> Duration
	    
		deserializedObject.Duration = BaseJsonDeserializer.ParseValue<int>(d, "Duration");
	    
	    // System.String Desc -> Desc
	    
		deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
	    
    }
    
    // Returned for any dictionary, whether or not the expected keys were present.
    return true;
  }
  public static string EncodeJsonString(Shared.DataClass.BattleSpeakData deserializedObject, bool isShorten = true)
  {
    return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
  }
  public static Dictionary<string,object> EncodeJsonObject(Shared.DataClass.BattleSpeakData deserializedObject, bool isShorten = true)
  {
	Dictionary<string,object> d = new Dictionary<string, object>();
	// A null object yields an empty dictionary, which serializes as "{}".
	if (deserializedObject == null)
	{
		return d;
	}
    // Numbers are written as invariant strings, so Duration 3000 becomes "3000". SpeakType is
    // written as its enum name, and Desc only when non-null, so that key may be absent.
    if (isShorten)
    {
	    
	    // System.Int32 Number -> Number
	    d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
	    
	    // Shared.DataClass.BattleSpeakTypeEnum SpeakType -> SpeakType
	    d.Add("SpeakType", deserializedObject.SpeakType.ToString());
	    
	    // System.Int32 Position -> Position
	    d.Add("Position", deserializedObject.Position.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 Duration -> Duration
	    d.Add("Duration", deserializedObject.Duration.ToString(CultureInfo.InvariantCulture));
	    
	    // System.String Desc -> Desc
		if(deserializedObject.Desc != null)
	    d.Add("Desc", deserializedObject.Desc);
	    
    }
    else
    {
	    
	    // System.Int32 Number -> Number
	    d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
	    
	    // Shared.DataClass.BattleSpeakTypeEnum SpeakType -> SpeakType
	    d.Add("SpeakType", deserializedObject.SpeakType.ToString());
	    
	    // System.Int32 Position -> Position
	    d.Add("Position", deserializedObject.Position.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 Duration -> Duration
	    d.Add("Duration", deserializedObject.Duration.ToString(CultureInfo.InvariantCulture));
	    
	    // System.String Desc -> Desc
		if(deserializedObject.Desc != null)
	    d.Add("Desc", deserializedObject.Desc);
	    
    }
   // A new dictionary per call, owned by the caller.
   return d;
  }
}
}
