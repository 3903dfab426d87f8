/*
 * Places a recovery effect ahead of the player's target position and waits for the player to reach
 * it. InitEffectObject, not Process, is the entry point. It computes the spot, loads the untouched
 * and touched effects one after the other, keeps the touched one hidden, and starts a watcher.
 * Each frame the watcher checks whether the player stands on the effect or has passed it along the
 * move direction. When that happens it runs OnCollideProcessor, removes the untouched effect, and
 * shows the touched one with its sound for EffectDuration seconds. All of these coroutines run on
 * Scene.
 */
using UnityEngine;
using Shared.DataClass;
using System.Collections;
using System;

public class AdventureEventRecoverEffectProcessor : AdventureEventProcessor
{
    private const float CollideDistance = 0.02f;

    private GameObject _untouchedEffectObject;
    private GameObject _touchedEffectObject;
    private Vector3 _effectPosition;

    public AdventureEventRecoverEffectProcessor(AdventureScene scene, string untouched, string touched, float duration)
    {
        Scene = scene;
        UntouchedEffectName = untouched;
        TouchedEffectName = touched;
        EffectDuration = duration;
        // EffectHeight keeps its default of 0 unless it is set.
        EffectDistance = 0.5f;
    }

    public string UntouchedEffectName { get; private set; }
    public string TouchedEffectName { get; private set; }
    public float EffectDuration { get; private set; }
    public AdventureProcessor OnCollideProcessor { get; set; }

    public float EffectHeight
    {
        get;
        set;
    }

    public float EffectDistance
    {
        get;
        set;
    }

    #region Method

    public void InitEffectObject()
    {
        Scene.StartCoroutine(InitEffectObjectCoroutine());
    }

    private Vector3 GetEffectPosition()
    {
        Vector3 playerTargetPosition = Scene.PlayerTargetPosition.GetPosition();
        // Backs off from the target by 1 - EffectDistance along the move direction. For example,
        // target (2,0,0), direction (1,0,0) and distance 0.5 give (1.5,0,0); EffectHeight is then
        // added upward.
        Vector3 effectPosition = playerTargetPosition - AdventureScene.PositionClass.GetNormalMoveDirection() * (1.0f - EffectDistance);
        effectPosition += Vector3.up * EffectHeight;
        return effectPosition;
    }

    public IEnumerator InitEffectObjectCoroutine()
    {
        Vector3 effectPosition = GetEffectPosition();
        // The watcher falls back to this stored position when the untouched effect was not
        // created.
        _effectPosition = effectPosition;

        // Removes any untouched effect left from an earlier call before a new one is made.
        DestroyUntouchedEffect();

        yield return Scene.StartCoroutine(CreateRecoverEffectCoroutine(UntouchedEffectName, effectPosition, o =>
        {
            _untouchedEffectObject = o;
        }));

        yield return Scene.StartCoroutine(CreateRecoverEffectCoroutine(TouchedEffectName, effectPosition, o =>
        {
            _touchedEffectObject = o;
            if (_touchedEffectObject != null)
            {
                _touchedEffectObject.SetActive(false);
            }
        }));

        // The watcher starts only after both loads end, and it is not awaited.
        Scene.StartCoroutine(WaitAndLaunchTouchedEffect());
    }

    #region CreateRecoverEffect

    public IEnumerator CreateRecoverEffectCoroutine(string effectName, Vector3 position, Action<GameObject> onCreate)
    {
        // An empty name, a failed load or a failed instantiation returns without calling onCreate,
        // so the field it would fill keeps its old value.
        if (string.IsNullOrEmpty(effectName))
        {
            yield break;
        }

        GameObject effectPrefabObject = null;
        yield return Scene.StartCoroutine(FXLoader.WaitForFxLoadCoroutine(effectName, o =>
        {
            effectPrefabObject = o;
        }));

        if (effectPrefabObject == null)
        {
            yield break;
        }

        GameObject effectObject = Instantiate(effectPrefabObject) as GameObject;
        if (effectObject == null)
        {
            yield break;
        }

        effectObject.SetActive(true);
        effectObject.transform.position = position;

        // The effect and all its children are moved onto the character UI layer.
        UIHelper.ChangeLayerRecursive(effectObject, PersistentScene.Static.CharacterUILayer);

        if (onCreate != null)
        {
            onCreate(effectObject);
        }
    }
    #endregion

    #region DestroyEffect

    private void DestroyUntouchedEffect()
    {
        if (_untouchedEffectObject != null)
        {
            Destroy(_untouchedEffectObject);
            _untouchedEffectObject = null;
        }
    }
    #endregion

    public override IEnumerator Process()
    {
        yield break;
    }

    private IEnumerator WaitAndLaunchTouchedEffect()
    {
        // Without a player component the watcher ends, so neither OnCollideProcessor nor the
        // effect cleanup runs.
        if (Scene.PlayerComponent == null)
        {
            yield break;
        }

        // Both loads have finished here; when no untouched effect exists, the stored effect
        // position is watched instead.

        while (true)
        {

            Vector3 playerPosition = Scene.PlayerComponent.transform.position;
            Vector3 effectPosition = _untouchedEffectObject != null ? _untouchedEffectObject.transform.position : _effectPosition;
            Vector3 effectDirectionFromPlayer = effectPosition - playerPosition;
            float effectDistanceFromPlayer = effectDirectionFromPlayer.magnitude;

            // Standing on the effect counts as reaching it, and this check also prevents dividing
            // by zero below.
            if (Mathf.Approximately(effectDistanceFromPlayer, 0.0f))
            {
                break;
            }

            effectDirectionFromPlayer /= effectDistanceFromPlayer;

            Vector3 playerDirection = AdventureScene.PositionClass.GetNormalMoveDirection();

            // A dot of zero or less means the effect is beside or behind the player. For example,
            // moving along (1,0,0) with the effect at x 1.5 and the player at x 1.6 gives -1.
            if (Vector3.Dot(effectDirectionFromPlayer, playerDirection) <= 0.0f)
            {
                break;
            }

            yield return null;
        }

        // in this point, effect has been visited
        if (OnCollideProcessor != null)
        {
            // Scene is assigned before the collide processor starts, and that processor runs in
            // parallel.
            OnCollideProcessor.Scene = Scene;
            Scene.StartCoroutine(OnCollideProcessor.Process());
        }

        // When rewarded event, _touchedEffectObject would be null
        // because now rewarded effect will be handled by AdventureRecoverProcessor
        if (_touchedEffectObject == null)
        {
            // When there is no touched effect, the untouched effect stays visible for 2 s after
            // contact.
            yield return new WaitForSeconds(2.0f);
            DestroyUntouchedEffect();
            yield break;
        }

        DestroyUntouchedEffect();

        _touchedEffectObject.SetActive(true);
        AudioSource sound = _touchedEffectObject.GetComponent<AudioSource>();
        SoundHelper.SetVolume(sound, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(sound, 0.0f, false);

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(EffectDuration);

        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        Destroy(_touchedEffectObject);
        _touchedEffectObject = null;
    }
    #endregion
}
