// The project's files name these markers bare ([JsonSerializable], [Convert(ShortenKey = "A")], ...) as
// well as qualified ([Jsonizer.JsonSerializable]); importing the generator's namespace everywhere lets
// both forms bind. The names end in Attribute, so Convert.ToInt32(...) still means System.Convert.
global using Jsonizer;
using System;

namespace Jsonizer
{
	/// <summary>
	/// Marks a class or enum for which the generator writes a JsonDeserializer_* class. Read by the
	/// generator only; nothing looks at it at run time.
	/// </summary>
	public class JsonSerializableAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a subclass that the generator skips (server-only types).
	/// </summary>
	public class JsonSerializeDisableAttribute : Attribute
	{
	}

	/// <summary>
	/// Request property check: Optional ones may be left out by the sender.
	/// </summary>
	public class CheckParameterAttribute : Attribute
	{
		public bool Optional { get; set; }
	}

	/// <summary>
	/// The short wire key the generator uses for a property when isShorten is true.
	/// </summary>
	public class ConvertAttribute : Attribute
	{
		public string ShortenKey { get; set; }
	}
}
