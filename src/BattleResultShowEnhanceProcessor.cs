/*
 * Plays a card enhancement presentation after a battle: one card is popped from the battle result
 * component and shown with its current values while the enhance effect plays, then switched to
 * values built from PostLevel and PostEnhanceCount. Process loads and places the effect and hides
 * the listed UI anchors. It waits through the effect, then waits again for Pause to clear before
 * cleaning up and showing the anchors again. OnEnd unloads the same effect name and resets camera,
 * UI mode and BGM state.
 */
using System.Collections;
using Shared.DataClass;
using UnityEngine;

public class BattleResultShowEnhanceProcessor : BattleResultProcessor
{
    /// <summary>
    /// Passed to both LoadFX and UnloadFX, so it must keep the same value between Process and
    /// OnEnd.
    /// </summary>
    protected string CardGetEffectName = "FX/Rz_CardEnhance";
    public int EffectScale = 300;

	/// <summary>
	/// 演出終了時に引数で渡されたUIAnchorを再び有効にする
	/// </summary>
	public bool EnableDisabledUiOnEnd { get; set; }

	/// <summary> 演出時間 </summary>
	protected float TimeToFirstEffectSecond = 4.5f;

	/// <summary> カードの大きさ </summary>
	protected float CardSize = 1.0f;

    /// <summary>
    /// Written into the cloned card info by BuildPostUserCardInfo; the defaults give level 1 with
    /// no enhancements.
    /// </summary>
    public int PostLevel = 1;
    public int PostEnhanceCount = 0;

	/// <summary>
	/// 演出終了時に引数で渡されたUIAnchorを再び有効にする
	/// </summary>
	public BattleResultShowEnhanceProcessor()
	{
		// Restores the listed anchors, which Process itself hides, once the sequence ends.
		this.EnableDisabledUiOnEnd = true;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <returns> IEnumerator </returns>
	public override IEnumerator Process()
	{
        // Only the first queued card is popped and shown.
        UserCardInfo userCardInfo = this.BattleResultComponent.ResultUserCardInfoPop();
        if(userCardInfo == null)
        {
			// 表示を有効化して終了
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
            yield break;
        }
        // Built up front so the post-enhance values are ready for the stat change after the first
        // wait.
        UserCardInfo postCardInfo = this.BuildPostUserCardInfo(userCardInfo);

		// カード強化演出エフェクトを読み込む
		GameObject effectResource = null;
		var bLoadComplete = false;
		FXLoader.LoadFX(this.CardGetEffectName,(fxResource,e) =>
		{
			if(!string.IsNullOrEmpty(e))
			{
				DebugWrapper.LogError(e);
			}

			effectResource = fxResource;
			bLoadComplete = true;
		});
		while(!bLoadComplete)
		{
			yield return null;
		}

		// Nothing replaces a missing resource here: a failed load or instantiate ends the run with
		// UI re-enabled.
		if(effectResource == null)
		{
			// ロード失敗時表示を有効化して終了
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
			yield break;
		}

		// エフェクトを生成する
		var cardGetEffect = Object.Instantiate(effectResource) as GameObject;
		if(cardGetEffect == null)
		{
			// ロード失敗時表示を有効化して終了
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
			yield break;
		}

		// エフェクト用の参照先取得
		var cardPositionPanel = this.BattleResultComponent.CardPositionPanel;

		// エフェクトコンポートを取得
		var fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
		// The effect's duration replaces the 4.5 second default and also sets the length of the
		// timer below.
		if(fxComponent != null)
		{
			// エフェクトコンポーネントにカードの参照先があるならから取る
			cardPositionPanel = fxComponent.CardImagePanel;
			this.TimeToFirstEffectSecond = fxComponent.EffectDuration;
		}

		// パネルが取得できていない場合は
		if(cardPositionPanel == null)
		{
			// ロード失敗時表示を有効化して終了
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
			yield break;
		}

		// 再生開始
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);

		// エフェクトを表示する処理
		cardGetEffect.transform.parent = this.BattleResultComponent.transform;
		cardGetEffect.transform.localPosition = new Vector3(0f, 0f, -10.0f);
		cardGetEffect.transform.localScale = Vector3.one * this.EffectScale;
		cardGetEffect.SetActive(true);

		// The listed anchors stay hidden and UI stays in disabled mode for the whole effect; the
		// end of Process shows the anchors again and OnEnd clears the mode.
		foreach(var uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, false);
		}
		PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;

		// カメラの設定を登録
		var dressRoomCameraComponent = cardGetEffect.GetComponentInChildren<DressRoomCameraComponent>();
		// The result component's camera is passed and enabled whenever the effect has a
		// DressRoomCameraComponent.
		if(dressRoomCameraComponent != null)
		{
			dressRoomCameraComponent.Camera = this.BattleResultComponent.Camera;
			dressRoomCameraComponent.SetCamera(0);
			UIHelper.EnableGameObject(this.BattleResultComponent.Camera, true);
		}

