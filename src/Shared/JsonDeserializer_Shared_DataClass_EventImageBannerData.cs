/*
 * Maps Shared.DataClass.EventImageBannerData to and from MiniJSON dictionaries, with one key per
 * property. The type has twenty-one string fields including Name, a long UpdatedTimeMs, an int
 * Index, and long StartTime and EndTime. ParseJsonObject(string) deserializes the text and passes
 * any non-empty object to the IDictionary overload, which copies each key into a fresh instance.
 * EncodeJsonObject builds the reverse dictionary, skipping null strings and writing numbers as
 * invariant-culture strings, and EncodeJsonString serializes it. Both isShorten branches use the
 * same key names in the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EventImageBannerData {
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary<string, string> tDict = new Dictionary<string, string> ();

			if (isPropertyToShorten) {
			} else {
			}

			return tDict;
		}

		/// <summary>
		/// Parses JSON text into a new instance: it returns false for text that does not yield a
		/// non-empty JSON object, and otherwise returns the result of the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.EventImageBannerData deserializedObject, bool isShorten = true)
		{
		    // MiniJSON returns JSON objects as dictionaries, so the as-cast turns an array or
		    // scalar root into null. That null is rejected together with an empty object, so "{}"
		    // also returns false.
		    System.Collections.IDictionary tDic = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (tDic == null || tDic.Count == 0) {
				// On failure the out value is still a new, default-constructed instance, so
				// callers do not receive null from either path.
				deserializedObject = new Shared.DataClass.EventImageBannerData ();
				return false;
			}

			return ParseJsonObject (tDic, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.DataClass.EventImageBannerData deserializedObject, bool isShorten = true)
		{
			// Every property is assigned from d in a fixed order, and any keys in d that are not
			// listed here are ignored.
			deserializedObject = new Shared.DataClass.EventImageBannerData ();

			if (isShorten) {

				// String fields are read with ParseValue<string>; BaseJsonDeserializer, not this
				// method, decides what a field gets when its key is missing.
				deserializedObject.PremiumBanner = BaseJsonDeserializer.ParseValue<string>(d, "PremiumBanner");

				deserializedObject.AuctionBanner = BaseJsonDeserializer.ParseValue<string>(d, "AuctionBanner");

				deserializedObject.SummonBanner = BaseJsonDeserializer.ParseValue<string>(d, "SummonBanner");

				deserializedObject.WorldbossBanner = BaseJsonDeserializer.ParseValue<string>(d, "WorldbossBanner");

				deserializedObject.DailyCheckBanner = BaseJsonDeserializer.ParseValue<string>(d, "DailyCheckBanner");

				deserializedObject.Custom1Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom1Banner");

				deserializedObject.Custom2Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom2Banner");

				deserializedObject.Custom3Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom3Banner");

				deserializedObject.Custom4Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom4Banner");

				deserializedObject.Custom5Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom5Banner");

				deserializedObject.Custom6Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom6Banner");

				deserializedObject.Custom7Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom7Banner");

				deserializedObject.Custom8Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom8Banner");

				deserializedObject.Custom9Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom9Banner");

				deserializedObject.Custom10Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom10Banner");

				// Auction, Premium, Premium11 and Friend are plain string keys separate from the
				// *Banner keys above, and each one maps to its own property.
				deserializedObject.Auction = BaseJsonDeserializer.ParseValue<string>(d, "Auction");

				deserializedObject.Premium = BaseJsonDeserializer.ParseValue<string>(d, "Premium");

				deserializedObject.Premium11 = BaseJsonDeserializer.ParseValue<string>(d, "Premium11");

				deserializedObject.Friend = BaseJsonDeserializer.ParseValue<string>(d, "Friend");

				// UpdatedTimeMs sits among the string fields and is read as a long, like StartTime
				// and EndTime.
				deserializedObject.UpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "UpdatedTimeMs");

				deserializedObject.Comic = BaseJsonDeserializer.ParseValue<string>(d, "Comic");

				// Index is the only int field; it is encoded back as a plain digit string such as
				// "3".
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");

				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");


			} else {

				// This branch duplicates the shortened one key for key, so a field added to one
				// branch must also be added here or it will round-trip for only one isShorten
				// value.
				deserializedObject.PremiumBanner = BaseJsonDeserializer.ParseValue<string>(d, "PremiumBanner");

				deserializedObject.AuctionBanner = BaseJsonDeserializer.ParseValue<string>(d, "AuctionBanner");

				deserializedObject.SummonBanner = BaseJsonDeserializer.ParseValue<string>(d, "SummonBanner");

				deserializedObject.WorldbossBanner = BaseJsonDeserializer.ParseValue<string>(d, "WorldbossBanner");

				deserializedObject.DailyCheckBanner = BaseJsonDeserializer.ParseValue<string>(d, "DailyCheckBanner");

				deserializedObject.Custom1Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom1Banner");

				deserializedObject.Custom2Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom2Banner");

				deserializedObject.Custom3Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom3Banner");

				deserializedObject.Custom4Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom4Banner");

				deserializedObject.Custom5Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom5Banner");

				deserializedObject.Custom6Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom6Banner");

				deserializedObject.Custom7Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom7Banner");

				deserializedObject.Custom8Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom8Banner");

				deserializedObject.Custom9Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom9Banner");

				deserializedObject.Custom10Banner = BaseJsonDeserializer.ParseValue<string>(d, "Custom10Banner");

				deserializedObject.Auction = BaseJsonDeserializer.ParseValue<string>(d, "Auction");

				deserializedObject.Premium = BaseJsonDeserializer.ParseValue<string>(d, "Premium");

				deserializedObject.Premium11 = BaseJsonDeserializer.ParseValue<string>(d, "Premium11");

				deserializedObject.Friend = BaseJsonDeserializer.ParseValue<string>(d, "Friend");

				deserializedObject.UpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "UpdatedTimeMs");

				deserializedObject.Comic = BaseJsonDeserializer.ParseValue<string>(d, "Comic");

				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");

				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");



			}

			// Returns true regardless of which keys were found; failure is reported only by the
			// string overload.
			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.EventImageBannerData deserializedObject, bool isShorten = true)
		{
			// Passes isShorten through; since both encoder branches match, the JSON text is the
			// same for either value.
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject (Shared.DataClass.EventImageBannerData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tDic = new Dictionary<string, object> ();
			// A null input encodes to an empty dictionary, which serializes to "{}"; feeding that
			// back to the string overload of ParseJsonObject returns false.
			if (deserializedObject == null)
				return tDic;

			if (isShorten) {

				// Each string is added only when it is non-null. An instance with only
				// PremiumBanner set therefore produces PremiumBanner plus the four always-written
				// numeric keys, five entries in all.
				if (deserializedObject.PremiumBanner != null)
					tDic.Add ("PremiumBanner", deserializedObject.PremiumBanner);

				if (deserializedObject.AuctionBanner != null)
					tDic.Add ("AuctionBanner", deserializedObject.AuctionBanner);

				if (deserializedObject.SummonBanner != null)
					tDic.Add ("SummonBanner", deserializedObject.SummonBanner);

				if (deserializedObject.WorldbossBanner != null)
					tDic.Add ("WorldbossBanner", deserializedObject.WorldbossBanner);

				if (deserializedObject.DailyCheckBanner != null)
					tDic.Add ("DailyCheckBanner", deserializedObject.DailyCheckBanner);

				if (deserializedObject.Custom1Banner != null)
					tDic.Add ("Custom1Banner", deserializedObject.Custom1Banner);

				if (deserializedObject.Custom2Banner != null)
					tDic.Add ("Custom2Banner", deserializedObject.Custom2Banner);

				if (deserializedObject.Custom3Banner != null)
					tDic.Add ("Custom3Banner", deserializedObject.Custom3Banner);

				if (deserializedObject.Custom4Banner != null)
					tDic.Add ("Custom4Banner", deserializedObject.Custom4Banner);

				if (deserializedObject.Custom5Banner != null)
					tDic.Add ("Custom5Banner", deserializedObject.Custom5Banner);

				if (deserializedObject.Custom6Banner != null)
					tDic.Add ("Custom6Banner", deserializedObject.Custom6Banner);

				if (deserializedObject.Custom7Banner != null)
					tDic.Add ("Custom7Banner", deserializedObject.Custom7Banner);

				if (deserializedObject.Custom8Banner != null)
					tDic.Add ("Custom8Banner", deserializedObject.Custom8Banner);

				if (deserializedObject.Custom9Banner != null)
					tDic.Add ("Custom9Banner", deserializedObject.Custom9Banner);

				if (deserializedObject.Custom10Banner != null)
					tDic.Add ("Custom10Banner", deserializedObject.Custom10Banner);

				if (deserializedObject.Auction != null)
					tDic.Add ("Auction", deserializedObject.Auction);

				if (deserializedObject.Premium != null)
					tDic.Add ("Premium", deserializedObject.Premium);

				if (deserializedObject.Premium11 != null)
					tDic.Add ("Premium11", deserializedObject.Premium11);

				if (deserializedObject.Friend != null)
					tDic.Add ("Friend", deserializedObject.Friend);

				// Numeric fields are always written, even when zero, so an UpdatedTimeMs of 0
				// appears as "0", while a null Comic below leaves no key at all.
				tDic.Add ("UpdatedTimeMs", deserializedObject.UpdatedTimeMs.ToString (CultureInfo.InvariantCulture));

				if (deserializedObject.Comic != null)
					tDic.Add ("Comic", deserializedObject.Comic);

				tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

				if (deserializedObject.Name != null)
					tDic.Add ("Name", deserializedObject.Name);

				// StartTime and EndTime go out as strings, so 5000 becomes "5000" and readers of
				// the JSON text see quoted numbers rather than JSON numbers.
				tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));


				// The early return keeps the shortened path from falling through and adding every
				// key a second time, which Dictionary.Add would reject with an ArgumentException.
				return tDic;
			}

			// The non-shortened path below repeats the same null checks and conversions as the
			// block above.
			if (deserializedObject.PremiumBanner != null)
				tDic.Add ("PremiumBanner", deserializedObject.PremiumBanner);

			if (deserializedObject.AuctionBanner != null)
				tDic.Add ("AuctionBanner", deserializedObject.AuctionBanner);

			if (deserializedObject.SummonBanner != null)
				tDic.Add ("SummonBanner", deserializedObject.SummonBanner);

			if (deserializedObject.WorldbossBanner != null)
				tDic.Add ("WorldbossBanner", deserializedObject.WorldbossBanner);

			if (deserializedObject.DailyCheckBanner != null)
				tDic.Add ("DailyCheckBanner", deserializedObject.DailyCheckBanner);

			if (deserializedObject.Custom1Banner != null)
				tDic.Add ("Custom1Banner", deserializedObject.Custom1Banner);

			if (deserializedObject.Custom2Banner != null)
				tDic.Add ("Custom2Banner", deserializedObject.Custom2Banner);

			if (deserializedObject.Custom3Banner != null)
				tDic.Add ("Custom3Banner", deserializedObject.Custom3Banner);

			if (deserializedObject.Custom4Banner != null)
				tDic.Add ("Custom4Banner", deserializedObject.Custom4Banner);

			if (deserializedObject.Custom5Banner != null)
				tDic.Add ("Custom5Banner", deserializedObject.Custom5Banner);

			if (deserializedObject.Custom6Banner != null)
				tDic.Add ("Custom6Banner", deserializedObject.Custom6Banner);

			if (deserializedObject.Custom7Banner != null)
				tDic.Add ("Custom7Banner", deserializedObject.Custom7Banner);

			if (deserializedObject.Custom8Banner != null)
				tDic.Add ("Custom8Banner", deserializedObject.Custom8Banner);

			if (deserializedObject.Custom9Banner != null)
				tDic.Add ("Custom9Banner", deserializedObject.Custom9Banner);

			if (deserializedObject.Custom10Banner != null)
				tDic.Add ("Custom10Banner", deserializedObject.Custom10Banner);

			if (deserializedObject.Auction != null)
				tDic.Add ("Auction", deserializedObject.Auction);

			if (deserializedObject.Premium != null)
				tDic.Add ("Premium", deserializedObject.Premium);

			if (deserializedObject.Premium11 != null)
				tDic.Add ("Premium11", deserializedObject.Premium11);

			if (deserializedObject.Friend != null)
				tDic.Add ("Friend", deserializedObject.Friend);

			// UpdatedTimeMs stays between Friend and Comic here too, which keeps the key insertion
			// order identical in both branches.
			tDic.Add ("UpdatedTimeMs", deserializedObject.UpdatedTimeMs.ToString (CultureInfo.InvariantCulture));

			if (deserializedObject.Comic != null)
				tDic.Add ("Comic", deserializedObject.Comic);

			tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

			if (deserializedObject.Name != null)
				tDic.Add ("Name", deserializedObject.Name);

			tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));



			return tDic;
		}
	}
}
