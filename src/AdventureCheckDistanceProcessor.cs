/*
 * Waits, for at most LimitTime seconds, until the player is within CheckDistance of TargetPosition
 * or has moved past it along the line from FromPosition. It then hands NextEventType, if one is
 * set, to a new AdventureEmotionProcessor and updates that processor once.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;

public class AdventureCheckDistanceProcessor : AdventureEventProcessor
{
    public const float MoveDistance = 1.0f;
    public const float EventDistance = 0.75f;

    public MapEventType NextEventType;
    public Vector3 FromPosition = Vector3.zero;
    public Vector3 TargetPosition = Vector3.zero;
    public float CheckDistance = 0.1f;
    public float LimitTime = 10.0f;

    public AdventureCheckDistanceProcessor() {
    }

    public override IEnumerator Process()
    {
        // Equal positions give no direction to test against, so the coroutine ends at once and the
        // emotion step is skipped.
        if (FromPosition == TargetPosition) {
            yield break;
        }

        Vector3 fromToTarget = FromPosition - TargetPosition;
        Vector3 directionVector = fromToTarget.normalized;
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(LimitTime);
        while (timeManager.CheckProcessNotEnd()) {
            Vector3 leftVector = Scene.GetPlayerPosition() - TargetPosition;
			// A negative dot means the player is beyond the target. For example, going from
			// (0,0,0) to (1,0,0) gives direction (-1,0,0), and a player at (1.2,0,0) gives a dot
			// of -0.2.
			if (leftVector.magnitude <= CheckDistance || Vector3.Dot(leftVector, directionVector) < 0) {
				break;
			}
            yield return null;
        }
        // This runs after an arrival and after a timeout alike.
        if (NextEventType != MapEventType.None) {
            AdventureEmotionProcessor emotionProcessor = new AdventureEmotionProcessor() {
                Scene = Scene,
                NextEventType = NextEventType,
            };
            emotionProcessor.Update();
        }
        yield break;
    }
}
