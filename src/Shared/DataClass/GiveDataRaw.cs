/*
 * Plain triple of reward code, number and count, read by GiveData.SetRewardData.
 */
namespace Shared.DataClass
{
	using System;

	[JsonSerializable]
	public class GiveDataRaw
	{
		public int Type { get; set; }
		public int Number { get; set; }
		public int Count { get; set; }
	}
}
