/*
 * Converts shop item records to and from JSON with MiniJSON, including two nested objects, package
 * data and limit info, that are handled by their own deserializer classes. Text is parsed into a
 * dictionary, which the dictionary overload reads key by key: ParseEnum for category and payment
 * type, ParseValue for scalars and ParseClass for the nested objects. Encoding writes scalars as
 * invariant-culture strings, leaves out null strings and null nested objects, and embeds nested
 * objects as dictionaries from the nested encoders, so the whole tree is serialized in a single
 * MiniJSON call. isShorten is passed down to the nested classes, but both branches here use the
 * same keys.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ShopItemInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Returns a new empty dictionary whatever the flag is, since the isPropertyToShorten block
        /// adds nothing.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> tmpDictionary = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
             {
              }

            return tmpDictionary;
        }

        public static bool ParseJsonObject( string jsonString, out Shared.DataClass.ShopItemInfo deserializedObject, bool isShorten = true )
        {
            // MiniJSON produces a dictionary only for a JSON object. Invalid text, arrays and
            // scalars become null through the "as" cast and, like "{}", lead to a false result
            // with a default record.
            var d = MiniJSON.Json.Deserialize( jsonString ) as System.Collections.IDictionary;
            if ( d == null || d.Count == 0 )
            {
                deserializedObject = new Shared.DataClass.ShopItemInfo();
                return false;
            }
            
            return ParseJsonObject( d, out deserializedObject, isShorten );
        }
        
        public static bool ParseJsonObject( System.Collections.IDictionary d, out Shared.DataClass.ShopItemInfo deserializedObject, bool isShorten = true)
        {
            // The record is always newly created, so the out value never holds data from a
            // previous call.
            deserializedObject = new Shared.DataClass.ShopItemInfo();
            
            if (isShorten)
            {
                deserializedObject.Index							= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.Name                             = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
                // Category and PaymentType are read with ParseEnum into ShopCategory and
                // ShopPaymentType. The other scalars use ParseValue with the field's own type.
                deserializedObject.Category							= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopCategory>( d, "Category" );
                deserializedObject.PaymentType						= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopPaymentType>( d, "PaymentType" );
                deserializedObject.PaymentAmount					= BaseJsonDeserializer.ParseValue<int>( d, "PaymentAmount" );
                // Price is read as float while LocalPrice and PaymentAmount are read as int, so
                // the price fields are parsed as different numeric types.
                deserializedObject.Price							= BaseJsonDeserializer.ParseValue<float>( d, "Price" );
                deserializedObject.LocalPrice                       = BaseJsonDeserializer.ParseValue<int>( d, "LocalPrice" );
                deserializedObject.NortatorCashId					= BaseJsonDeserializer.ParseValue<string>( d, "NortatorCashId" );
                // ParseClass receives ShopPackageData's own ParseJsonObject and the current
                // isShorten value, so the nested "PackageData" object is decoded by that class
                // with the same flag as this one.
                deserializedObject.PackageData						= BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopPackageData>( d, "PackageData", 
                                                                                                                                                    isShorten, Shared.JsonDeserializer_Shared_DataClass_ShopPackageData.ParseJsonObject );
                // LimitInfo is decoded the same way, with the ShopItemLimitInfo deserializer
                // passed in as the parser.
                deserializedObject.LimitInfo						= BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopItemLimitInfo>( d, "LimitInfo", 
                                                                                                                                                    isShorten, Shared.JsonDeserializer_Shared_DataClass_ShopItemLimitInfo.ParseJsonObject );
                deserializedObject.BonusCount						= BaseJsonDeserializer.ParseValue<int>( d, "BonusCount" );
                deserializedObject.IsNewItem						= BaseJsonDeserializer.ParseValue<bool>( d, "IsNewItem" );
                deserializedObject.IsRecommendItem					= BaseJsonDeserializer.ParseValue<bool>( d, "IsRecommendItem" );
            }
            else
            {
                // The long-key branch reads exactly the same keys with the same parsers as the
                // branch above.
                deserializedObject.Index							= BaseJsonDeserializer.ParseValue<int>( d, "Index" );
                deserializedObject.Name                             = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
                deserializedObject.Category							= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopCategory>( d, "Category" );
                deserializedObject.PaymentType						= BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopPaymentType>( d, "PaymentType" );
                deserializedObject.PaymentAmount					= BaseJsonDeserializer.ParseValue<int>( d, "PaymentAmount" );
                deserializedObject.Price							= BaseJsonDeserializer.ParseValue<float>( d, "Price" );
                deserializedObject.LocalPrice                       = BaseJsonDeserializer.ParseValue<int>( d, "LocalPrice" );
                deserializedObject.NortatorCashId					= BaseJsonDeserializer.ParseValue<string>( d, "NortatorCashId" );
                deserializedObject.PackageData						= BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopPackageData>( d, "PackageData", 
                                                                                                                                                    isShorten, Shared.JsonDeserializer_Shared_DataClass_ShopPackageData.ParseJsonObject );
                deserializedObject.LimitInfo						= BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopItemLimitInfo>( d, "LimitInfo", 
                                                                                                                                                    isShorten, Shared.JsonDeserializer_Shared_DataClass_ShopItemLimitInfo.ParseJsonObject );
                deserializedObject.BonusCount						= BaseJsonDeserializer.ParseValue<int>( d, "BonusCount" );
                deserializedObject.IsNewItem						= BaseJsonDeserializer.ParseValue<bool>( d, "IsNewItem" );
                deserializedObject.IsRecommendItem					= BaseJsonDeserializer.ParseValue<bool>( d, "IsRecommendItem" );
            }

            // True is returned whenever a dictionary was supplied; it does not depend on which
            // keys were found or on the nested parses.
            return true;
        }

        public static string EncodeJsonString( Shared.DataClass.ShopItemInfo deserializedObject, bool isShorten = true )
        {
            // The nested records are already dictionaries inside the result of EncodeJsonObject,
            // so one Serialize call emits the full object tree.
            return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );;
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject( Shared.DataClass.ShopItemInfo deserializedObject, bool isShorten = true )
        {
            System.Collections.Generic.Dictionary<string, object> objectDic = new System.Collections.Generic.Dictionary<string, object>();

            // A null record encodes to an empty dictionary, so EncodeJsonString gives "{}".
            if ( deserializedObject == null )
            {
                return objectDic;
            }

            if (isShorten)
            {
                // Value-type fields are always written, each as a string: an Index of 7 becomes
                // "7".
                objectDic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // A null Name is omitted rather than emitted as a JSON null. NortatorCashId below
                // follows the same rule.
                if ( deserializedObject.Name != null )
                {
                    objectDic.Add("Name", deserializedObject.Name );
                }
                // Enums are written by name through ToString. A value with no defined member name
                // would come out as its number instead.
                objectDic.Add("Category", deserializedObject.Category.ToString() );
                objectDic.Add("PaymentType", deserializedObject.PaymentType.ToString() );
                objectDic.Add("PaymentAmount", deserializedObject.PaymentAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // InvariantCulture keeps a dot as the decimal separator, so a Price of 4.5f is
                // written as "4.5" whatever the current locale.
                objectDic.Add("Price", deserializedObject.Price.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LocalPrice", deserializedObject.LocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                if ( deserializedObject.NortatorCashId != null )
                {
                    objectDic.Add("NortatorCashId", deserializedObject.NortatorCashId );
                }
                // Nested objects are added as dictionaries built by their own encoders, not as
                // JSON strings, so MiniJSON writes them inline as child objects. A null nested
                // object drops its key.
                if ( deserializedObject.PackageData != null )
                {
                    objectDic.Add("PackageData", Shared.JsonDeserializer_Shared_DataClass_ShopPackageData.EncodeJsonObject( deserializedObject.PackageData, isShorten ) );
                }
                if ( deserializedObject.LimitInfo != null )
                {
                    objectDic.Add("LimitInfo", Shared.JsonDeserializer_Shared_DataClass_ShopItemLimitInfo.EncodeJsonObject( deserializedObject.LimitInfo, isShorten ) );
                }
                objectDic.Add("BonusCount", deserializedObject.BonusCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // bool.ToString returns "True" or "False" with a capital letter, so an IsNewItem
                // of true is written as the string "True", not the JSON literal true.
                objectDic.Add("IsNewItem", deserializedObject.IsNewItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsRecommendItem", deserializedObject.IsRecommendItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
            }
            else
            {
                // This branch matches the one above key for key. The only difference is that
                // isShorten, now false, is what the nested encoders receive.
                objectDic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                if ( deserializedObject.Name != null )
                {
                    objectDic.Add("Name", deserializedObject.Name );
                }
                objectDic.Add("Category", deserializedObject.Category.ToString() );
                objectDic.Add("PaymentType", deserializedObject.PaymentType.ToString() );
                objectDic.Add("PaymentAmount", deserializedObject.PaymentAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("Price", deserializedObject.Price.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("LocalPrice", deserializedObject.LocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                if ( deserializedObject.NortatorCashId != null )
                {
                    objectDic.Add("NortatorCashId", deserializedObject.NortatorCashId );
                }
                if ( deserializedObject.PackageData != null )
                {
                    objectDic.Add("PackageData", Shared.JsonDeserializer_Shared_DataClass_ShopPackageData.EncodeJsonObject( deserializedObject.PackageData, isShorten ) );
                }
                if ( deserializedObject.LimitInfo != null )
                {
                    objectDic.Add("LimitInfo", Shared.JsonDeserializer_Shared_DataClass_ShopItemLimitInfo.EncodeJsonObject( deserializedObject.LimitInfo, isShorten ) );
                }
                objectDic.Add("BonusCount", deserializedObject.BonusCount.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsNewItem", deserializedObject.IsNewItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                objectDic.Add("IsRecommendItem", deserializedObject.IsRecommendItem.ToString(System.Globalization.CultureInfo.InvariantCulture) );
            }
            
            return objectDic;
        }
    }
}
