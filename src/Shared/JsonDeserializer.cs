/*
 * Adds one public string constant to JsonDeserializer.
 */
namespace Shared
{
	using UnityEngine;

	public partial class JsonDeserializer
	{

		/// <summary>
		/// Const values are embedded into referencing assemblies at compile time.
		/// </summary>
		public const string DefineText = "!TORVATRA | ";

	}
}
