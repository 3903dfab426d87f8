/*
 * Converts OptionData settings records to and from MiniJSON values. A JSON string goes through
 * Json.Deserialize and, when it yields a non-empty dictionary, the IDictionary overload fills a
 * new record key by key with BaseJsonDeserializer.ParseValue: two Single volumes, eight Boolean
 * flags and one Int32 speed. Encoding builds a dictionary whose every value is an
 * invariant-culture string and passes it to Json.Serialize. The shorten flags pick branches with
 * identical keys, so they change nothing. Calls share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using MiniJSON;
using Shared.DataClass;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;


namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_OptionData
	{

		public static string GetServiceName()
		{
			return string.Empty;
		}



		/// <summary>
		/// Both branches are empty, so the result is a new, empty map for either flag.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(Boolean isPropertyToShorten = true)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			else
			{
			}
			return result;
		}

		public static Boolean ParseJsonObject(String jsonString, out OptionData deserializedObject, Boolean isShorten = true)
		{

			IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
			// An empty object such as {}, or a JSON value that is not an object so the as-cast
			// gives null, yields a blank OptionData and false; the false return is the only sign
			// that nothing was read.
			if (jsonDictionary == null || jsonDictionary.Count == 0)
			{
				deserializedObject = new OptionData();
				return false;
			}
			else
			{
				return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// A new record is built on each call, so no field survives from an earlier one, and a key
		/// absent from d gets whatever ParseValue returns for it. The branches read the same eleven
		/// keys and the method returns true unconditionally.
		/// </summary>
		public static Boolean ParseJsonObject(IDictionary d, out OptionData deserializedObject, Boolean isShorten = true)
		{
			deserializedObject = new OptionData();
			if (isShorten)
			{
				// The encoder below writes volumes as quoted strings such as "0.75", so a round
				// trip hands ParseValue a string for a Single field.
				deserializedObject.SfxVolume = BaseJsonDeserializer.ParseValue<Single>(d, "SfxVolume");
				deserializedObject.BgmVolume = BaseJsonDeserializer.ParseValue<Single>(d, "BgmVolume");
				deserializedObject.NotificationCubeRoom = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationCubeRoom");
				deserializedObject.NotificationSummon = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationSummon");
				deserializedObject.NotificationRecovery = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationRecovery");
				deserializedObject.NotificationMessage = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationMessage");
				deserializedObject.NotificationEvent = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationEvent");
				deserializedObject.Screenlock = BaseJsonDeserializer.ParseValue<Boolean>(d, "Screenlock");
				deserializedObject.PowerSaveMode = BaseJsonDeserializer.ParseValue<Boolean>(d, "PowerSaveMode");
				deserializedObject.DisableOpenBattle = BaseJsonDeserializer.ParseValue<Boolean>(d, "DisableOpenBattle");
				// SpeakTextSpeed is the only Int32 here; the encoder writes it as a string too, so
				// 3 becomes "3".
				deserializedObject.SpeakTextSpeed = BaseJsonDeserializer.ParseValue<Int32>(d, "SpeakTextSpeed");
			}
			else
			{
				deserializedObject.SfxVolume = BaseJsonDeserializer.ParseValue<Single>(d, "SfxVolume");
				deserializedObject.BgmVolume = BaseJsonDeserializer.ParseValue<Single>(d, "BgmVolume");
				deserializedObject.NotificationCubeRoom = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationCubeRoom");
				deserializedObject.NotificationSummon = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationSummon");
				deserializedObject.NotificationRecovery = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationRecovery");
				deserializedObject.NotificationMessage = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationMessage");
				deserializedObject.NotificationEvent = BaseJsonDeserializer.ParseValue<Boolean>(d, "NotificationEvent");
				deserializedObject.Screenlock = BaseJsonDeserializer.ParseValue<Boolean>(d, "Screenlock");
				deserializedObject.PowerSaveMode = BaseJsonDeserializer.ParseValue<Boolean>(d, "PowerSaveMode");
				deserializedObject.DisableOpenBattle = BaseJsonDeserializer.ParseValue<Boolean>(d, "DisableOpenBattle");
				deserializedObject.SpeakTextSpeed = BaseJsonDeserializer.ParseValue<Int32>(d, "SpeakTextSpeed");
			}
			return true;
		}

		public static String EncodeJsonString(OptionData deserializedObject, Boolean isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// All eleven properties are value types, so unlike string fields elsewhere none is
		/// skipped: a non-null record always yields exactly eleven keys, and only a null record
		/// yields an empty dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(OptionData deserializedObject, Boolean isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}

			if (isShorten)
			{
				// Invariant culture keeps the dot: SfxVolume 0.5 becomes "0.5" even where the
				// device locale would print "0,5".
				d.Add("SfxVolume", deserializedObject.SfxVolume.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BgmVolume", deserializedObject.BgmVolume.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Boolean.ToString gives "True" or "False" with a capital letter, so these flags
				// are stored as strings, not as the JSON literals true and false.
				d.Add("NotificationCubeRoom", deserializedObject.NotificationCubeRoom.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationSummon", deserializedObject.NotificationSummon.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationRecovery", deserializedObject.NotificationRecovery.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationMessage", deserializedObject.NotificationMessage.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationEvent", deserializedObject.NotificationEvent.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Screenlock", deserializedObject.Screenlock.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("PowerSaveMode", deserializedObject.PowerSaveMode.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("DisableOpenBattle", deserializedObject.DisableOpenBattle.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("SpeakTextSpeed", deserializedObject.SpeakTextSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Same keys and conversions as the branch above, so isShorten does not alter the
				// output.
				d.Add("SfxVolume", deserializedObject.SfxVolume.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BgmVolume", deserializedObject.BgmVolume.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationCubeRoom", deserializedObject.NotificationCubeRoom.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationSummon", deserializedObject.NotificationSummon.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationRecovery", deserializedObject.NotificationRecovery.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationMessage", deserializedObject.NotificationMessage.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NotificationEvent", deserializedObject.NotificationEvent.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Screenlock", deserializedObject.Screenlock.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("PowerSaveMode", deserializedObject.PowerSaveMode.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("DisableOpenBattle", deserializedObject.DisableOpenBattle.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("SpeakTextSpeed", deserializedObject.SpeakTextSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}

	}
}