		// The role panel is always hidden for enhancement.
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRolePanel, false);

		// 報酬表示を有効にする
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, true);

        /**********************************************************************/
        // カード強化結果表示処理
        /**********************************************************************/
        var timeManager = new ClientNormalTimeManager(this.TimeToFirstEffectSecond);

        // とりあえず生成
        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
        // The card is built from the pre-enhance userCardInfo; postCardInfo is applied only after
        // the first wait.
        this.BattleResultComponent.BuildCardImage(
            userCardInfo,
            cardData,
            cardPositionPanel.transform,
            Vector3.one * this.CardSize,
            BoostValueShowType.None);

        var cardComp = this.BattleResultComponent.CardImageObject.GetComponent<CardTemplateComponent>();
        if(cardComp != null)
        {
            cardComp.Use3DStatUi(false);

            // The frame-root alpha animation gets 1 and 0 as its first two arguments here, swapped
            // after the wait, and the image texture moves to z 6 and back to 0 at the same points.
            cardComp.PlayFrameRootAlphaAnim(1.0f, 0f, 1.0f, 0.5f);
            cardComp.ImageTexture.transform.localPosition = new Vector3(0f, 0f, 6f);
        }

        UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, true);

        // 表示するまでポーズ
        this.BattleResultComponent.Pause = true;

		SoundHelper.SetVolume(cardGetEffect, OptionScene.OptionData.SfxVolume);
		SoundHelper.Play(cardGetEffect, 0.0f, false);

        // Makes FirstFrameFunc run exactly once: on the first loop pass, or after cleanup if the
        // loop never ran.
        var started = false;

		// ユーザー操作待ち
		while (timeManager.CheckProcessNotEnd() && this.BattleResultComponent.Pause)
		{
			if (!started)
			{
				started = true;
                if (this.BattleResultComponent.FirstFrameFunc != null)
                {
                    this.BattleResultComponent.FirstFrameFunc.Invoke();
                }
			}

			yield return null;
		}

		// スキップしていてもエフェクトを一度は出す
		if (fxComponent != null && !this.BattleResultComponent.Pause)
		{
            // Pause is false here only if it was cleared before the timer ran out, so a timed-out
            // run skips this jump.
            fxComponent.JumpSequenceTo(this.TimeToFirstEffectSecond);
		}
        // クリック入力をブロックする
        this.BattleResultComponent.Pause = true;

        // 強化後の値を表示する処理
        if(cardComp != null)
        {
            // Switches the displayed stats to postCardInfo while the frame animation reverses the
            // earlier one.
            cardComp.StartStatValueChange(postCardInfo, 0.5f);
            cardComp.PlayFrameRootAlphaAnim(0f, 1f, TimeWait, 0.5f);
            cardComp.ImageTexture.transform.localPosition = new Vector3(0f, 0f, 0f);
        }

        // BGMを元の音量に戻す
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.0f);

        // ポーズ処理
        while (this.BattleResultComponent.Pause)
        {
            // The second wait has no timeout and ends only when Pause is cleared elsewhere.
            yield return null;
        }

        UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);

        // エフェクト後始末
		cardGetEffect.SetActive(false);

		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, false);

		// カメラ設定を戻す
		if (dressRoomCameraComponent != null)
		{
			dressRoomCameraComponent.ResetCamera();
		}

		// Covers a run where the first wait ended before its body ever ran.
		if (!started && this.BattleResultComponent.FirstFrameFunc != null)
		{
			this.BattleResultComponent.FirstFrameFunc.Invoke();
		}

		// 演出後引数で渡されていたUIAnchorを再度有効にする
		if (this.EnableDisabledUiOnEnd)
		{
			foreach (UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
			{
				UIHelper.EnableGameObject(uiAnchor, true);
			}
		}
	}

	/// <summary>
	/// プロセス終了時に実行
	/// </summary>
	protected override void OnEnd()
	{
		// カードもどき獲得演出をアンロード
		FXLoader.UnloadFX(this.CardGetEffectName);

		UIHelper.EnableGameObject(this.BattleResultComponent.Camera, false);

		// UIの無効化を解除
        PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

        // 再生を停止する
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0.0f);
    }

    /// <summary>
    /// A virtual hook: the default takes GetClone's result and overwrites only Level and
    /// EnhanceCount, leaving userCardInfo for the pre-enhance image. Example: with PostLevel 10 and
    /// PostEnhanceCount 2, the result shows level 10 and enhance count 2.
    /// </summary>
    protected virtual UserCardInfo BuildPostUserCardInfo(UserCardInfo userCardInfo)
    {
        var result = userCardInfo.GetClone();
        result.Level = PostLevel;
        result.EnhanceCount = PostEnhanceCount;
        return result;
    }
}
