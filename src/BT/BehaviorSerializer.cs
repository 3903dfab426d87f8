/*
 * Fills an object's fields from string attributes by reflection: only public fields marked
 * SerializeField whose name matches an attribute key are set. Vector3 and Color values go through
 * SetAttributeCustom, enums through Enum.Parse, and all other types through Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BT
{
    public static class BehaviorSerializer
    {

        #region Public Methods

        public static void SetAttribute(Type type, object obj, Dictionary<string, string> attrDictionary)
        {
            // Any exception ends the whole loop silently, so fields after the one that failed keep
            // their defaults.
            try
            {
                // GetFields with no flags returns public instance and static fields only.
                foreach (var field in type.GetFields())
                {
                    var fieldType = field.FieldType;
                    
                    var attrs = field.GetCustomAttributes(typeof (SerializeField), true);
                    if (attrs.Length > 0 && attrDictionary.ContainsKey(field.Name))
                    {
                        var fieldValue = attrDictionary[field.Name];
                        if (SetAttributeCustom(obj, field, fieldValue) == true)
                            continue;

                        if (fieldType.IsEnum)
                        {
                            // Enum.Parse is case-sensitive here and throws on an unknown name.
                            field.SetValue(obj, Enum.Parse(fieldType, fieldValue));
                            continue;
                        }

                        // Convert.ChangeType uses the current culture, so a value such as "1.5"
                        // depends on the decimal separator of the running system.
                        field.SetValue(obj, Convert.ChangeType(fieldValue, fieldType));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Public Methods

        #region Incomplete

        /// <summary>
        /// Returns true only when it set the field; otherwise the caller falls back to the general
        /// conversions.
        /// </summary>
        public static bool SetAttributeCustom(object obj, FieldInfo field, string fieldValue)
        {
            var fieldType = field.FieldType;
            if (fieldType == typeof(Vector3))
            {
                // Example: "(1.0, 2.5, 3.0)" loses its parentheses and spaces, splits into three
                // parts and becomes Vector3(1, 2.5, 3); extra parts are ignored, and fewer than
                // three fall through.
                var str = fieldValue;
                str = str.Replace("(", string.Empty);
                str = str.Replace(")", string.Empty);
                str = str.Replace(" ", string.Empty);

                var values = str.Split(',');
                if (values.Length >= 3)
                {
                    // float.Parse throws on a part that is not a number, and the caller's catch
                    // absorbs it.
                    var x = float.Parse(values[0]);
                    var y = float.Parse(values[1]);
                    var z = float.Parse(values[2]);
                    field.SetValue(obj, Convert.ChangeType(new Vector3(x, y, z), fieldType));
                    return true;
                }


            }
            if (fieldType == typeof(Color))
            {
                // Example: "RGBA(1.000, 0.500, 0.000, 1.000)" gives r 1, g 0.5 and b 0; the fourth
                // part is ignored, and the three-argument Color constructor sets alpha to 1.
                var str = fieldValue;
                str = str.Replace("RGBA", string.Empty);
                str = str.Replace("(", string.Empty);
                str = str.Replace(")", string.Empty);
                str = str.Replace(" ", string.Empty);

                var values = str.Split(',');
                if (values.Length >= 3)
                {
                    var r= float.Parse(values[0]);
                    var g = float.Parse(values[1]);
                    var b = float.Parse(values[2]);
                    field.SetValue(obj, Convert.ChangeType(new Color(r, g, b), fieldType));
                    return true;
                }
            }
            

            return false;
        }

        #endregion Incomplete
    }
}
