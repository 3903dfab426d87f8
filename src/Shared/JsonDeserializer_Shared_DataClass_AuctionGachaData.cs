/*
 * Converts AuctionGachaData between JSON text, MiniJSON dictionaries and the typed object, in both
 * directions. Parsing text goes through MiniJSON.Json.Deserialize and then the dictionary overload
 * of ParseJsonObject. That overload reads each field by key through BaseJsonDeserializer and hands
 * the Rewards array to the AuctionGachaReward mapper. Encoding runs the same path backwards:
 * EncodeJsonObject builds a dictionary and EncodeJsonString serializes it. Both isShorten branches
 * use identical key names, so the flag's only effect is being passed on to the reward mapper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_AuctionGachaData
	{
		/// <summary>
		/// Always returns an empty string, so callers get no service name from this mapper.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Both branches are empty, so the result is a new empty dictionary for either flag value;
		/// no key of this type has a short alias.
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
			out global::Shared.DataClass.AuctionGachaData deserializedObject,
			bool isShorten = true )
		{
			// The as-cast yields null when the text decodes to something other than an object,
			// such as an array or a bare value.
			var d = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// An empty object also counts as failure: "{}" gives false with a default instance,
			// even though the dictionary overload would accept it. In both failure cases the out
			// value is a usable instance, not null.
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new global::Shared.DataClass.AuctionGachaData();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Always returns true and always allocates a new instance. What a missing or mistyped key
		/// produces is decided by BaseJsonDeserializer, not here.
		/// </summary>
		public static bool ParseJsonObject(
			IDictionary d,
			out global::Shared.DataClass.AuctionGachaData deserializedObject,
			bool isShorten = true )
		{
			deserializedObject = new global::Shared.DataClass.AuctionGachaData();
			// Both branches read the same keys, so a new field must be added to both.
			if( isShorten )
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<int>( d, "Id" );
				deserializedObject.StartsMs = BaseJsonDeserializer.ParseValue<long>( d, "StartsMs" );
				deserializedObject.RoundCount = BaseJsonDeserializer.ParseValue<int>( d, "RoundCount" );
				deserializedObject.RoundTimeSecond = BaseJsonDeserializer.ParseValue<int>( d, "RoundTimeSecond" );
				deserializedObject.PauseTimeSecond = BaseJsonDeserializer.ParseValue<int>( d, "PauseTimeSecond" );
				deserializedObject.RoundCubeCount = BaseJsonDeserializer.ParseValue<int>( d, "RoundCubeCount" );
				deserializedObject.RoundCubePrice = BaseJsonDeserializer.ParseValue<int>( d, "RoundCubePrice" );
				// isShorten is forwarded so each reward element is decoded with the same key style
				// as this object.
				deserializedObject.Rewards = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.AuctionGachaReward>( d, "Rewards", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaReward.ParseJsonObject );
				// These last four keys are the same ones the EventBaseData mapper reads.
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>( d, "StartTime" );
				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>( d, "EndTime" );
			}
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<int>( d, "Id" );
				deserializedObject.StartsMs = BaseJsonDeserializer.ParseValue<long>( d, "StartsMs" );
				deserializedObject.RoundCount = BaseJsonDeserializer.ParseValue<int>( d, "RoundCount" );
				deserializedObject.RoundTimeSecond = BaseJsonDeserializer.ParseValue<int>( d, "RoundTimeSecond" );
				deserializedObject.PauseTimeSecond = BaseJsonDeserializer.ParseValue<int>( d, "PauseTimeSecond" );
				deserializedObject.RoundCubeCount = BaseJsonDeserializer.ParseValue<int>( d, "RoundCubeCount" );
				deserializedObject.RoundCubePrice = BaseJsonDeserializer.ParseValue<int>( d, "RoundCubePrice" );
				deserializedObject.Rewards = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.AuctionGachaReward>( d, "Rewards", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaReward.ParseJsonObject );
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>( d, "StartTime" );
				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>( d, "EndTime" );
			}

			return true;
		}

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject. A null object becomes "{}", which
		/// ParseJsonObject(string) then reports as false.
		/// </summary>
		public static string EncodeJsonString( global::Shared.DataClass.AuctionGachaData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( JsonDeserializer_Shared_DataClass_AuctionGachaData.EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string, object> EncodeJsonObject( global::Shared.DataClass.AuctionGachaData deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			if( deserializedObject == null ) { return d; }

			if( isShorten )
			{
				// Numbers are stored as strings formatted with the invariant culture, so Id 1500
				// becomes "1500" whatever the thread's culture is.
				d.Add( "Id", deserializedObject.Id.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "StartsMs", deserializedObject.StartsMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCount", deserializedObject.RoundCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundTimeSecond", deserializedObject.RoundTimeSecond.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "PauseTimeSecond", deserializedObject.PauseTimeSecond.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCubeCount", deserializedObject.RoundCubeCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCubePrice", deserializedObject.RoundCubePrice.ToString( NumberFormatInfo.InvariantInfo ) );
				// Rewards is always added, and each element goes through the reward mapper's
				// EncodeJsonObject with the same isShorten.
				d.Add( "Rewards", BaseJsonDeserializer.EncodeArray( deserializedObject.Rewards, isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaReward.EncodeJsonObject ) );
				d.Add( "Index", deserializedObject.Index.ToString( NumberFormatInfo.InvariantInfo ) );
				// A null Name is left out rather than written as null, so the Name key appears
				// only when there is a value.
				if( deserializedObject.Name != null ) { d.Add( "Name", deserializedObject.Name ); }
				d.Add( "StartTime", deserializedObject.StartTime.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "EndTime", deserializedObject.EndTime.ToString( NumberFormatInfo.InvariantInfo ) );
			}
			else
			{
				d.Add( "Id", deserializedObject.Id.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "StartsMs", deserializedObject.StartsMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCount", deserializedObject.RoundCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundTimeSecond", deserializedObject.RoundTimeSecond.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "PauseTimeSecond", deserializedObject.PauseTimeSecond.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCubeCount", deserializedObject.RoundCubeCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "RoundCubePrice", deserializedObject.RoundCubePrice.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "Rewards", BaseJsonDeserializer.EncodeArray( deserializedObject.Rewards, isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaReward.EncodeJsonObject ) );
				d.Add( "Index", deserializedObject.Index.ToString( NumberFormatInfo.InvariantInfo ) );
				if( deserializedObject.Name != null ) { d.Add( "Name", deserializedObject.Name ); }
				d.Add( "StartTime", deserializedObject.StartTime.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "EndTime", deserializedObject.EndTime.ToString( NumberFormatInfo.InvariantInfo ) );
			}

			return d;
		}
	}
}
