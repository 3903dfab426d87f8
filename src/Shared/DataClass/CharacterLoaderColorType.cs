/*
 * Two loader color modes: Normal is zero and Dark is one.
 */
namespace Shared.DataClass
{
	//============================================================
	[JsonSerializable]
	public enum CharacterLoaderColorType
	{
		Normal = 0x00,
		Dark = 0x01,
	}
}
