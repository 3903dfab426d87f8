/*
 * Maps EventBaseData, with its Index, Name, StartTime and EndTime, to and from JSON text and
 * dictionaries. ParseJsonObject(string) decodes the text with MiniJSON and defers to the
 * dictionary overload. EncodeJsonString serializes the dictionary that EncodeJsonObject builds.
 * Both isShorten branches use identical keys and there are no nested objects, so the flag changes
 * nothing here.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_EventBaseData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns an empty dictionary for either flag value, since no key has a short alias.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if( isPropertyToShorten )
			{
			}
			else
			{
			}

			return d;
		}

		public static bool ParseJsonObject(
			string jsonString,
			out global::Shared.DataClass.EventBaseData deserializedObject,
			bool isShorten = true )
		{
			var d = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Input that is not an object, or is "{}", gives false together with a fresh default
			// instance, so the out value is usable either way.
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new global::Shared.DataClass.EventBaseData();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_EventBaseData.ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Returns true for any dictionary it is given. How missing keys are handled is left to
		/// BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(
			IDictionary d,
			out global::Shared.DataClass.EventBaseData deserializedObject,
			bool isShorten = true )
		{
			deserializedObject = new global::Shared.DataClass.EventBaseData();
			if( isShorten )
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>( d, "StartTime" );
				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>( d, "EndTime" );
			}
			else
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>( d, "StartTime" );
				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>( d, "EndTime" );
			}

			return true;
		}

		public static string EncodeJsonString( global::Shared.DataClass.EventBaseData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( JsonDeserializer_Shared_DataClass_EventBaseData.EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string, object> EncodeJsonObject( global::Shared.DataClass.EventBaseData deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			// Null input gives an empty dictionary, which serializes as "{}".
			if( deserializedObject == null ) { return d; }

			if( isShorten )
			{
				// Integers are written as invariant-culture strings, so StartTime 0 becomes "0". A
				// null Name is left out instead of being stored.
				d.Add( "Index", deserializedObject.Index.ToString( NumberFormatInfo.InvariantInfo ) );
				if( deserializedObject.Name != null ) { d.Add( "Name", deserializedObject.Name ); }
				d.Add( "StartTime", deserializedObject.StartTime.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "EndTime", deserializedObject.EndTime.ToString( NumberFormatInfo.InvariantInfo ) );
			}
			else
			{
				d.Add( "Index", deserializedObject.Index.ToString( NumberFormatInfo.InvariantInfo ) );
				if( deserializedObject.Name != null ) { d.Add( "Name", deserializedObject.Name ); }
				d.Add( "StartTime", deserializedObject.StartTime.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "EndTime", deserializedObject.EndTime.ToString( NumberFormatInfo.InvariantInfo ) );
			}

			return d;
		}
	}
}
