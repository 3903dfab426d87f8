namespace Shared.DataClass
{
	/// <summary>
	/// Tanker, Dealer and Healer are numbered 0 to 2 here, an order different from CardRoleType.
	/// Convert by name, not by number.
	/// </summary>
	public enum ChallengeMissionType
	{
		Tanker = 0,
		Dealer = 1,
		Healer = 2,
		Daily = 3,
	}

	public enum ChallengeMissionDifficultyType
	{
		Basic = 0,
		Master = 1,
	}

	/// <summary>
	/// Rule values are implicit and follow declaration order.
	/// </summary>
	public enum ChallengeRuleType
	{
		None,
        DefeatSelf,
		DefeatParty,
		DefeatEnemy,
        AlivePartyMemberCount,
        SkillUse,
		DamageCount,
		/// <summary>
		/// For AttackedCountAndAlive the outcome runs opposite to survival: reaching the hit count
		/// succeeds, and surviving to the end fails.
		/// </summary>
		AttackedCountAndAlive, // 대상자가 일정 횟수까지 공격받으면 성공, 마지막까지 생존 시 실패
		EndWithPartyHp, // 전투종료시점에 지정된 값보다 큰 체력을 가지면 성공
		TimeOver // 시간내에 배틀에 패배하지 않으면 성공
	}
	/// <summary>
	/// Events that make a rule check itself. Some names match ChallengeRuleType, but the numbers do
	/// not line up.
	/// </summary>
	public enum ChallengeRuleTriggerType
	{
		None,
		Defeat,
		GiveDamage,
		AttackedCountAndAlive,
		SkillUse,
		SkillInterrupt,
		Taunt,
		BattleEnd
	}

	public enum ChallengeValueType
	{
		None,
		Count
	}
	/// <summary>
	/// Result of one check. Update means progress was made without a final outcome.
	/// </summary>
	public enum ChallengeRuleCheckResultType
	{
		None,
		Update,
        Success,
		Fail
	}
	/// <summary>
	/// The numbers differ from ChallengeRuleCheckResultType, where Success is 2 and not 1. Do not
	/// cast between the two.
	/// </summary>
	public enum ChallengeRuleUpdateType
	{
        None,
        Success,
		Fail
	}
}
