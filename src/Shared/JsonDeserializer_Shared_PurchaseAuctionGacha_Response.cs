//====================================================================================
// 共有定義 型「PurchaseAuctionGacha.Response」用 デシリアライザ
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
    //! 共有定義 型「PurchaseAuctionGacha.Response」用 デシリアライザ
    public static class JsonDeserializer_Shared_PurchaseAuctionGacha_Response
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
            // This returns an empty string instead of reading a ServiceName constant from the
            // Response type, unlike the request deserializer above.
            return string.Empty;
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
            // A fresh dictionary is built per call. In shortening mode the keys are full names and
            // the values are single-letter wire names, for example "ResponseTimeMs" maps to "R".
            Dictionary<string, string> conv = new Dictionary<string, string>();
            if( isPropertyToShorten )
            {
                // Only the ten common response fields get short names; ErrorCode, the nested
                // objects, UseTicket, the Result fields, Ticket, Cost1Price and IsUserRegistered
                // keep full names in both modes. The letters are scoped to this type: "R" and "L"
                // mean ResponseTimeMs and RequestLatency here, but RequestTimeMs and LoginId in
                // the request deserializer, so one type's table must not translate another type's
                // keys.
                conv.Add( "ServicePath", "P" );
                conv.Add( "RequestLatency", "L" );
                conv.Add( "ProcessDelayMs", "D" );
                conv.Add( "ProcessTimeMs", "T" );
                conv.Add( "ResponseTimeMs", "R" );
                conv.Add( "NeedUpdateAsset", "U" );
                conv.Add( "BaseErrorCode", "B" );
                conv.Add( "MessageKey", "K" );
                conv.Add( "MessageArg", "A" );
                conv.Add( "UpdatedMissionInfos", "M" );
            }
            else
            {
                // This is the reverse table, letter to full name, for expanding shortened keys.
                // For example, "M" expands to "UpdatedMissionInfos". The letters must stay unique,
                // since Dictionary.Add throws on a duplicate key.
                conv.Add( "P",
                          "ServicePath" );
                conv.Add( "L",
                          "RequestLatency" );
                conv.Add( "D",
                          "ProcessDelayMs" );
                conv.Add( "T",
                          "ProcessTimeMs" );
                conv.Add( "R",
                          "ResponseTimeMs" );
                conv.Add( "U",
                          "NeedUpdateAsset" );
                conv.Add( "B",
                          "BaseErrorCode" );
                conv.Add( "K",
                          "MessageKey" );
                conv.Add( "A",
                          "MessageArg" );
                conv.Add( "M",
                          "UpdatedMissionInfos" );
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
                                            out Shared.PurchaseAuctionGacha.Response deserializedObject,
                                            bool isShorten = true )
        {
            IDictionary d;

            // The as-cast yields null for any result that is not a JSON object, including a null
            // from the parser, so arrays and scalars at the top level are rejected.
            d = Json.Deserialize( jsonString ) as IDictionary;

            // An empty object "{}" is treated as a failed parse too. The caller gets false and a
            // freshly built Response, because the out parameter has to be assigned on every path.
            if( d == null || d.Count == 0 )
            {
                deserializedObject = new Shared.PurchaseAuctionGacha.Response();

                return false;
            }
            else
            {
                // A non-empty object is handed to the IDictionary overload with the same isShorten
                // flag.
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
                                            out Shared.PurchaseAuctionGacha.Response deserializedObject,
                                            bool isShorten = true )
        {
            // The Response is built first and then filled field by field. This overload has no
            // failure path and returns true for any dictionary, so a missing key leaves the field
            // with whatever the BaseJsonDeserializer helper returns for it.
            deserializedObject = new Shared.PurchaseAuctionGacha.Response();

            if( isShorten )
            {
                // ErrorCode has no short name, so it is read under the same key in both branches,
                // through ParseEnum into the PurchaseAuctionGacha.ErrorCode type.
                deserializedObject.ErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.PurchaseAuctionGacha.ErrorCode>( d,
                                                                                          "ErrorCode" );
                // A nested object is parsed by passing the nested type's own ParseJsonObject as a
                // callback together with isShorten, so the nested data is read in the same key
                // mode as this response. Nested JSON written in the other mode would be looked up
                // under the wrong keys.
                deserializedObject.AuctionGachaData =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaData>( d,
                                                                                       "AuctionGachaData",
                                                                                       isShorten,
                                                                                       Shared.JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject );
                deserializedObject.AuctionGachaProgressData =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>( d,
                                                                                               "AuctionGachaProgressData",
                                                                                               isShorten,
                                                                                               Shared.JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject );
                // UseTicket through Cost1Price are fields with no short names, so their keys are
                // identical in both branches.
                deserializedObject.UseTicket =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "UseTicket" );
                deserializedObject.ResultCash =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ResultCash" );
                deserializedObject.ResultFreeCash =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ResultFreeCash" );
                // ResultAuctionVp is read as int while ResultCash and ResultFreeCash are read as
                // long. Changing a field's type means changing the ParseValue type argument in
                // both branches.
                deserializedObject.ResultAuctionVp =
                    BaseJsonDeserializer.ParseValue<int>( d,
                                                         "ResultAuctionVp" );
                // Ticket is a UserItemData and is parsed by that type's deserializer, again in the
                // caller's key mode.
                deserializedObject.Ticket =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>( d,
                                                                                   "Ticket",
                                                                                   isShorten,
                                                                                   Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject );
                deserializedObject.Cost1Price =
                    BaseJsonDeserializer.ParseValue<int>( d,
                                                         "Cost1Price" );
                // From here on, the common response fields use their single-letter keys, matching
                // the pairs in GetConvertDictionary.
                deserializedObject.ServicePath =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "P" );
                deserializedObject.RequestLatency =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "L" );
                deserializedObject.ProcessDelayMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "D" );
                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "T" );
                // R means ResponseTimeMs here, whereas the request deserializer stores
                // RequestTimeMs under the same letter, so a key only has meaning together with the
                // type being parsed.
                deserializedObject.ResponseTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "R" );
                deserializedObject.NeedUpdateAsset =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "U" );
                // BaseErrorCode is the shared enum from BaseSocketItem, kept separate from the
                // type-specific ErrorCode read first.
                deserializedObject.BaseErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d,
                                                                                        "B" );
                // MessageKey and MessageArg are plain strings stored under K and A.
                deserializedObject.MessageKey =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "K" );
                deserializedObject.MessageArg =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "A" );
                // The mission list is read with ParseArray, which gets the UserMissionInfo parser
                // as a callback and the same isShorten, so each element uses this response's key
                // mode.
                deserializedObject.UpdatedMissionInfos =
                    BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d,
                                                                                      "M",
                                                                                      isShorten,
                                                                                      Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
                // IsUserRegistered has no short name and is read under its full key in both modes.
                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "IsUserRegistered" );
            }
            else
            {
                // The full-name branch reads exactly the same fields in the same order, and only
                // the ten common fields use different keys. A field added to one branch must be
                // added to the other as well.
                deserializedObject.ErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.PurchaseAuctionGacha.ErrorCode>( d,
                                                                                          "ErrorCode" );
                deserializedObject.AuctionGachaData =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaData>( d,
                                                                                       "AuctionGachaData",
                                                                                       isShorten,
                                                                                       Shared.JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject );
                deserializedObject.AuctionGachaProgressData =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>( d,
                                                                                               "AuctionGachaProgressData",
                                                                                               isShorten,
                                                                                               Shared.JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject );
                deserializedObject.UseTicket =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "UseTicket" );
                deserializedObject.ResultCash =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ResultCash" );
                deserializedObject.ResultFreeCash =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ResultFreeCash" );
                deserializedObject.ResultAuctionVp =
                    BaseJsonDeserializer.ParseValue<int>( d,
                                                         "ResultAuctionVp" );
                deserializedObject.Ticket =
                    BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>( d,
                                                                                   "Ticket",
                                                                                   isShorten,
                                                                                   Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject );
                deserializedObject.Cost1Price =
                    BaseJsonDeserializer.ParseValue<int>( d,
                                                         "Cost1Price" );
                // ServicePath is read under its full name here, but shortened JSON holds it only
                // under P, so the wrong isShorten finds no value under this key.
                deserializedObject.ServicePath =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "ServicePath" );
                deserializedObject.RequestLatency =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "RequestLatency" );
                deserializedObject.ProcessDelayMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ProcessDelayMs" );
                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ProcessTimeMs" );
                deserializedObject.ResponseTimeMs =
                    BaseJsonDeserializer.ParseValue<long>( d,
                                                          "ResponseTimeMs" );
                deserializedObject.NeedUpdateAsset =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "NeedUpdateAsset" );
                deserializedObject.BaseErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d,
                                                                                        "BaseErrorCode" );
                deserializedObject.MessageKey =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "MessageKey" );
                deserializedObject.MessageArg =
                    BaseJsonDeserializer.ParseValue<string>( d,
                                                            "MessageArg" );
                deserializedObject.UpdatedMissionInfos =
                    BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d,
                                                                                      "UpdatedMissionInfos",
                                                                                      isShorten,
                                                                                      Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<bool>( d,
                                                          "IsUserRegistered" );
            }

            // Reaching this line means only that every field was assigned; it does not confirm
            // that any expected key was present.
            return true;
        }
        //------------------------------------------------------------------------
        /*!
            @brief JSON文字列に変換する
            @param deserializedObject 共有定義のオブジェクト
            @param isShorten デフォルトtrue。処理の高速化のため短縮名を使用する
            @return パラメータで指定されたオブジェクトのJSON文字列
        */
        public static string EncodeJsonString( Shared.PurchaseAuctionGacha.Response deserializedObject,
                                              bool isShorten = true )
        {
            // The string is MiniJSON's serialization of EncodeJsonObject's dictionary, so a null
            // response gives an empty JSON object and every key and omission rule of that method
            // applies to the text.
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
        public static Dictionary<string, object> EncodeJsonObject( Shared.PurchaseAuctionGacha.Response deserializedObject,
                                                                  bool isShorten = true )
        {
            Dictionary<string, object> encoded = new Dictionary<string, object>();

            // A null response yields an empty dictionary instead of an exception.
            if( deserializedObject == null )
                return encoded;

            if( isShorten )
            {
                // Enums are written through ToString(), so a defined value appears as its member
                // name rather than its number. Renaming an enum member therefore changes the wire
                // format.
                encoded.Add( "ErrorCode",
                             deserializedObject.ErrorCode.ToString() );
                // A nested object is added only when it is non-null, and it is encoded into its
                // own dictionary with the same isShorten. The result is a tree of dictionaries
                // that Json.Serialize turns into nested JSON objects.
                if( deserializedObject.AuctionGachaData != null )
                {
                    encoded.Add( "AuctionGachaData",
                                 Shared.JsonDeserializer_Shared_DataClass_AuctionGachaData.EncodeJsonObject( deserializedObject.AuctionGachaData,
                                                                                                             isShorten ) );
                }
                if( deserializedObject.AuctionGachaProgressData != null )
                {
                    encoded.Add( "AuctionGachaProgressData",
                                 Shared.JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject( deserializedObject.AuctionGachaProgressData,
                                                                                                                     isShorten ) );
                }
                // Bools and numbers are stored as invariant-culture strings. For example,
                // UseTicket true becomes "True" and ResultCash 2500 becomes "2500", so the output
                // does not depend on the current culture.
                encoded.Add( "UseTicket",
                              deserializedObject.UseTicket.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultCash",
                             deserializedObject.ResultCash.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultFreeCash",
                             deserializedObject.ResultFreeCash.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultAuctionVp",
                             deserializedObject.ResultAuctionVp.ToString( CultureInfo.InvariantCulture ) );
                // A null Ticket is left out entirely rather than written as JSON null.
                if( deserializedObject.Ticket != null )
                {
                    encoded.Add( "Ticket",
                                 Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject( deserializedObject.Ticket,
                                                                                                        isShorten ) );
                }
                encoded.Add( "Cost1Price",
                             deserializedObject.Cost1Price.ToString( CultureInfo.InvariantCulture ) );
                // Null strings are skipped as well. Among the common fields, only P, K and A can
                // be missing from the output, while the numeric, bool and enum keys are always
                // present.
                if( deserializedObject.ServicePath != null )
                {
                    encoded.Add( "P",
                                 deserializedObject.ServicePath );
                }
                // For example, RequestLatency 12, ProcessDelayMs 3, ProcessTimeMs 40 and
                // ResponseTimeMs 55 are written as L "12", D "3", T "40" and R "55".
                encoded.Add( "L",
                             deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "D",
                             deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "T",
                             deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "R",
                             deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "U",
                              deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                // B holds the BaseErrorCode name, written the same way as ErrorCode.
                encoded.Add( "B",
                             deserializedObject.BaseErrorCode.ToString() );
                if( deserializedObject.MessageKey != null )
                {
                    encoded.Add( "K",
                                 deserializedObject.MessageKey );
                }
                if( deserializedObject.MessageArg != null )
                {
                    encoded.Add( "A",
                                 deserializedObject.MessageArg );
                }
                // The mission array is added with no null check, unlike the nested objects.
                // EncodeArray gets the element encoder and isShorten, and its result is stored
                // under M whatever UpdatedMissionInfos holds.
                encoded.Add( "M",
                             BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos,
                                                                                               isShorten,
                                                                                               Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                // IsUserRegistered keeps its full key in both modes.
                encoded.Add( "IsUserRegistered",
                              deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            else
            {
                // The full-name branch writes the same values under the same null rules. Only the
                // ten common fields change keys, for example ServicePath instead of P and
                // UpdatedMissionInfos instead of M, so both branches must be edited together.
                encoded.Add( "ErrorCode",
                             deserializedObject.ErrorCode.ToString() );
                if( deserializedObject.AuctionGachaData != null )
                {
                    encoded.Add( "AuctionGachaData",
                                 Shared.JsonDeserializer_Shared_DataClass_AuctionGachaData.EncodeJsonObject( deserializedObject.AuctionGachaData,
                                                                                                             isShorten ) );
                }
                if( deserializedObject.AuctionGachaProgressData != null )
                {
                    encoded.Add( "AuctionGachaProgressData",
                                 Shared.JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject( deserializedObject.AuctionGachaProgressData,
                                                                                                                     isShorten ) );
                }
                // UseTicket, the Result fields and Cost1Price are written under the same keys as
                // in the shortened branch, so this part of the output is identical whichever mode
                // is chosen.
                encoded.Add( "UseTicket",
                              deserializedObject.UseTicket.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultCash",
                             deserializedObject.ResultCash.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultFreeCash",
                             deserializedObject.ResultFreeCash.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResultAuctionVp",
                             deserializedObject.ResultAuctionVp.ToString( CultureInfo.InvariantCulture ) );
                if( deserializedObject.Ticket != null )
                {
                    encoded.Add( "Ticket",
                                 Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject( deserializedObject.Ticket,
                                                                                                        isShorten ) );
                }
                encoded.Add( "Cost1Price",
                             deserializedObject.Cost1Price.ToString( CultureInfo.InvariantCulture ) );
                // ServicePath, MessageKey and MessageArg are again left out when null.
                if( deserializedObject.ServicePath != null )
                {
                    encoded.Add( "ServicePath",
                                 deserializedObject.ServicePath );
                }
                encoded.Add( "RequestLatency",
                             deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ProcessDelayMs",
                             deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ProcessTimeMs",
                             deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "ResponseTimeMs",
                             deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "NeedUpdateAsset",
                              deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                encoded.Add( "BaseErrorCode",
                             deserializedObject.BaseErrorCode.ToString() );
                if( deserializedObject.MessageKey != null )
                {
                    encoded.Add( "MessageKey",
                                 deserializedObject.MessageKey );
                }
                if( deserializedObject.MessageArg != null )
                {
                    encoded.Add( "MessageArg",
                                 deserializedObject.MessageArg );
                }
                // The nested objects and the mission array receive isShorten false here, so the
                // whole tree uses full names.
                encoded.Add( "UpdatedMissionInfos",
                             BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos,
                                                                                               isShorten,
                                                                                               Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                encoded.Add( "IsUserRegistered",
                              deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }

            return encoded;
        }
    }
}
