using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Shared
{
	public partial class JsonDeserializer
	{
		// The generated classes follow one naming rule: JsonDeserializer_ + the full type name with
		// '.' as '_' (Shared.GachaRoom.Join.Request -> JsonDeserializer_Shared_GachaRoom_Join_Request).
		// These members find T's class by that rule and call its method of the same name. As in
		// ParseJsonObject<T>(string, ...), T must be the exact type; a type with no generated class
		// gives the empty result.
		private static MethodInfo GetGeneratedMethod(Type objType, string name, params Type[] parameterTypes)
		{
			Type generated = typeof(JsonDeserializer).Assembly.GetType("Shared.JsonDeserializer_" + objType.FullName.Replace('.', '_'));
			return generated == null ? null : generated.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, parameterTypes, null);
		}

		private static object InvokeGenerated(MethodInfo method, object[] args)
		{
			try {
				return method.Invoke(null, args);
			} catch (TargetInvocationException e) {
				// Let the generated code's own exception through, as a direct call would.
				throw e.InnerException;
			}
		}

		public static bool ParseJsonObject<T>(IDictionary dictionary, out T deserializedObject, bool isShorten = true)
		{
			deserializedObject = default(T);
			MethodInfo method = GetGeneratedMethod(typeof(T), "ParseJsonObject", typeof(IDictionary), typeof(T).MakeByRefType(), typeof(bool));
			if (method == null || dictionary == null) {
				return false;
			}
			object[] args = { dictionary, null, isShorten };
			if ((bool)InvokeGenerated(method, args) == false) {
				return false;
			}
			deserializedObject = (T)args[1];
			return true;
		}

		public static Dictionary<string, object> EncodeJsonObject<T>(T obj, bool isShorten = true)
		{
			MethodInfo method = GetGeneratedMethod(typeof(T), "EncodeJsonObject", typeof(T), typeof(bool));
			if (method == null) {
				return new Dictionary<string, object>();
			}
			return (Dictionary<string, object>)InvokeGenerated(method, new object[] { obj, isShorten });
		}

		public static string EncodeJsonString<T>(T obj, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(obj, isShorten));
		}

		/// <summary>
		/// The ServiceName of a Request type (the path after the server host), or empty for a type
		/// that has none.
		/// </summary>
		public static string GetServiceName<T>()
		{
			FieldInfo field = typeof(T).GetField("ServiceName", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return field == null ? string.Empty : (string)field.GetValue(null);
		}

		/// <summary>
		/// The key map of T: full name to short key when isPropertyToShorten is true, short key to
		/// full name otherwise.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary<T>(bool isPropertyToShorten = true)
		{
			MethodInfo method = GetGeneratedMethod(typeof(T), "GetConvertDictionary", typeof(bool));
			if (method == null) {
				return new Dictionary<string, string>();
			}
			return (Dictionary<string, string>)InvokeGenerated(method, new object[] { isPropertyToShorten });
		}
	}
}
