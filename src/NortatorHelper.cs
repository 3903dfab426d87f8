/*
 * Provides logging, a numbered registry of pending callback objects, and the parser for the
 * pipe-delimited replies NortatorController receives. A callback stored with PutCallbackObject
 * gets a positive number, and GetCallbckObject hands it back once. The Get*Value methods take one
 * field off the front of the ref string, so repeated calls read fields in order.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Threading;

public class NortatorHelper {
	public static bool useLog = true;

	#region "callback memory management"
	private static int sCallbackNum = 0;
	private static Dictionary<int, object> sCallbackMap = new Dictionary<int, object>();

	public static string Version { get { return "1.1.3"; } }
	#endregion

	#region "Log functions"
	/// <summary>
	/// With logging off only the code is printed: "[init] called. (01:07:01)" becomes "01:07:01".
	/// </summary>
	public static void Log(string code, string apiName, object message) {
		if(useLog == true) {
			UnityEngine.Debug.Log("[" + apiName + "] " + message + " (" + code + ")");
		} else {
			UnityEngine.Debug.Log(code);
		}
	}

	public static void Log(object message) {
		if(useLog == true) {
			UnityEngine.Debug.Log(message);
		}
	}

	public static void LogError(object message) {
		UnityEngine.Debug.LogError(message);
	}
	#endregion
	
	
	#region "callback memory management"
	private static int getCallbackNum() {
		// Numbers start at 1, because the counter starts at 0 and is incremented before use.
		return Interlocked.Increment(ref sCallbackNum);
	}

	public static int PutCallbackObject(object callback) {
		if(callback != null) {
			int num = getCallbackNum();
			sCallbackMap.Add(num, callback);
			return num;
		}
		return -1;
	}

	public static object GetCallbckObject(int callbackNum) {
		if(0 > callbackNum) return null;

		// Each number works once: the entry is removed after reading, and an unregistered
		// non-negative number throws KeyNotFoundException.
		object obj = sCallbackMap[callbackNum];
		sCallbackMap.Remove(callbackNum);

		return obj;
	}
	#endregion
	
	#region "String <-> DataType"
	public static bool GetIntValue(ref string source, ref int resInt) {
		int idx = source.IndexOf("|");
		if(idx == -1) {
			return false;
		}
		resInt = int.Parse(source.Substring(0, idx));
		source = source.Remove(0, idx + 1);
		return true;
	}

	public static bool GetLongValue(ref string source, ref long resLong) {
		int idx = source.IndexOf("|");
		if(idx == -1) {
			return false;
		}
		resLong = long.Parse(source.Substring(0, idx));
		source = source.Remove(0, idx + 1);
		return true;
	}

	public static bool GetStringValue(ref string source, ref string resString) {
		int idx = source.IndexOf("|");
		if(idx == -1) {
			return false;
		}

		// Strings are length-prefixed and followed by one separator: "2|OK|rest" yields "OK" and
		// leaves "rest".
		int length = int.Parse(source.Substring(0, idx));
		source = source.Remove(0, idx + 1);

		resString =  source.Substring(0, length);
		source = source.Remove(0, length + 1);
		return true;
	}
	
	public static bool StringToBool(string boolString) {
		if(boolString.CompareTo("true") == 0){
			return true;
		}
		return false;
	}

	public static string GetSavedImagePath(byte[] image) {
		string path = string.Empty;

		if(image != null) {
			// Every call overwrites the same file; a null image writes nothing and returns an
			// empty string.
			String filename = "/passingImage.png";
			path = UnityEngine.Application.persistentDataPath + filename;
			File.WriteAllBytes(path, image);
		}
		return path;
	}
	#endregion
}
