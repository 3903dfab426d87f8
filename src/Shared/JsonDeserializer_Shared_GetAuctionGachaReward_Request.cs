//====================================================================================
// 共有定義 型「GetAuctionGachaReward.Request」用 デシリアライザ
//------------------------------------------------------------------------------------
// @@@ 自動生成されたコードです。手動での編集は保守性悪化の原因となるため           @@@
// @@@ 禁止です。編集が必要なときは、共有定義用のデシリアライザ生成ツールを修正し   @@@
// @@@ 自動生成をやり直してください。                                             @@@
//====================================================================================


using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;


namespace Shared
{
    //! 共有定義 型「GetAuctionGachaReward.Request」用 デシリアライザ
    public static class JsonDeserializer_Shared_GetAuctionGachaReward_Request
    {
        //------------------------------------------------------------------------
        /*!
            @brief このオブジェクトにより処理されるサービス名を返す
                   基底型との互換性ために存在する
            @param none
            @return サービス名を設定する
        */
        public static string GetServiceName()
        {
            // The name comes from the ServiceName constant of the Request type, so this class
            // keeps no copy of it and a change there shows up here without edits.
            return Shared.GetAuctionGachaReward.Request.ServiceName;
        }
        //------------------------------------------------------------------------
        /*!
            @brief プロパティ名辞書を返す
                   クライアントが独自に使用するプロパティ名を生成したい場合に使用する
            @param isPropertyToShorten 通信短縮モードの場合true、短縮解除モードの場合false
            @return プロパティ名をキー、共有プロパティ名を値とした辞書
        */
        public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
        {
            // A new dictionary is built on every call, so a caller may change the returned
            // dictionary without affecting later calls.
            Dictionary<string, string> conv = new Dictionary<string, string>();
            // In shortening mode the keys are full property names and the values are wire names,
            // for example "LoginId" maps to "L". Only these four properties have short names;
            // ProcessTimeMs and IsUserRegistered keep their full names in both modes and so do not
            // appear here.
            if( isPropertyToShorten )
            {
                conv.Add( "RequestTimeMs", "R" );
                conv.Add( "VersionTimeMs", "V" );
                conv.Add( "LoginId", "L" );
                conv.Add( "SessionId", "S" );
            }
            else
            {
                // This is the reverse table, wire name to full name, used to expand keys of
                // shortened JSON. Each letter must stay unique within this type, because
                // Dictionary.Add throws on a duplicate key.
                conv.Add( "R",
                          "RequestTimeMs" );
                conv.Add( "V",
                          "VersionTimeMs" );
                conv.Add( "L",
                          "LoginId" );
                conv.Add( "S",
                          "SessionId" );
            }
            return conv;
        }
        //------------------------------------------------------------------------
        /*!
            @brief JSON文字列からオブジェクトを復元する
            @param jsonString JSON文字列
            @param out deserializedObject 復元されたオブジェクトが返る
            @param isShorten 通信短縮モードの場合true、短縮解除モードの場合false
            @return 成功時trueを返す
        */
        public static bool ParseJsonObject( string jsonString,
                                            out Shared.GetAuctionGachaReward.Request deserializedObject,
                                            bool isShorten = true )
        {
            IDictionary d;

            // The as-cast turns any result that is not a JSON object into null, including a null
            // from the parser, so top-level arrays and scalars end up on the failure path.
            d = Json.Deserialize( jsonString ) as IDictionary;

            // A failed parse and an empty object "{}" both count as failure. The caller still gets
            // a freshly built Request, because an out parameter must be assigned on every path.
            if( d == null || d.Count == 0 )
            {
                deserializedObject = new Shared.GetAuctionGachaReward.Request();

                return false;
            }
            else
            {
                // A non-empty object goes to the IDictionary overload with the same isShorten
                // flag, and that overload's result becomes the result here.
                return ParseJsonObject( d,
                                        out deserializedObject,
                                        isShorten );
            }
        }
        //------------------------------------------------------------------------
        /*!
            @brief IDictionaryからオブジェクトを復元する
            @param d IDictionary
            @param out deserializedObject 復元されたオブジェクトが返る
            @param isShorten 通信短縮モードの場合true、短縮解除モードの場合false
            @return 成功時trueを返す
        */
        public static bool ParseJsonObject( IDictionary d,
                                            out Shared.GetAuctionGachaReward.Request deserializedObject,
                                            bool isShorten = true )
        {
            // The object is created before any key is read, so a field whose key is absent gets
            // whatever ParseValue returns for it. This overload has no failure path and returns
            // true whatever the dictionary holds.
            deserializedObject = new Shared.GetAuctionGachaReward.Request();

            // isShorten must match the mode the JSON was written in. Shortened JSON read with
            // false, or the reverse, makes the code look up keys the JSON does not contain for
            // RequestTimeMs, VersionTimeMs, LoginId and SessionId.
            if( isShorten )
            {
                deserializedObject.RequestTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "R" );
                // ProcessTimeMs and IsUserRegistered are read under their full names in both
                // branches, which matches their absence from GetConvertDictionary.
                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ProcessTimeMs" );
                deserializedObject.VersionTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "V" );
                deserializedObject.LoginId =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "L" );
                deserializedObject.SessionId =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "S" );
                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "IsUserRegistered" );
            }
            else
            {
                deserializedObject.RequestTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "RequestTimeMs" );
                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ProcessTimeMs" );
                deserializedObject.VersionTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "VersionTimeMs" );
                deserializedObject.LoginId =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "LoginId" );
                deserializedObject.SessionId =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "SessionId" );
                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "IsUserRegistered" );
            }

            return true;
        }
        //------------------------------------------------------------------------
        /*!
            @brief JSON文字列に変換する
            @param deserializedObject 共有定義のオブジェクト
            @param isShorten デフォルトtrue。処理の高速化のため短縮名を使用する
            @return パラメータで指定されたオブジェクトのJSON文字列
        */
        public static string EncodeJsonString( Shared.GetAuctionGachaReward.Request deserializedObject,
                                              bool isShorten = true )
        {
            // The string is MiniJSON's serialization of EncodeJsonObject's dictionary, so the same
            // keys and omissions apply, and a null request becomes an empty JSON object.
            return Json.Serialize( EncodeJsonObject( deserializedObject,
                                                     isShorten ) );
        }
        //------------------------------------------------------------------------
        /*!
            @brief Dictionaryオブジェクトに変換する
            @param deserializedObject 共有定義のオブジェクト
            @param isShorten デフォルトtrue。処理の高速化のため短縮名を使用する
            @return パラメータで指定されたDictionaryオブジェクト
        */
        public static Dictionary<string, object> EncodeJsonObject( Shared.GetAuctionGachaReward.Request deserializedObject,
                                                                  bool isShorten = true )
        {
            Dictionary<string, object> encoded = new Dictionary<string, object>();

            // A null request yields an empty dictionary instead of an exception.
            if( deserializedObject == null )
                return encoded;

            if( isShorten )
            {
                // Numbers are stored as strings formatted with the invariant culture, so the JSON
                // holds "1500" rather than 1500, and the text does not depend on the machine's
                // culture settings.
                encoded.Add( "R",
                             deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ProcessTimeMs",
                             deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "V",
                             deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
                // Null strings are left out rather than written as JSON null, while numeric and
                // bool fields are always written. For example, RequestTimeMs 1500, ProcessTimeMs
                // 20, VersionTimeMs 7, LoginId "abc", SessionId null and IsUserRegistered true
                // encode to R "1500", ProcessTimeMs "20", V "7", L "abc" and IsUserRegistered
                // "True", with no S key.
                if( deserializedObject.LoginId != null )
                {
                    encoded.Add( "L",
                                 deserializedObject.LoginId );
                }
                if( deserializedObject.SessionId != null )
                {
                    encoded.Add( "S",
                                 deserializedObject.SessionId );
                }
                // bool.ToString gives a capitalized "True" or "False", stored as a string like the
                // numbers.
                encoded.Add( "IsUserRegistered",
                              deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            else
            {
                // The full-name branch writes the same values under RequestTimeMs, VersionTimeMs,
                // LoginId and SessionId, so output must be read back with the same isShorten value
                // it was written with.
                encoded.Add( "RequestTimeMs",
                             deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ProcessTimeMs",
                             deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "VersionTimeMs",
                             deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
                if( deserializedObject.LoginId != null )
                {
                    encoded.Add( "LoginId",
                                 deserializedObject.LoginId );
                }
                if( deserializedObject.SessionId != null )
                {
                    encoded.Add( "SessionId",
                                 deserializedObject.SessionId );
                }
                encoded.Add( "IsUserRegistered",
                              deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }

            return encoded;
        }
    }
}
