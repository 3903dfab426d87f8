/*
 * Converts AvatarSkinData between MiniJSON text, an IDictionary form and a plain object.
 * ParseJsonObject(string) deserializes and validates the text, then hands the dictionary to the
 * IDictionary overload. That overload reads each property under a key identical to its name, using
 * ParseValue for scalars, ParseEnum for Owner and ParseArray for the two array fields.
 * EncodeJsonObject writes every scalar as a culture-invariant string, leaves out null strings, and
 * passes arrays to EncodeArray. EncodeJsonString is only Serialize applied to that dictionary. The
 * isShorten branches are copies of each other, so any key added or renamed must be changed in
 * both.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_AvatarSkinData
    {
        public static string GetServiceName()
        {
            // Returns string.Empty on every call. Nothing in this class reads the value.
            string result = string.Empty;
            return result;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Returns a new, empty dictionary whatever isPropertyToShorten is. So no property name
            // is mapped to any other key, which matches the parse and encode code using the
            // property names directly.
            Dictionary<string, string> result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out AvatarSkinData deserializedObject, bool isShorten = true)
        {
            // Deserialize output that is not an IDictionary becomes null through the as cast. A
            // JSON object with zero keys is rejected as well, so "{}" returns false instead of an
            // all-default AvatarSkinData.
            IDictionary idicData = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (idicData == null || idicData.Count == 0)
            {
                // The out value is always assigned, even on failure, so callers can use
                // deserializedObject without a null check whichever way the result goes.
                deserializedObject = new AvatarSkinData();
                return false;
            }

            return ParseJsonObject(idicData, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out AvatarSkinData deserializedObject, bool isShorten = true)
        {
            // Always returns true. Conversion of each key, including missing or wrongly typed
            // ones, is left to the BaseJsonDeserializer helpers, so a caller cannot tell a partly
            // filled object from a complete one by the return value.
            deserializedObject = new AvatarSkinData();
            if (isShorten)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
                // Owner is the only enum here. It goes through ParseEnum rather than ParseValue,
                // and EncodeJsonObject writes it back with ToString.
                deserializedObject.Owner = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarType>(d, "Owner");
                deserializedObject.BaseAvatar = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "BaseAvatar");
                // TokenItemNumber and Accessary are the two array properties. They use ParseArray
                // with their element types, Int32 and String respectively.
                deserializedObject.TokenItemNumber = BaseJsonDeserializer.ParseArray<System.Int32>(d, "TokenItemNumber");
                deserializedObject.TokenCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TokenCount");
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ItemNumber");
                deserializedObject.Character3D = BaseJsonDeserializer.ParseValue<System.String>(d, "Character3D");
                deserializedObject.LobbyMotionFileName = BaseJsonDeserializer.ParseValue<System.String>(d, "LobbyMotionFileName");
                deserializedObject.PortraitCardNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PortraitCardNumber");
                deserializedObject.SpineNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SpineNumber");
                deserializedObject.Accessary = BaseJsonDeserializer.ParseArray<System.String>(d, "Accessary");
                deserializedObject.AvatarSelectWidth = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectWidth");
                deserializedObject.AvatarSelectHeight = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectHeight");
                deserializedObject.AvatarSelectCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectCenterX");
                deserializedObject.AvatarSelectCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectCenterY");
                // The two spine scales are read as Single, unlike the integer sizes and centre
                // coordinates around them. Keep the type argument in step with the property type
                // if either changes.
                deserializedObject.AvatarSelectSpineScale = BaseJsonDeserializer.ParseValue<System.Single>(d, "AvatarSelectSpineScale");
                deserializedObject.AvatarSelectSpineCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectSpineCenterX");
                deserializedObject.AvatarSelectSpineCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectSpineCenterY");
                deserializedObject.AdventureSpineScale = BaseJsonDeserializer.ParseValue<System.Single>(d, "AdventureSpineScale");
                deserializedObject.AdventureFlipHorizontal = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AdventureFlipHorizontal");
                deserializedObject.AdventureSpineCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AdventureSpineCenterX");
                deserializedObject.AdventureSpineCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AdventureSpineCenterY");
                deserializedObject.Icon = BaseJsonDeserializer.ParseValue<System.String>(d, "Icon");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
                deserializedObject.Owner = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarType>(d, "Owner");
                deserializedObject.BaseAvatar = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "BaseAvatar");
                deserializedObject.TokenItemNumber = BaseJsonDeserializer.ParseArray<System.Int32>(d, "TokenItemNumber");
                deserializedObject.TokenCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TokenCount");
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ItemNumber");
                deserializedObject.Character3D = BaseJsonDeserializer.ParseValue<System.String>(d, "Character3D");
                deserializedObject.LobbyMotionFileName = BaseJsonDeserializer.ParseValue<System.String>(d, "LobbyMotionFileName");
                deserializedObject.PortraitCardNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PortraitCardNumber");
                deserializedObject.SpineNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SpineNumber");
                deserializedObject.Accessary = BaseJsonDeserializer.ParseArray<System.String>(d, "Accessary");
                deserializedObject.AvatarSelectWidth = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectWidth");
                deserializedObject.AvatarSelectHeight = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectHeight");
                deserializedObject.AvatarSelectCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectCenterX");
                deserializedObject.AvatarSelectCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectCenterY");
                deserializedObject.AvatarSelectSpineScale = BaseJsonDeserializer.ParseValue<System.Single>(d, "AvatarSelectSpineScale");
                deserializedObject.AvatarSelectSpineCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectSpineCenterX");
                deserializedObject.AvatarSelectSpineCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarSelectSpineCenterY");
                deserializedObject.AdventureSpineScale = BaseJsonDeserializer.ParseValue<System.Single>(d, "AdventureSpineScale");
                deserializedObject.AdventureFlipHorizontal = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AdventureFlipHorizontal");
                deserializedObject.AdventureSpineCenterX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AdventureSpineCenterX");
                deserializedObject.AdventureSpineCenterY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AdventureSpineCenterY");
                deserializedObject.Icon = BaseJsonDeserializer.ParseValue<System.String>(d, "Icon");
            }

            return true;
        }

        public static string EncodeJsonString(AvatarSkinData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(AvatarSkinData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // A null record gives an empty dictionary, so EncodeJsonString(null) yields an empty
            // JSON object.
            if (deserializedObject == null)
            {
                return result;
            }

            if (isShorten)
            {
                // Numbers are stored as strings, not numeric JSON values. InvariantCulture keeps
                // the output independent of the machine locale: Index 42 becomes "42", and a spine
                // scale of 1.5 becomes "1.5" even where the current culture would write "1,5".
                result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out of the dictionary entirely instead of being written as
                // JSON null. The same rule applies to Character3D, LobbyMotionFileName and Icon
                // below.
                if (deserializedObject.Name != null)
                {
                    result.Add("Name", deserializedObject.Name);
                }

                result.Add("Owner", deserializedObject.Owner.ToString());
                // bool.ToString with a format provider gives "True" or "False", capitalised, not
                // the JSON literals true and false.
                result.Add("BaseAvatar", deserializedObject.BaseAvatar.ToString(CultureInfo.InvariantCulture));
                // Arrays are passed to EncodeArray as they are, without the null check used for
                // the string fields.
                result.Add("TokenItemNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.TokenItemNumber));
                result.Add("TokenCount", deserializedObject.TokenCount.ToString(CultureInfo.InvariantCulture));
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Character3D != null)
                {
                    result.Add("Character3D", deserializedObject.Character3D);
                }

                if (deserializedObject.LobbyMotionFileName != null)
                {
                    result.Add("LobbyMotionFileName", deserializedObject.LobbyMotionFileName);
                }

                result.Add("PortraitCardNumber", deserializedObject.PortraitCardNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("SpineNumber", deserializedObject.SpineNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("Accessary", BaseJsonDeserializer.EncodeArray(deserializedObject.Accessary));
                result.Add("AvatarSelectWidth", deserializedObject.AvatarSelectWidth.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectHeight", deserializedObject.AvatarSelectHeight.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectCenterX", deserializedObject.AvatarSelectCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectCenterY", deserializedObject.AvatarSelectCenterY.ToString(CultureInfo.InvariantCulture));
                // A Single is formatted with its default round-trip-style text under
                // InvariantCulture, for example 0.75f becomes "0.75".
                result.Add("AvatarSelectSpineScale", deserializedObject.AvatarSelectSpineScale.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectSpineCenterX", deserializedObject.AvatarSelectSpineCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectSpineCenterY", deserializedObject.AvatarSelectSpineCenterY.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineScale", deserializedObject.AdventureSpineScale.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureFlipHorizontal", deserializedObject.AdventureFlipHorizontal.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineCenterX", deserializedObject.AdventureSpineCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineCenterY", deserializedObject.AdventureSpineCenterY.ToString(CultureInfo.InvariantCulture));
                // Icon is the last key. Dictionary.Add would throw on a repeated key, but each key
                // is added only once per branch.
                if (deserializedObject.Icon != null)
                {
                    result.Add("Icon", deserializedObject.Icon);
                }
            }
            else
            {
                // This branch repeats the one above key for key, so isShorten has no effect on the
                // encoded output.
                result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Name != null)
                {
                    result.Add("Name", deserializedObject.Name);
                }

                result.Add("Owner", deserializedObject.Owner.ToString());
                result.Add("BaseAvatar", deserializedObject.BaseAvatar.ToString(CultureInfo.InvariantCulture));
                result.Add("TokenItemNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.TokenItemNumber));
                result.Add("TokenCount", deserializedObject.TokenCount.ToString(CultureInfo.InvariantCulture));
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Character3D != null)
                {
                    result.Add("Character3D", deserializedObject.Character3D);
                }

                if (deserializedObject.LobbyMotionFileName != null)
                {
                    result.Add("LobbyMotionFileName", deserializedObject.LobbyMotionFileName);
                }

                result.Add("PortraitCardNumber", deserializedObject.PortraitCardNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("SpineNumber", deserializedObject.SpineNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("Accessary", BaseJsonDeserializer.EncodeArray(deserializedObject.Accessary));
                result.Add("AvatarSelectWidth", deserializedObject.AvatarSelectWidth.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectHeight", deserializedObject.AvatarSelectHeight.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectCenterX", deserializedObject.AvatarSelectCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectCenterY", deserializedObject.AvatarSelectCenterY.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectSpineScale", deserializedObject.AvatarSelectSpineScale.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectSpineCenterX", deserializedObject.AvatarSelectSpineCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AvatarSelectSpineCenterY", deserializedObject.AvatarSelectSpineCenterY.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineScale", deserializedObject.AdventureSpineScale.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureFlipHorizontal", deserializedObject.AdventureFlipHorizontal.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineCenterX", deserializedObject.AdventureSpineCenterX.ToString(CultureInfo.InvariantCulture));
                result.Add("AdventureSpineCenterY", deserializedObject.AdventureSpineCenterY.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Icon != null)
                {
                    result.Add("Icon", deserializedObject.Icon);
                }
            }

            return result;
        }
    }
}
