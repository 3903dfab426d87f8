/*
 * Converts a cut-scene base record to and from JSON with MiniJSON, carrying one string field under
 * the key "FileName". Text is parsed into a dictionary and handed to the dictionary overload,
 * which builds a new record and fills it. Encoding goes the other way: it builds a dictionary and
 * serializes it. The isShorten flag is passed into each method, but both branches use the same
 * key, so it does not change either direction.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CutSceneBaseData
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// The result is always a new empty dictionary, because the isPropertyToShorten block adds
        /// no entries.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> tmpDictionary = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
            }

            return tmpDictionary;
        }

        public static bool ParseJsonObject( string jsonString, out Shared.DataClass.CutSceneBaseData deserializedObject, bool isShorten = true )
        {
            // The "as" cast yields null when the text parses to anything other than a JSON object,
            // such as an array or a bare number. That case and an empty object like "{}" both take
            // the failure path below.
            var d = MiniJSON.Json.Deserialize( jsonString ) as System.Collections.IDictionary;
            if ( d == null || d.Count == 0 )
            {
                // The out parameter must be assigned before returning, so callers get a fresh
                // default record together with false rather than null.
                deserializedObject = new Shared.DataClass.CutSceneBaseData();
                return false;
            }
            
            return ParseJsonObject( d, out deserializedObject, isShorten );
        }

        public static bool ParseJsonObject( System.Collections.IDictionary d, out Shared.DataClass.CutSceneBaseData deserializedObject, bool isShorten = true)
        {
            // A new record is created on each call and only FileName is assigned. Every other
            // member keeps the value the constructor gives it.
            deserializedObject = new Shared.DataClass.CutSceneBaseData();
            if ( isShorten )
            {
                deserializedObject.FileName						= BaseJsonDeserializer.ParseValue<string>( d, "FileName" );
            }
            else
            {
                deserializedObject.FileName						= BaseJsonDeserializer.ParseValue<string>( d, "FileName" );
            }

            // This overload returns true once a dictionary is supplied; the result does not depend
            // on whether "FileName" was found.
            return true;
        }

        public static string EncodeJsonString( Shared.DataClass.CutSceneBaseData deserializedObject, bool isShorten = true )
        {
            return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );;
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject( Shared.DataClass.CutSceneBaseData deserializedObject, bool isShorten = true )
        {
            System.Collections.Generic.Dictionary<string, object> objectDic = new System.Collections.Generic.Dictionary<string, object>();

            // A null record encodes as an empty dictionary, which EncodeJsonString serializes as
            // "{}", instead of throwing.
            if ( deserializedObject == null )
            {
                return objectDic;
            }

            if (isShorten)
            {
                // A null FileName is left out of the output entirely rather than written as a JSON
                // null.
                if ( deserializedObject.FileName != null )
                {
                    objectDic.Add("FileName"              , deserializedObject.FileName );
                }
            }
            else
            {
                if ( deserializedObject.FileName != null )
                {
                    objectDic.Add("FileName"              , deserializedObject.FileName );
                }
            }
            
            return objectDic;
        }
    }
}
