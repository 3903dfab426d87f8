using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One step of the player on the map. The start processors are queued as the run begins, the
/// player runs to the target cell (on a branch, to the cell the server placed it on), the event
/// object on the cell is removed, and the end processors are queued on arrival.
/// </summary>
public class AdventureUserMoveProcessor : AdventureProcessor
{
    /// <summary>
    /// Cells per second at a speed factor of 1.
    /// </summary>
    public const float RunSpeed = 1.5f;

    public float Speed;
    public AdventureScene.PositionClass TargetPosition;
    public bool RemoveEventCell;
    public bool IsBranching;
    public MapEventType NextEventType;
    public bool IsLevelUp;
    public bool WaitEndMoveProcessorInAutoMoving;
    public List<AdventureProcessor> OnStartMoveProcessor;
    public List<AdventureProcessor> OnEndMoveProcessor;

    /// <summary>
    /// Set when another step is queued behind this one, so the player runs on without stopping.
    /// </summary>
    public bool CancelStopMotion;

    public override IEnumerator Process()
    {
        CanAcceptBaseUiInput = false;
        Scene.AddNextProcessor(OnStartMoveProcessor);

        var target = IsBranching ? Scene.PlayerPosition.Clone() : TargetPosition;
        var destination = target.GetPosition();
        // An unset speed factor (0) runs at the plain speed.
        var speed = RunSpeed * TileHelper.TileSize * (Speed > 0 ? Speed : 1.0f);

        var player = Scene.PlayerComponent;
        if (player != null)
            player.PlayAnimation("Run", 0.2f);

        while (Scene.PlayerObject != null)
        {
            var position = Scene.GetPlayerPosition();
            var toDestination = destination - position;
            toDestination.y = 0;
            var distance = toDestination.magnitude;
            var step = speed * Time.deltaTime;
            if (distance <= step)
            {
                Scene.SetPlayerPosition(destination);
                break;
            }

            var direction = toDestination / distance;
            PersistentScene.Static.AdventureContext.UserAreaMapViewTargetPosition = direction;
            Scene.SetPlayerPosition(position + direction * step);
            Scene.UpdateProp();
            yield return null;
        }

        if (RemoveEventCell)
            Scene.RemoveEventCell(target.CellX * 10000 + target.CellY);

        // A plain step ends in the idle pose; an event plays its own animation.
        if (player != null && !CancelStopMotion && !IsLevelUp && NextEventType == MapEventType.None)
            player.PlayAnimation("Idle", 0.2f);

        CanAcceptBaseUiInput = true;
        Scene.AddNextProcessor(OnEndMoveProcessor);

        while (WaitEndMoveProcessorInAutoMoving && OnEndMoveProcessor.Exists(p => !p.IsEnd()))
            yield return null;
    }
}
