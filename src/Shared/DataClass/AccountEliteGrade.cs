
/*
 * Orders account elite grades by implicit values: NotPlayed 0, SPlus 7.
 */
namespace Shared.DataClass
{
	public enum AccountEliteGrade
	{
		NotPlayed,			// 아직 안함
		Unranked,
		B,
		BPlus,
		A,
		APlus,
		S,
		SPlus,
    }
}
