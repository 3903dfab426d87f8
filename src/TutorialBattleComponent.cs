/*
 * Fakes the battle messages of a tutorial fight on the client. Each public Process method builds a
 * WebSocket payload, encodes it to JSON and queues it as a BattleWebSocketLog on the
 * PartyBattleScene's BattleWebSocketManager. Skill use is split into a use log and a damage log.
 * The damage log comes from the shared ProcessSkillDamage, which computes the value and the
 * predicted target HP from the skill's first fixed buff. Every log takes its number from one
 * shared counter, while the cooldown helpers and the greeting set card and player UI components
 * directly instead of queueing logs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using Time = Shared.Helper.Time;

/// <summary>
/// 전투 튜토리얼 보조 스크립트(테스트용)
/// </summary>
[ RequireComponent( typeof( PartyBattleScene ) ) ]
public class TutorialBattleComponent : MonoBehaviour
{
	// 로그용 시퀀스 
	private int _seq = 0;

	// 초기화
	private void Start()
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null )	return;

		// 서버 요청 무시
		battle.SetRequestProcessValid( false );
	}
	
	/// <summary>
	/// 카드 스킬 사용
	/// </summary>
	public void ProcessSkillUse( int cardId )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null )	return;

		CardData cardData = PersistentScene.Static.CardDataManager.GetCardData( cardId );
		if( cardData == null )	return;

		SkillData skillData = PersistentScene.Static.SkillDataManager.GetData( cardData.SkillIndex, cardData.SkillLevel );
		if( skillData == null )	return;

		// The player is the caster and TargetLoginId is empty, so the matching damage log later
		// treats the enemy as the target. The card is shown at evolve 0, level 1 regardless of the
		// player's own copy.
		WebSocketSkill webSocketSkill = new WebSocketSkill {
			LoginId = PersistentScene.Static.AccountInfo.LoginId,
			SkillId = cardData.SkillIndex,
			EndTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( skillData.CooltimeMs ) ),
			GcTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( 500.0 ) ),	// 쿨타임시 버그 방지용
			TargetLoginId = string.Empty,
			CardInfo = new ShowCardInfo {
				Number = cardData.Number,
				Evolve = 0,
				Level = 1
			}
		};

		BattleWebSocketLog skillUseLog = new BattleWebSocketLog();
		skillUseLog.Type = BattlwWebSocketLogType.SkillUse;
		skillUseLog.JsonValue = JsonDeserializer.EncodeJsonString( webSocketSkill );
		skillUseLog.Seq = ++_seq;
		skillUseLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		// The use log is queued right away; the damage log follows only after the skill's delay.
		battle.BattleWebSocketManager.AddWebSocketLog( skillUseLog );

		// DelayTimeMs is converted to seconds for Invoke, e.g. 1500 ms becomes 1.5. The card's
		// BaseAtk becomes the base value that the skill's buff rate is applied to.
		PersistentScene.Static.Invoke( skillData.DelayTimeMs / 1000.0f, delegate {
			ProcessSkillDamage( cardData.SkillIndex, cardData.SkillLevel, cardData.BaseAtk,
						PersistentScene.Static.AccountInfo.LoginId, string.Empty );
		});
	}

	/// <summary>
	/// 유저 파티의 일반 공격
	/// </summary>
	public void ProcessAllyNormalAttack( int allyNo, int damage )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null )	return;

		BattleBaseActor partyMemberInfo = PersistentScene.Static.BattleDataManager.GetPartyMemberData( allyNo );
		if( partyMemberInfo == null )	return;

		// This is the same payload as ProcessNormalAttack, except that the attacker is the chosen
		// party member instead of the local player.
		WebSocketNormalAttackDamage normalAttackDamage = new WebSocketNormalAttackDamage {
			EndTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( 5000.0 ) ),
			LoginId = partyMemberInfo.LoginId,
			TargetLoginId = string.Empty,
			Value = damage,
			TargetHp = PersistentScene.Static.BattleDataManager.BattleData.CurHp - damage
		};

		BattleWebSocketLog normalAttackDamageLog = new BattleWebSocketLog();
		normalAttackDamageLog.Type = BattlwWebSocketLogType.NormalAttackDamage;
		normalAttackDamageLog.JsonValue = JsonDeserializer.EncodeJsonString( normalAttackDamage );
		normalAttackDamageLog.Seq = ++_seq;
		normalAttackDamageLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		battle.BattleWebSocketManager.AddWebSocketLog( normalAttackDamageLog );
	}

	/// <summary>
	/// 유저 일반 공격
	/// </summary>
	public void ProcessNormalAttack( int damage )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null ) return;

		// The expiry is a fixed 5000 ms from now, and TargetHp is the enemy's current HP minus the
		// damage.
		WebSocketNormalAttackDamage normalAttackDamage = new WebSocketNormalAttackDamage {
			EndTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( 5000.0 ) ),
			LoginId = PersistentScene.Static.AccountInfo.LoginId,
			TargetLoginId = string.Empty,
			Value = damage,
			TargetHp = PersistentScene.Static.BattleDataManager.BattleData.CurHp - damage
		};

		BattleWebSocketLog normalAttackDamageLog = new BattleWebSocketLog();
		normalAttackDamageLog.Type = BattlwWebSocketLogType.NormalAttackDamage;
		normalAttackDamageLog.JsonValue = JsonDeserializer.EncodeJsonString( normalAttackDamage );
		normalAttackDamageLog.Seq = ++_seq;
		normalAttackDamageLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		battle.BattleWebSocketManager.AddWebSocketLog( normalAttackDamageLog );
	}
	
	/// <summary>
	/// 적 스킬 사용
	/// </summary>
	public void ProcessEnemySkillUse( int skillId, int skillLevel, bool noDie )
	{
		// The scene is located by a scene-wide search rather than on this GameObject.
		PartyBattleScene battle	= FindObjectOfType( typeof( PartyBattleScene ) ) as PartyBattleScene;
		if( battle == null )	return;

		SkillData skillData = PersistentScene.Static.SkillDataManager.GetData( skillId, skillLevel );
		if( skillData == null )	return;

		// The roles are the reverse of a card skill: the caster ID is empty and the local player
		// is the target. This makes ProcessSkillDamage subtract from the player's HP.
		WebSocketSkill webSocketSkill = new WebSocketSkill {
			LoginId = string.Empty,
			SkillId = skillId,
			EndTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( skillData.CooltimeMs ) ),
			GcTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( 500.0 ) ),	// 쿨타임시 버그 방지용
			TargetLoginId = PersistentScene.Static.AccountInfo.LoginId,
		};

		BattleWebSocketLog skillUseLog = new BattleWebSocketLog();
		skillUseLog.Type = BattlwWebSocketLogType.SkillUse;
		skillUseLog.JsonValue = JsonDeserializer.EncodeJsonString( webSocketSkill );
		skillUseLog.Seq = ++_seq;
		skillUseLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		battle.BattleWebSocketManager.AddWebSocketLog( skillUseLog );

		int damage;
		if( noDie )
		{
			// Caps the hit at a tenth of the player's HP and at most 40. For example, 300 HP gives
			// 30, while 1000 HP gives min(40, 100) = 40, so the player's HP stays above zero.
			damage = Math.Min( 40, (int)PersistentScene.Static.BattleDataManager.UserData.CurHp / 10 );
		}
		else
		{
			// Without noDie the hit is a flat 70, whatever the player's HP.
			damage = 70;
		}
		
		ProcessSkillDamage( skillId, skillLevel, damage,
					string.Empty, PersistentScene.Static.AccountInfo.LoginId );
	}

	/// <summary>
	/// 스킬 데미지
	/// </summary>
	private void ProcessSkillDamage( int skillId, int skillLevel, long baseValue, string sourceId, string targetId )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null )	return;

		SkillData skillData = PersistentScene.Static.SkillDataManager.GetData( skillId, skillLevel );
		if( skillData == null )	return;

		// Only the first fixed buff decides the damage type and value; without it no damage log is
		// queued at all.
		SkillBuffInfo buffInfo = skillData.FixBuffData1;
		if( buffInfo == null )	return;

		BuffData buffData = PersistentScene.Static.BuffDataManager.GetData( buffInfo.BuffId );
		
		WebSocketSkillDamage skillDamage = new WebSocketSkillDamage();

		switch( buffData.BuffType )
		{
			case BuffActionType.HealByCardHeal:
				// The effect counts as durational whenever the buff has a nonzero duration.
				skillDamage.Durational = buffInfo.BuffDurationMs == 0 ? false : true;
				skillDamage.LoginId = sourceId;
				// A heal always targets its own caster, and the resulting HP is read from the
				// local user's data.
				skillDamage.TargetLoginId = sourceId;
				// The amount comes from RateCalculator applied to the base value and the buff's
				// first value.
				skillDamage.Value = RateCalculator.GetValuePptt( baseValue, buffInfo.BuffValue[ 0 ] );
				skillDamage.TargetHp = PersistentScene.Static.BattleDataManager.UserData.CurHp + skillDamage.Value;
				break;
			
			case BuffActionType.AttackByCardAttack:
			case BuffActionType.AttackByTotalAttack:
				skillDamage.Durational = buffInfo.BuffDurationMs == 0 ? false : true;
				skillDamage.LoginId = sourceId;
				skillDamage.TargetLoginId = targetId;	// 없으면 적 대상으로 데미지
				skillDamage.Value = RateCalculator.GetValuePptt( baseValue, buffInfo.BuffValue[ 0 ] );
				// An empty targetId means the enemy was hit, so the enemy's HP is reduced.
				// Otherwise the local user's HP is reduced, as for enemy skills.
				skillDamage.TargetHp = string.IsNullOrEmpty( targetId ) ?
						PersistentScene.Static.BattleDataManager.BattleData.CurHp - skillDamage.Value :
						PersistentScene.Static.BattleDataManager.UserData.CurHp - skillDamage.Value;
				break;

			// For any other buff type the payload keeps its default fields but is still logged
			// below.
			default: break;
		}

		BattleWebSocketLog skillDamageLog = new BattleWebSocketLog();
		skillDamageLog.Type = BattlwWebSocketLogType.SkillDamage;
		skillDamageLog.Seq = ++_seq;
		skillDamageLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		skillDamageLog.JsonValue = JsonDeserializer.EncodeJsonString( skillDamage );
		battle.BattleWebSocketManager.AddWebSocketLog( skillDamageLog );

		// The enemy-side effect is shown only for single-target skills, after the damage log is
		// queued.
		if( skillData.IsSingleTargetSkill() )
		{
			battle.ShowSkillEffectToEnemy( skillId, skillLevel );
		}
	}

	/// <summary>
	/// 전투 종료
	/// </summary>
	public void ProcessBattleEnd( int getCardId )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null ) return;

		string userCardJson = "{}";
		foreach( UserCardInfo card in PersistentScene.Static.UserCardInfoList )
		{
			if( card.CardNumber == getCardId )
			{
				userCardJson = JsonDeserializer.EncodeJsonString( card );
			}
		}

		// The reward deck is the currently selected deck.
		UserCardDeck userCardDeck = PersistentScene.Static.UserCardDeckManager.GetUserCardDeck( PersistentScene.Static.UserCardDeckManager.CurrentDeckNo );

		List< ExpRewardUserCardInfo > cardInfos = new List< ExpRewardUserCardInfo>();
		// Each active slot is looked up in the user's card list; slots with no card info are left
		// out of DeckCardInfos.
		foreach( int slotIndex in userCardDeck.ActiveSlotIndexList )
		{
			ExpRewardUserCardInfo expReward = new ExpRewardUserCardInfo();
			expReward.CardInfo = PersistentScene.Static.UserCardInfoList.GetInfo( slotIndex );
			if( expReward.CardInfo != null )
				cardInfos.Add( expReward );
		}

		BattleWebSocketLog battleEndLog = new BattleWebSocketLog();
		// PartyRush battles end with an EndSummon log, and every other battle type ends with
		// EndSolo; both carry the same solo payload.
		if( PersistentScene.Static.BattleDataManager.BattleData.Type == BattleSceneType.PartyRush )
			battleEndLog.Type = BattlwWebSocketLogType.EndSummon;
		else
			battleEndLog.Type = BattlwWebSocketLogType.EndSolo;
		
		int slot = 0;
		// The result is always a win. The zone is copied only when the adventure context has area
		// map data; otherwise it is null.
		WebSocketBattleEndSolo solo = 
			new WebSocketBattleEndSolo{
				Type = BattleResultType.Win,
				UserAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData != null ?
						new UserAreaMapData{ ZoneNumber = PersistentScene.Static.AdventureContext.UserAreaMapData.ZoneNumber } : null,
				BattleReward = new BattleReward {
					RewardCardInfos = new UserCardInfo[]{ new UserCardInfo { CardNumber = getCardId, SlotIndex = slot } },
					DeckCardInfos = cardInfos.ToArray()
				}
			};

		battleEndLog.Seq = ++_seq;
		battleEndLog.BattleHashId = PersistentScene.Static.BattleDataManager.BattleHashId;
		battleEndLog.JsonValue = JsonDeserializer.EncodeJsonString( solo );
		battle.BattleWebSocketManager.AddWebSocketLog( battleEndLog );
	}

	/// <summary>
	/// 카드 쿨타임 시작
	/// :cardId Number가 아닌 SkillGroupNumber를 넘겨줄 수 있으므로, 쿨타임이 없을 경우
	/// :Number로 검사하도록 추가함.
	/// </summary>
	public void StartCoolTime( int cardId, int coolTimeMs )
	{
		// A zero cooldown means the caller did not know it. In that case the card is looked up,
		// and its Number and its skill's cooldown are used instead. If the lookup fails, cardId
		// and the zero cooldown are kept.
		if( coolTimeMs == 0 )
		{
			CardData cardData = PersistentScene.Static.CardDataManager.GetCardData( cardId );
			if( cardData != null )
			{
				cardId = cardData.Number;

				SkillData skillData = PersistentScene.Static.SkillDataManager.GetData( cardData.SkillIndex, cardData.SkillLevel );
				if( skillData != null )
				{
					coolTimeMs = skillData.CooltimeMs;
				}
			}
		}

		// FindObjectsOfTypeAll also returns inactive objects, so hidden card templates get the
		// cooldown too.
		UnityEngine.Object[] templateComponents = Resources.FindObjectsOfTypeAll( typeof( BattleCardTemplateComponent ) );
		foreach( BattleCardTemplateComponent com in templateComponents )
		{
			if( com.CardData != null )
			{
				// Every template showing this card number is updated, and each gets a visible
				// slider.
				if( cardId == com.CardData.Number  )
				{
					long endTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( coolTimeMs ) );
					com.SetCooltime( endTimeMs, coolTimeMs, showCoolTimeSlider: true );
				}
			}
		}
	}

	/// <summary>
	/// 글로벌 쿨타임
	/// </summary>
	public void StartGlobalCoolTime()
	{
		// The length comes from the common table and applies to every card template, with no card
		// filter.
		int globalCoolTime = PersistentScene.Static.CommonDataManager.CommonTableData.Skill_GlobalCoolTimeMs;

		UnityEngine.Object[] templateComponents = Resources.FindObjectsOfTypeAll( typeof( BattleCardTemplateComponent ) );
		foreach( BattleCardTemplateComponent com in templateComponents )
		{
			long endTimeMs = Time.ToTimeMs( DateTime.Now.AddMilliseconds( globalCoolTime ) );
			// The slider stays hidden, so the global cooldown blocks cards without showing the
			// usual cooldown display.
			com.SetCooltime( endTimeMs, globalCoolTime, showCoolTimeSlider: false );
		}
	}

	/// <summary>
	/// 보았다 버튼 클릭시 말풍선
	/// </summary>
	public void ShowGreetMessage( int allyNo, string message )
	{
		PartyBattleScene battle = GetComponent< PartyBattleScene >();
		if( battle == null ) return;

		if( battle.PartyObjects == null || battle.PartyObjects.BattleUiComponentParty == null )
			return;

		// An index past the party UI array returns without showing a bubble.
		if( allyNo >= battle.PartyObjects.BattleUiComponentParty.Length )	return;
		
		BattlePlayerUiComponent component = battle.PartyObjects.BattleUiComponentParty[ allyNo ];
		component.ShowGreetMessage( message );
	}
}
