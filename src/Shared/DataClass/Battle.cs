using UnityEngine;
using System;
using Shared.Dimension;

namespace Shared.DataClass
{
	/// <summary>
	/// Values are implicit from declaration order, so inserting a member shifts every later code on
	/// the wire.
	/// </summary>
	[JsonSerializable]
	public enum BattleType
	{
		Summon,
		Solo,
		WorldBoss,
		PvP,
		Elite,
        EliteWait,
		EndlessArea,
        Challenge,
		/// <summary>
		/// Count equals the number of real battle types before it, which is 8. None comes after it
		/// and is excluded from that range.
		/// </summary>
		Count,	// Battle Type Set
		None,
		// Named by the client only (the ready panel, the join tracking); after None so no code moves.
		Sanki,
		Heal,
	};

	[JsonSerializable]
	public enum BattleUserType
	{
		User,
		Monster,
	};

	[JsonSerializable]
	public enum BattleState
	{
		/// <summary>
		/// Declaration order fixes the codes. Append new states only at the end.
		/// </summary>
		None,
        Ending,
		Ended,
		ProcessReward,
        BuildInstance,
	};

	[JsonSerializable]
	public enum BattleResultType
	{
		None,
		Win,
		Lose,
		TimeOver
	};


	/// <summary>
	/// Not serialized, so these values are never carried between client and server by the
	/// serializer.
	/// </summary>
	[JsonSerializeDisable]
	public enum BattleUserState
	{
		None,
		Away,
		Cancel,
		Ready,
		Summon
	};


	[JsonSerializable]
	public enum BattleLogType
	{
		/// <summary>
		/// Implicit codes from declaration order. Append new log kinds only at the end.
		/// </summary>
		None,
		Attack,
		Join,
		Leave,
		Win,
		Lose,
		Heal,
		Buff,
		AttackReflect,
		Special,
	};
}
