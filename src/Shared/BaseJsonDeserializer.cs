/*
 * Static helpers that read typed values out of already-decoded JSON dictionaries, and turn arrays
 * back into lists ready for encoding. Every read goes through To, which casts or converts a raw
 * object and turns conversion errors into default values. The ParseJsonObject overloads,
 * ParseValue, ParseEnum and both ParseArray forms build on To. Nested objects are handed to a
 * caller-supplied ParserDelegate. Failures mostly come back as null, 0 or default(T) rather than
 * as exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public class BaseJsonDeserializer
    {
        /// <summary>
        /// A parser returns false on failure and gives its result through value. ParseArray and
        /// ParseClass pass isShorten through unchanged, and EncodeArray does the same with the
        /// encoder's flag.
        /// </summary>
        public delegate bool ParserDelegate<T>(IDictionary dictionary, out T value, bool isShorten);
        public delegate Dictionary<string, object> EncoderDelegate<T>(T value, bool isShorten);

        #region parser

        /// <summary>
        /// True for the eleven integral and floating-point type codes, Decimal included. Char and
        /// Boolean count as non-numeric, and null gives false.
        /// </summary>
        public static bool IsNumericType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;

                case TypeCode.Object:
                    // Nullable<T> reports TypeCode.Object, so the underlying type is unwrapped and
                    // tested. int? recurses to Int32 and gives true, while any other object type
                    // gives false.
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        return IsNumericType(Nullable.GetUnderlyingType(type));
                    }
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Converts a raw JSON value to T and never throws. Any exception, whether from a failed
        /// cast or a failed conversion, yields default(T).
        /// </summary>
        public static T To<T>(object value)
        {
            try
            {
                // Reference types are cast, not converted. A boxed long read as string or
                // IDictionary fails the cast and comes back as null.
                if (typeof(T).IsClass || typeof(T).IsInterface)
                {
                    return (T)value;
                }
                else
                {
                    // Value types go through Convert.ChangeType. A boxed long 5 becomes int 5 and
                    // the string "12" becomes 12, while "x", null or a long above int.MaxValue
                    // throw and end as 0.
                    return (T)Convert.ChangeType(value, typeof(T));
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// To already catches conversion errors, so this catch runs only when reading
        /// dictionary[key] itself throws, for example on a null dictionary. Whether a missing key
        /// throws depends on the IDictionary implementation. An unconvertible value still returns
        /// true with value 0, and the overloads below behave the same way.
        /// </summary>
        public static bool ParseJsonObject(IDictionary dictionary, string key, out long value)
        {
            try
            {
                value = To<long>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = 0;
                return false;
            }
        }

        public static bool ParseJsonObject(IDictionary dictionary, string key, out int value)
        {
            try
            {
                value = To<int>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = 0;
                return false;
            }
        }

        public static bool ParseJsonObject(IDictionary dictionary, string key, out short value)
        {
            try
            {
                value = To<short>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// A non-string value such as a number fails To's cast and returns true with null. The
        /// catch path sets string.Empty instead.
        /// </summary>
        public static bool ParseJsonObject(IDictionary dictionary, string key, out string value)
        {
            try
            {
                value = To<string>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = string.Empty;
                return false;
            }
        }

        public static bool ParseJsonObject(IDictionary dictionary, string key, out IDictionary value)
        {
            try
            {
                value = To<IDictionary>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }

        public static bool ParseJsonObject(IDictionary dictionary, string key, out IList value)
        {
            try
            {
                value = To<IList>(dictionary[key]);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Reads the list at key and runs parser on each element. It returns null when the list
        /// can't be read or is null, or as soon as any element fails: three elements with the
        /// second failing give null, not a partial array. An empty list gives an empty array.
        /// </summary>
        public static T[] ParseArray<T>(IDictionary dictionary, string key, bool isShorten, ParserDelegate<T> parser) where T : class
        {
            List<T> list = new List<T>();

            IList sub_list;

            if (!ParseJsonObject(dictionary, key, out sub_list))
            {
                return null;
            }

            if (sub_list == null)
            {
                return null;
            }

            // The foreach casts each element to IDictionary, so elements are expected to be JSON
            // objects.
            foreach (IDictionary sub_fragment in sub_list)
            {
                T sunSerializable;

                if (!parser(sub_fragment, out sunSerializable, isShorten))
                {
                    return null;
                }

                list.Add(sunSerializable);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Element-wise form for simple values. Each item goes through To, so a bad item becomes
        /// default(T) instead of aborting: [1, "x", 3] read as int gives [1, 0, 3].
        /// </summary>
        public static T[] ParseArray<T>(IDictionary dictionary, string key)
        {
            List<T> list = new List<T>();

            IList sub_list;

            if (!ParseJsonObject(dictionary, key, out sub_list))
            {
                return null;
            }

            if (sub_list == null)
            {
                return null;
            }

            foreach (object value in sub_list)
            {
                list.Add(To<T>(value));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Reads one nested object at key and hands it to parser. A missing or non-dictionary
        /// value, a parser returning false, or any exception all yield null.
        /// </summary>
        public static T ParseClass<T>(IDictionary dictionary, string key, bool isShorten, ParserDelegate<T> parser) where T : class
        {
            try
            {
                T sunSerializable;

                IDictionary subDictionary = To<IDictionary>(dictionary[key]);

                if (subDictionary == null)
                {
                    return null;
                }

                if (!parser(subDictionary, out sunSerializable, isShorten))
                {
                    return null;
                }

                return sunSerializable;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Same as To, with the dictionary lookup also guarded, so any failure gives default(T).
        /// </summary>
        public static T ParseValue<T>(IDictionary dictionary, string key)
        {
            try
            {
                return To<T>(dictionary[key]);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The stored value is read as a string and parsed case-sensitively, by name or by numeric
        /// text such as "2". A value stored as a JSON number fails To's string cast and becomes
        /// null. Enum.Parse then throws, so the result is default(T).
        /// </summary>
        public static T ParseEnum<T>(IDictionary dictionary, string key) where T : struct
        {
            try
            {
                string enumString = To<string>(dictionary[key]);

                return (T)Enum.Parse(typeof(T), enumString);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        #endregion

        #region encoder

        /// <summary>
        /// Encodes every element as its ToString text, so int[] {1, 2} becomes ["1", "2"], which
        /// ParseArray&lt;int&gt; reads back through Convert.ChangeType. A null array gives an empty
        /// list.
        /// </summary>
        public static List<object> EncodeArray<T>(T[] array)
        {
            var list = new List<object>();

            if (array != null)
            {
                foreach (var item in array)
                {
                    list.Add(item.ToString());
                }
            }

            return list;
        }

        /// <summary>
        /// Encodes each element through encoder, passing isShorten on. A null array gives an empty
        /// list, not null.
        /// </summary>
        public static List<object> EncodeArray<T>(T[] array, bool isShorten, EncoderDelegate<T> encoder)
        {
            var list = new List<object>();

            if (array != null)
            {
                foreach (var item in array)
                {
                    list.Add(encoder(item, isShorten));
                }
            }

            return list;
        }



        #endregion
    }
}
