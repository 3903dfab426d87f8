/*
 * Runs the title scene. On Awake it records the app-start funnel event, resets the account info
 * and session id, fades the music out and starts a coroutine. The coroutine shows each logo of the
 * chosen set with a fade-in, a hold and a fade-out, and a tap on TouchSkip cuts the current logo
 * short. It then shows the loading panel, waits on mobile for the SDK manager to initialise and
 * logs in, and moves to the Update scene.
 */
using System.Collections;

using Shared.DataClass;

using UnityEngine;

public class TitleScene : BaseScene
{
    public GameObject[] TorvatraLogoObject;
    public GameObject[] JpnLogoObject;
    public GameObject   TouchSkip;

    /// <summary>
    /// Set by the TouchSkip tap and consumed by the coroutine for a single logo.
    /// </summary>
    private bool _isLogoSkip = false;

    private void Awake()
    {
        PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.APP_START);

        PersistentScene.Static.AccountInfo = new AccountInfo();
        PersistentScene.SessionId = string.Empty;
        PersistentScene.Static.AudioManager.StopBgmClip(0.3f);

        UIHelper.RegisterUIButtonHandler(TouchSkip,gameObject, SetLogoSkip, true, true);

        StartCoroutine(ShowStationIdCoroutine());
    }

    private void SetLogoSkip()
    {
        _isLogoSkip = true;
    }

    private IEnumerator ShowStationIdCoroutine()
    {
        GameObject[][] targetCountry = new[]
        {
            TorvatraLogoObject,
            JpnLogoObject,
        };

        // Index 1 selects JpnLogoObject; null entries in it are skipped.
        int publisher = 1;
        for (int i = 0; i < targetCountry[publisher].Length; i++)
        {
            GameObject targetLogo = targetCountry[publisher][i];
            if (targetLogo == null)
            {
                continue;
            }

            UIPanel targetLogoPanel = targetLogo.GetComponent<UIPanel>();

            UIHelper.EnableGameObject(targetLogo, true);
            // Phase lengths in seconds: alpha follows the timer ratio in phase 0 (1 s), stays at 1
            // in phase 1 (1 s) and falls as 1 minus the ratio in phase 2 (0.5 s).
            float[] alphaTimer = { 1.0f, 1.0f, 0.5f};
            for (int j = 0; j < alphaTimer.Length; j++)
            {
                ClientNormalTimeManager timeManager = new ClientNormalTimeManager(alphaTimer[j]);

                while (timeManager.CheckProcessNotEnd())
                {
                    // A skip ends the current logo only: moving j past the end and breaking leaves
                    // both loops, and clearing the flag lets the next logo play.
                    if (_isLogoSkip)
                    {
                        _isLogoSkip = false;
                        j = alphaTimer.Length;
                        break;
                    }
                    float alpha = 1.0f;
                    switch (j)
                    {
                        case 0:
                            alpha = timeManager.GetDeltaTimeRatio();
                            break;
                        case 2:
                            alpha = 1.0f - timeManager.GetDeltaTimeRatio();
                            break;
                    }


                    UIHelper.SetUiWidgetAlpha(targetLogoPanel, alpha);
                    yield return null;
                }
            }

            // Each logo is hidden before the next one starts.
            UIHelper.EnableGameObject(targetLogo, false);
        }
        

        // 로딩 표시
        PersistentScene.Static.ShowLoadingPanel();

        // AndroidNortatorManager의 Initialize Callback에서 target을 Update로 설정
        if (PersistentScene.IsMobile())
        {
            DebugWrapper.LogError("Wait Origin SDK Initialized...");
            // Polls every half second until the SDK manager reports that it is initialised.
            while (false == PersistentScene.Static.NortatorManager.IsInitialized())
            {
                yield return new WaitForSeconds(0.5f);
            }
            DebugWrapper.LogError("Complete Origin SDK Initialize...");
            PersistentScene.Static.NortatorManager.Login();
            PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.Update, true, null, true, true);
            
        }
        else
        {
            PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.Update, true, null, true, true);
        }
        PersistentScene.Static.HideLoadingPanel();
    }

    private void OnGUI()
    {
    }
    
    /// <summary>
    /// 로고 이미지 배열 인덱스의 시작값을 반환해주는 함수
    /// </summary>
    private int GetBeginIndexByLogoImage()
    {
        // Always returns Base.
        const int Base = 4;

        int value = Base;
        return value;
    }

    private void StartCashSlidePlugin()
    {
        // Uses the Android Java bridge to get the current activity, construct a plugin object with
        // it, and call that object's first-launch method.
        using (AndroidJavaClass unityPlayerJavaObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayerJavaObject.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject cashSlideInstance = new AndroidJavaObject("kr.co.cashslide.Cashslide", currentActivity, "CASHSLIDE_APP_ID");

            if (cashSlideInstance != null)
            {
                cashSlideInstance.Call("appFirstLaunched");
                DebugWrapper.Log("CashSlide started");
            }
        }
    }

    private void StartTnkPlugin()
    {
        TnkAd.Plugin.Instance.applicationStarted();
    }
}
