/*
 * Plays a card-and-skill presentation as a coroutine for each entry in UserCardInfoList, one after
 * another. Each entry builds a small card image in the skill info panel and sets the skill's name
 * and description. The card slides in from the right while the panel fades in, then holds, then
 * slides out to the left while the panel fades out. After that the card object is destroyed and
 * the panel is disabled. An entry with missing card info, card data or skill data is skipped with
 * a warning. A card that fails to build ends the whole loop. The slide sound plays only for the
 * first card shown in a call. StopRequest can shorten the hold, but it never shortens either fade.
 */
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public class BattleShowSkillProcessor : PartyBattleLogProcessor
{
    /// <summary>
    /// A fixed wait after each fade-in that StopRequest cannot shorten; it is subtracted from
    /// Duration for the interruptible part of the hold.
    /// </summary>
    private const float MinDuration = 0.2f;

    /// <summary>
    /// Total time a card stays fully visible, counting MinDuration.
    /// </summary>
    public float Duration;
    /// <summary>
    /// Slide offset in local units: a card starts this far right of its built position and leaves
    /// this far to the left.
    /// </summary>
    public float SlideDistance;
    public List<ShowUserCardInfo> UserCardInfoList = new List<ShowUserCardInfo>();

    public bool IsPassive;

    public override IEnumerator Process()
    {
        //최초 1회 확인위한 변수
        bool soundPlayed = false;

        foreach (var userCardInfo in UserCardInfoList)
        {
            if (userCardInfo == null)
            {
                DebugWrapper.LogWarning("Card info null. Skip showing card");
                continue;
            }

            var cardInfo = userCardInfo.UserCardInfo;
            if (cardInfo == null)
            {
                DebugWrapper.LogWarning("Card info null. Skip showing card");
                continue;
            }

            // The slot is marked as shown before the data lookups, so it stays marked even when
            // the card is then skipped.
            Scene.AddSkillShownSlot(cardInfo.SlotIndex);

            var cardData = PersistentScene.Static.CardDataManager.GetCardData(cardInfo.CardNumber);
            if (cardData == null)
            {
                DebugWrapper.LogWarning($"Card data null. Skip showing card : {cardInfo.CardNumber}");
                continue;
            }

            var skillData = PersistentScene.Static.SkillDataManager.GetData(cardData.SkillIndex,
                userCardInfo.SkillLevel);
            if (skillData == null)
            {
                DebugWrapper.LogWarning($"Skill data null. Skip showing card : {cardInfo.CardNumber}");
                continue;
            }

            //스킬 페이드인 페이드아웃 타이밍에 설정할 함수 선언(간결한 코드, 1회 이상 호출)
            System.Action<float> alphaModifier = (ratio) =>
            {
                // The back sprite gets half of the ratio, so it tops out at 0.5 alpha while the
                // info panel reaches 1.
                UIHelper.SetUiWidgetAlpha(Scene.SkillInfoObjects.InfoPanel.gameObject, ratio);
                UIHelper.SetUiWidgetAlpha(Scene.SkillInfoObjects.SkillBackSprite, ratio * 0.5f);
            };

            //한 카드당 호출됨
            UIHelper.EnableGameObject(Scene.SkillInfoObjects.InfoPanel, true);

            //배경/텍스트 셋팅
            alphaModifier(0f);

            // The card is parented to CardPanel at unit scale and uses the user's role and attack
            // and HP rates, with battle boosts checked and shown.
            var cardBuildInfo = new BuildCardInfo(cardInfo, cardData, Vector3.one, Scene.SkillInfoObjects.CardPanel.transform, null)
            {
                RoleType = PersistentScene.Static.BattleDataManager.UserData.Role,
                AtkRate = PersistentScene.Static.BattleDataManager.UserData.AtkRate,
                HpRate = PersistentScene.Static.BattleDataManager.UserData.HpRate,
                BoostCheckType = BoostCheckType.CheckBattle,
                BoostValueShowType = BoostValueShowType.Show
            };

            var cardGameObject = PersistentScene.Static.BuildCardSmallImage(cardBuildInfo);
            // When no card object is built, the remaining entries are not shown at all.
            if (cardGameObject == null)
                break;

            //카드 터치 이벤트
            UIHelper.RegisterUIButtonHandler(cardGameObject, Scene.gameObject, Scene.OnSkipSkill, true, true);

            alphaModifier(0f);

            UIHelper.SetUiLabelText(Scene.SkillInfoObjects.SkillNameLabel, skillData.NameKor);
            UIHelper.SetUiLabelText(Scene.SkillInfoObjects.SkillDescLabel, skillData.NameDescKor);

            //효과음 최초 1회 호출
            if (soundPlayed == false)
            {
                SoundHelper.SetVolume(Scene.AudioObjects.CardSlideAudioSource, OptionScene.OptionData.SfxVolume);
                SoundHelper.Play(Scene.AudioObjects.CardSlideAudioSource, 0.0f, false);
                soundPlayed = true;
            }

            //시작점
            var startPosition = cardGameObject.transform.localPosition + (Vector3.right * SlideDistance);
            //도착점
            var endPosition = cardGameObject.transform.localPosition;

            //페이드인
            int duration = 100;
            {
                // Each frame, GetDeltaTimeRatio drives both the position lerp and the alpha, from
                // start to end.
                var timeManager = new ClientNormalTimeManager(duration);
                while (timeManager.CheckProcessNotEnd())
                {
                    float ratio = timeManager.GetDeltaTimeRatio();
                    cardGameObject.transform.localPosition = Vector3.Lerp(startPosition, endPosition, ratio);
                    alphaModifier(ratio);
                    yield return null;
                }
            }
            // Snapping to the end position and full alpha covers a last frame whose ratio stopped
            // short of 1.
            cardGameObject.transform.localPosition = endPosition;

            alphaModifier(1f);

            //투명 대기
            {
                // This wait ignores StopRequest, so every card is fully visible for at least
                // MinDuration.
                var timeManager = new ClientNormalTimeManager(MinDuration);
                while (timeManager.CheckProcessNotEnd())
                {
                    yield return null;
                }
            }

            //완전 보여진 상태 대기
            if (StopRequest == false)
            {
                // Example: Duration 1.5 gives 1.3 of hold after the fixed 0.2 wait. Duration 0.1
                // clamps to 0, so the hold is skipped.
                float realShowDuration = System.Math.Max(Duration - MinDuration, 0);
                if (realShowDuration > 0f)
                {
                    var timeManager = new ClientNormalTimeManager(realShowDuration);
                    while (timeManager.CheckProcessNotEnd() && StopRequest == false)
                    {
                        yield return null;
                    }
                }
            }

            //페이드아웃
            var endGoalPosition = cardGameObject.transform.localPosition;
            {
                // Fade-out moves the card from where it now rests to SlideDistance further left
                // while alpha falls from 1 to 0.
                var timeManager = new ClientNormalTimeManager(duration);
                while (timeManager.CheckProcessNotEnd())
                {
                    float ratio = timeManager.GetDeltaTimeRatio();
                    cardGameObject.transform.localPosition = Vector3.Lerp(endGoalPosition, endGoalPosition + Vector3.left * SlideDistance, ratio);
                    alphaModifier(1 - ratio);
                    yield return null;
                }
            }
            // The final position is snapped so the card ends exactly SlideDistance left of its
            // resting point.
            cardGameObject.transform.localPosition = endGoalPosition + Vector3.left * SlideDistance;

            //카드 리로딩 메모리 문제를 방지
            Object.Destroy(cardGameObject);

            //다음 스킬 연출 대기를 위한 숨김
            UIHelper.EnableGameObject(Scene.SkillInfoObjects.InfoPanel, false);

            //1 frame 대기
            yield return null;
        }
    }
}
