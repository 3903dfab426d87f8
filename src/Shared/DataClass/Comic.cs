/*
 * View modes and group kinds for comics, each one starting at None.
 */
using System;

namespace Shared.DataClass
{
	public enum ComicViewType
	{
        None,
		Single,
		Sequence,
		Random
	}

	public enum ComicGroupType
    {
        None,
        Tutorial,
        Update,
		// 챌린지 룰 튜토리얼
		Challenge
	}
}
