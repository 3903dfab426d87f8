/*
 * Converts shop item setting records to and from JSON with MiniJSON; every field is a flat int,
 * long or bool, with no nested objects or arrays. Text is parsed into a dictionary and handed to
 * the dictionary overload, which reads each of the sixteen keys with ParseValue into a new record.
 * Encoding builds a dictionary holding every field as an invariant-culture string and serializes
 * it, so for a non-null record no key is ever left out. The isShorten branches list the same keys
 * in the same order, so the flag changes nothing here.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ShopItemSettingInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// The dictionary comes back empty for either flag value, because the isPropertyToShorten
        /// block adds no pairs.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> tmpDictionary = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
            }

            return tmpDictionary;
        }

        public static bool ParseJsonObject( string jsonString, out Shared.DataClass.ShopItemSettingInfo deserializedObject, bool isShorten = true )
        {
            // The "as" cast gives null for invalid text or any top-level JSON value that is not an
            // object.
            var d = MiniJSON.Json.Deserialize( jsonString ) as System.Collections.IDictionary;
            // A null dictionary and an empty object "{}" both fail here before any key is read.
            if ( d == null || d.Count == 0 )
            {
                // Even on failure the out record is a new default instance, so callers can read it
                // without a null check.
                deserializedObject = new Shared.DataClass.ShopItemSettingInfo();
                return false;
            }
            
            return ParseJsonObject( d, out deserializedObject, isShorten );
        }

        public static bool ParseJsonObject( System.Collections.IDictionary d, out Shared.DataClass.ShopItemSettingInfo deserializedObject, bool isShorten = true)
        {
            // A new record is created on every call, and all sixteen members are then assigned
            // from the dictionary in order.
            deserializedObject = new Shared.DataClass.ShopItemSettingInfo();
            if ( isShorten )
            {
                // Each ParseValue call uses the field's declared type: counts and Index are int,
                // the flags are bool, and the time fields are long.
                deserializedObject.Index						= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.ItemSaleState				= BaseJsonDeserializer.ParseValue<bool>( d, "ItemSaleState" );
                // The time fields are read as long, so they can hold values past 2147483647, the
                // largest int.
                deserializedObject.LimitStartTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "LimitStartTimeMs" );
                deserializedObject.LimitEndTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "LimitEndTimeMs" );
                deserializedObject.LimitCount					= BaseJsonDeserializer.ParseValue<int>( d, "LimitCount" );
                deserializedObject.DailyLimitStartTimeMs		= BaseJsonDeserializer.ParseValue<long>( d, "DailyLimitStartTimeMs" );
                deserializedObject.DailyLimitEndTimeMs			= BaseJsonDeserializer.ParseValue<long>( d, "DailyLimitEndTimeMs" );
                deserializedObject.DailyLimitCount				= BaseJsonDeserializer.ParseValue<int>( d, "DailyLimitCount" );
                deserializedObject.LimitAmountPerAccount		= BaseJsonDeserializer.ParseValue<int>( d, "LimitAmountPerAccount" );
                // BonusEvent is a bool read on its own key, separate from BonusCount and the bonus
                // time range that follow.
                deserializedObject.BonusEvent					= BaseJsonDeserializer.ParseValue<bool>( d, "BonusEvent" );
                deserializedObject.BonusCount					= BaseJsonDeserializer.ParseValue<int>( d, "BonusCount" );
                deserializedObject.BonusStartTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "BonusStartTimeMs" );
                deserializedObject.BonusEndTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "BonusEndTimeMs" );
                deserializedObject.IsNewItem					= BaseJsonDeserializer.ParseValue<bool>( d, "IsNewItem" );
                deserializedObject.IsRecommandedItem			= BaseJsonDeserializer.ParseValue<bool>( d, "IsRecommandedItem" );
                deserializedObject.UpdateTimeMs					= BaseJsonDeserializer.ParseValue<long>( d, "UpdateTimeMs" );
            }
            else
            {
                // The else branch repeats the same sixteen reads as the branch above, key for key.
                deserializedObject.Index						= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.ItemSaleState				= BaseJsonDeserializer.ParseValue<bool>( d, "ItemSaleState" );
                deserializedObject.LimitStartTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "LimitStartTimeMs" );
                deserializedObject.LimitEndTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "LimitEndTimeMs" );
                deserializedObject.LimitCount					= BaseJsonDeserializer.ParseValue<int>( d, "LimitCount" );
                deserializedObject.DailyLimitStartTimeMs		= BaseJsonDeserializer.ParseValue<long>( d, "DailyLimitStartTimeMs" );
                deserializedObject.DailyLimitEndTimeMs			= BaseJsonDeserializer.ParseValue<long>( d, "DailyLimitEndTimeMs" );
                deserializedObject.DailyLimitCount				= BaseJsonDeserializer.ParseValue<int>( d, "DailyLimitCount" );
                deserializedObject.LimitAmountPerAccount		= BaseJsonDeserializer.ParseValue<int>( d, "LimitAmountPerAccount" );
                deserializedObject.BonusEvent					= BaseJsonDeserializer.ParseValue<bool>( d, "BonusEvent" );
                deserializedObject.BonusCount					= BaseJsonDeserializer.ParseValue<int>( d, "BonusCount" );
                deserializedObject.BonusStartTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "BonusStartTimeMs" );
                deserializedObject.BonusEndTimeMs				= BaseJsonDeserializer.ParseValue<long>( d, "BonusEndTimeMs" );
                deserializedObject.IsNewItem					= BaseJsonDeserializer.ParseValue<bool>( d, "IsNewItem" );
                deserializedObject.IsRecommandedItem			= BaseJsonDeserializer.ParseValue<bool>( d, "IsRecommandedItem" );
                deserializedObject.UpdateTimeMs					= BaseJsonDeserializer.ParseValue<long>( d, "UpdateTimeMs" );
            }

            // True is returned for any supplied dictionary; missing keys are not reported to the
            // caller.
            return true;
        }

        public static string EncodeJsonString( Shared.DataClass.ShopItemSettingInfo deserializedObject, bool isShorten = true )
        {
            // The dictionary from EncodeJsonObject holds only strings, so MiniJSON writes every
            // value here as a JSON string.
            return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );;
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject( Shared.DataClass.ShopItemSettingInfo deserializedObject, bool isShorten = true )
        {
            System.Collections.Generic.Dictionary<string, object> objectDic = new System.Collections.Generic.Dictionary<string, object>();

            // A null record produces an empty dictionary, so EncodeJsonString returns "{}" rather
            // than throwing.
            if ( deserializedObject == null )
            {
                return objectDic;
            }

            if (isShorten)
            {
                // Every value becomes a string: an Index of 5 becomes "5" and a LimitCount of 0
                // becomes "0".
                objectDic.Add("Index"                   , deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // Bool fields are written as "True" or "False" with a capital letter, not as JSON
                // true or false.
                objectDic.Add("ItemSaleState"			, deserializedObject.ItemSaleState.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // Long values are written as plain invariant digits, so 123456789012 becomes
                // "123456789012" with no group separators.
                objectDic.Add("LimitStartTimeMs"		, deserializedObject.LimitStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitEndTimeMs"			, deserializedObject.LimitEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitCount"				, deserializedObject.LimitCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitStartTimeMs"	, deserializedObject.DailyLimitStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitEndTimeMs"		, deserializedObject.DailyLimitEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitCount"			, deserializedObject.DailyLimitCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // LimitAmountPerAccount is written unconditionally like the other ints, so a zero
                // still produces the key with the value "0".
                objectDic.Add("LimitAmountPerAccount"	, deserializedObject.LimitAmountPerAccount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusEvent"				, deserializedObject.BonusEvent.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusCount"				, deserializedObject.BonusCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusStartTimeMs"		, deserializedObject.BonusStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusEndTimeMs"			, deserializedObject.BonusEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsNewItem"				, deserializedObject.IsNewItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsRecommandedItem"		, deserializedObject.IsRecommandedItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // UpdateTimeMs is the last of the sixteen keys; Dictionary.Add would throw if any
                // key appeared twice, and each appears once.
                objectDic.Add("UpdateTimeMs"			, deserializedObject.UpdateTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
            }
            else
            {
                // This branch writes the same keys, values and conversions as the isShorten branch
                // above.
                objectDic.Add("Index"					, deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("ItemSaleState"			, deserializedObject.ItemSaleState.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitStartTimeMs"		, deserializedObject.LimitStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitEndTimeMs"			, deserializedObject.LimitEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitCount"				, deserializedObject.LimitCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitStartTimeMs"	, deserializedObject.DailyLimitStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitEndTimeMs"		, deserializedObject.DailyLimitEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("DailyLimitCount"			, deserializedObject.DailyLimitCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LimitAmountPerAccount"	, deserializedObject.LimitAmountPerAccount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusEvent"				, deserializedObject.BonusEvent.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusCount"				, deserializedObject.BonusCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusStartTimeMs"		, deserializedObject.BonusStartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("BonusEndTimeMs"			, deserializedObject.BonusEndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsNewItem"				, deserializedObject.IsNewItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsRecommandedItem"		, deserializedObject.IsRecommandedItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("UpdateTimeMs"			, deserializedObject.UpdateTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
            }
            
            return objectDic;
        }
    }
}
