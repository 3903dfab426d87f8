/*
 * Converts cut-scene records to and from JSON with MiniJSON, mapping a zone number, a
 * ClientEventType value and a dialog string to keys of the same names. String input is parsed to a
 * dictionary and passed to the dictionary overload, which creates the record and reads each key
 * through BaseJsonDeserializer. Encoding builds a dictionary of values and serializes it in one
 * call. Both isShorten branches use identical keys, so the flag has no effect on either direction.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CutSceneData
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Whatever the flag, this returns a new empty dictionary, since the isPropertyToShorten
        /// block adds nothing.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> tmpDictionary = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
            }

            return tmpDictionary;
        }

        public static bool ParseJsonObject( string jsonString, out Shared.DataClass.CutSceneData deserializedObject, bool isShorten = true )
        {
            // Invalid text, a top-level array or scalar (null after the "as" cast), and an empty
            // object "{}" all return false, with a new default record in the out parameter.
            var d = MiniJSON.Json.Deserialize( jsonString ) as System.Collections.IDictionary;
            if ( d == null || d.Count == 0 )
            {
                deserializedObject = new Shared.DataClass.CutSceneData();
                return false;
            }
            
            return ParseJsonObject( d, out deserializedObject, isShorten );
        }

        public static bool ParseJsonObject( System.Collections.IDictionary d, out Shared.DataClass.CutSceneData deserializedObject, bool isShorten = true)
        {
            // Each call builds a fresh record, so nothing from an earlier parse carries over into
            // the result.
            deserializedObject = new Shared.DataClass.CutSceneData();
            if ( isShorten )
            {
                deserializedObject.Zone							= BaseJsonDeserializer.ParseValue<int>( d, "Zone" );
                // EventType goes through ParseEnum into ClientEventType, while Zone and Dialog use
                // ParseValue with their own types.
                deserializedObject.EventType					= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ClientEventType>( d, "EventType" );
                deserializedObject.Dialog						= BaseJsonDeserializer.ParseValue<string>( d, "Dialog" );
            }
            else
            {
                deserializedObject.Zone							= BaseJsonDeserializer.ParseValue<int>( d, "Zone" );
                deserializedObject.EventType					= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ClientEventType>( d, "EventType" );
                deserializedObject.Dialog						= BaseJsonDeserializer.ParseValue<string>( d, "Dialog" );
            }

            // The result is true whenever a dictionary was supplied; it does not report which keys
            // were present.
            return true;
        }

        public static string EncodeJsonString( Shared.DataClass.CutSceneData deserializedObject, bool isShorten = true )
        {
            return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );;
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject( Shared.DataClass.CutSceneData deserializedObject, bool isShorten = true )
        {
            System.Collections.Generic.Dictionary<string, object> objectDic = new System.Collections.Generic.Dictionary<string, object>();

            // A null record gives an empty dictionary, so EncodeJsonString returns "{}" instead of
            // throwing.
            if ( deserializedObject == null )
            {
                return objectDic;
            }

            if (isShorten)
            {
                // Zone is written as an invariant-culture string, so a zone of 12 becomes the JSON
                // string "12" rather than a number. EventType is written by its enum member name.
                objectDic.Add("Zone", deserializedObject.Zone.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("EventType", deserializedObject.EventType.ToString() );
                // Dialog is the only optional key on output. A null dialog omits it, while Zone
                // and EventType are always present.
                if ( deserializedObject.Dialog != null )
                {
                    objectDic.Add("Dialog", deserializedObject.Dialog );
                }
            }
            else
            {
                objectDic.Add("Zone", deserializedObject.Zone.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("EventType", deserializedObject.EventType.ToString() );
                if ( deserializedObject.Dialog != null )
                {
                    objectDic.Add("Dialog", deserializedObject.Dialog );
                }
            }
            
            return objectDic;
        }
    }
}
