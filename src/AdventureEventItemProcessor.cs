/*
 * Two coroutines work together through RequestOpenItemBox. Process plays the optional player
 * animation, waits 1.9 s, sets the flag, and waits 2.43 s more (4.33 s in all). It then resets the
 * CardCount stat and shows the reward item. CreateItemCoroutine, started through CreateItem, loads
 * the box and fades it in, then idles until the flag is set. After that it plays the open effect,
 * sound and animation, fades the box out, spawns a pop effect and destroys the box. If the flag is
 * already set when the fade-in ends, the open sequence starts without waiting.
 */
using System.Collections;
using UnityEngine;
using Shared.DataClass;

public class AdventureEventItemProcessor : AdventureEventProcessor
{
    private const float DelayBoxOpenTime = 1.9f; // 약 10프레임 앞에서 유리가 깨진다.
    private const float TimeAfterBoxOpen = 2.43f;

    public GameObject ItemObject { get; private set; }
    public RewardItemData RewardItemData;
    /// <summary>
    /// Only Process sets this, and CreateItemCoroutine polls it every frame. This class never sets
    /// it back to false.
    /// </summary>
    public bool RequestOpenItemBox { get; private set; }
    public string PlayerAnimName { get; set; }

    public AdventureEventItemProcessor()
    {
        CanBeSkipped = false;
    }

    public override IEnumerator Process()
    {
        if (!string.IsNullOrEmpty(PlayerAnimName))
        {
            Scene.PlayerComponent.PlayAnimation(
                PlayerAnimName,
                0.2f);
        }

        yield return new WaitForSeconds(DelayBoxOpenTime);

        RequestOpenItemBox = true;

        yield return new WaitForSeconds(TimeAfterBoxOpen);

        PersistentScene.Static.SetStat(StatType.CardCount, 0);


        // Without a reward item, the panel and its wait are skipped, but the stat reset above
        // still happens.
        if (RewardItemData != null)
        {
            Scene.BuildBattleResultComponent(null, new RewardItemData[] { RewardItemData }, false);

            ClientNormalTimeManager timeManager = new ClientNormalTimeManager();
            timeManager.SetEndTimeMs(500, true);

            // Waiting ends once the common prefab object is gone or the 500 ms timer ends.
            while (PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject != null
                && timeManager.CheckProcessNotEnd())
            {
                yield return null;
            }
        }
    }

    public void CreateItem(Vector3 position)
    {
        StartCoroutine(CreateItemCoroutine(position));
    }

    private IEnumerator CreateItemCoroutine(Vector3 position)
    {
        const float AppearTimeSec = 1f;
        Vector3 itemOffset = Vector3.forward * 0.16f * 1.0f;


        GameObject itemObjectResource = null;
        // The box load is awaited. If it returns nothing, the coroutine stops and ItemObject stays
        // null.
        yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine("FX/Rz_ITEM", o => itemObjectResource = o));

        if (itemObjectResource == null)
        {
            yield break;
        }

        GameObject boxUnloadFxResource = null;
        // The pop effect loads in the background. It is used only if it has arrived by the end of
        // the fade-out.
        StartCoroutine(FXLoader.WaitForFxLoadCoroutine("FX/Rz_ITEM_Pop", o => boxUnloadFxResource = o));

        ItemObject = Instantiate(itemObjectResource) as GameObject;

        if (ItemObject == null)
        {
            yield break;
        }

        MeshRenderer renderer = ItemObject.GetComponentInChildren<MeshRenderer>();
        if (renderer == null)
        {
            yield break;
        }

        PersistentScene.Static.AudioManager.ResetSfxVolume(ItemObject);
        Animation animation = ItemObject.GetComponentInChildren<Animation>();
        if (animation != null)
        {
            // Stopping autoplay keeps the open animation from running before the signal.
            animation.playAutomatically = false;
            animation.Stop();
        }

        Transform beforeEffectTransform = ItemObject.transform.FindChild("Rz_ITEM_Before");
        Transform afterEffectTransform = ItemObject.transform.FindChild("Rz_ITEM_After");

        ItemObject.transform.position = position + itemOffset;

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(AppearTimeSec);
        while (timeManager.CheckProcessNotEnd())
        {
            float elapsedTime = timeManager.GetDeltaTime(true);
            // Alpha follows the elapsed share of AppearTimeSec; for example, 0.25 s in gives alpha
            // 0.25.
            float ratio = elapsedTime / AppearTimeSec;

            float alpha = ratio;
            foreach (Material material in renderer.materials)
            {
                material.SetColor("_MainColor", new Color(1f, 1f, 1f, alpha));
            }

            yield return null;
        }

        // 보물 상자 제자리에 그렸다가
        if (beforeEffectTransform != null)
        {
            beforeEffectTransform.gameObject.SetActive(true);
        }

        // 무언가 신호가 올 때까지.
        while (!RequestOpenItemBox)
        {
            yield return null;
        }

        if (beforeEffectTransform != null)
        {
            beforeEffectTransform.gameObject.SetActive(false);
        }

        // 유리가 깨지면서 보물상자가 꺼내진다.
        if (afterEffectTransform != null)
        {
            afterEffectTransform.gameObject.SetActive(true);
        }

        SoundHelper.SetVolume(ItemObject, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(ItemObject, 0.0f, false);

        if (animation != null)
        {
            animation.Play();

            // The fade-out waits for the open animation to finish.
            while (animation.isPlaying)
            {
                yield return null;
            }
        }

        // The timer is reused for the fade-out, and alpha runs from 1 down to 0 over
        // AppearTimeSec.
        timeManager.SetEndTime(AppearTimeSec, true);
        while (timeManager.CheckProcessNotEnd())
        {
            float elapsedTime = timeManager.GetDeltaTime(true);
            float ratio = elapsedTime / AppearTimeSec;

            float alpha = 1f - ratio;
            foreach (Material material in renderer.materials)
            {
                material.SetColor("_MainColor", new Color(1f, 1f, 1f, alpha));
            }

            yield return null;
        }

        if (boxUnloadFxResource != null)
        {
            GameObject boxUnloadFx = Instantiate(boxUnloadFxResource) as GameObject;
            if (boxUnloadFx != null)
            {
                boxUnloadFx.transform.position = ItemObject.transform.position;
                boxUnloadFx.SetActive(true);
                SoundHelper.SetVolume(boxUnloadFx, OptionScene.OptionData.SfxVolume);
                SoundHelper.Play(boxUnloadFx, 0.0f, false);
            }
        }

        Destroy(ItemObject);
        ItemObject = null;

        // The scene's box-context flag is cleared only after the box is gone. The early exits
        // above leave it untouched.
        Scene.CallFaceChangeToBoxContext = false;
    }

}
