/*
 * Converts event point reward records to and from JSON with MiniJSON: three int fields, a long
 * threshold and an int array of rewards, each under a key of the same name. Text is parsed by
 * MiniJSON into a dictionary, and the dictionary overload then reads every key with
 * BaseJsonDeserializer, using ParseArray for the reward list. Encoding builds a string-keyed
 * dictionary, writing scalars as invariant-culture strings and the array through EncodeArray,
 * before MiniJSON serializes it. The isShorten branches are identical, so the keys read and
 * written do not depend on the flag.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_EventPointRewardData
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// The result is always an empty dictionary; the isPropertyToShorten block contributes no
        /// entries.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> tmpDictionary = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
            }

            return tmpDictionary;
        }

        public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventPointRewardData deserializedObject, bool isShorten = true )
        {
            // A failed parse, a top-level JSON value that is not an object, or an empty object
            // returns false. The out record is still a new default instance, so callers never
            // receive null.
            var d = MiniJSON.Json.Deserialize( jsonString ) as System.Collections.IDictionary;
            if ( d == null || d.Count == 0 )
            {
                deserializedObject = new Shared.DataClass.EventPointRewardData();
                return false;
            }
            
            return ParseJsonObject( d, out deserializedObject, isShorten );
        }

        public static bool ParseJsonObject( System.Collections.IDictionary d, out Shared.DataClass.EventPointRewardData deserializedObject, bool isShorten = true)
        {
            // A fresh record is built each time. Members are filled in key order: Index,
            // EventZoneIndex, Order, Threshold, then Reward.
            deserializedObject = new Shared.DataClass.EventPointRewardData();
            if ( isShorten )
            {
                deserializedObject.Index							= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.EventZoneIndex					= BaseJsonDeserializer.ParseValue<int>( d, "EventZoneIndex" );
                deserializedObject.Order							= BaseJsonDeserializer.ParseValue<int>( d, "Order" );
                // Threshold is the only long field here, so it can hold values past 2147483647,
                // the largest int, that the int fields cannot.
                deserializedObject.Threshold						= BaseJsonDeserializer.ParseValue<long>( d, "Threshold" );
                // Reward is the one collection field. It is read through ParseArray<int> rather
                // than ParseValue, and the result becomes the record's array.
                deserializedObject.Reward							= BaseJsonDeserializer.ParseArray<int>( d, "Reward" );
            }
            else
            {
                deserializedObject.Index							= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.EventZoneIndex					= BaseJsonDeserializer.ParseValue<int>( d, "EventZoneIndex" );
                deserializedObject.Order							= BaseJsonDeserializer.ParseValue<int>( d, "Order" );
                deserializedObject.Threshold						= BaseJsonDeserializer.ParseValue<long>( d, "Threshold" );
                deserializedObject.Reward							= BaseJsonDeserializer.ParseArray<int>( d, "Reward" );
            }

            // The return value is true for any supplied dictionary, whether or not the expected
            // keys were in it.
            return true;
        }

        public static string EncodeJsonString( Shared.DataClass.EventPointRewardData deserializedObject, bool isShorten = true )
        {
            return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );;
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject( Shared.DataClass.EventPointRewardData deserializedObject, bool isShorten = true )
        {
            System.Collections.Generic.Dictionary<string, object> objectDic = new System.Collections.Generic.Dictionary<string, object>();

            // A null record yields an empty dictionary, so EncodeJsonString returns "{}" for it.
            if ( deserializedObject == null )
            {
                return objectDic;
            }

            if (isShorten)
            {
                // Every scalar is converted with InvariantCulture, so an Order of 3 and a
                // Threshold of 1500 appear as the strings "3" and "1500" in the JSON, independent
                // of the machine's locale.
                objectDic.Add("Index"                 , deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("EventZoneIndex"        , deserializedObject.EventZoneIndex.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Order"                 , deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Threshold"             , deserializedObject.Threshold.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // Reward is handed straight to EncodeArray with no null test, so the key is always
                // added and its value is whatever EncodeArray returns for that array.
                objectDic.Add("Reward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Reward) );
            }
            else
            {
                // This branch writes the same five keys with the same conversions as the branch
                // above.
                objectDic.Add("Index"                 , deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("EventZoneIndex"        , deserializedObject.EventZoneIndex.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Order"                 , deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Threshold"             , deserializedObject.Threshold.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Reward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Reward) );
            }
            
            return objectDic;
        }
    }
}
