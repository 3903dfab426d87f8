/*
 * Plays the post-battle reward presentation: it loads a card-get effect by name, places it under
 * the battle result component, sets up the role labels and camera, shows each reward one at a
 * time, then tears the effect down. Process handles setup and cleanup and hands the per-reward
 * loop to ShowCardGetEFfect, which pops cards first and then Worn items from the battle result
 * component until both queues are empty. The timing fields start with defaults, but the effect's
 * own FxCardGetComponent durations replace them when that component is present. Subclasses set
 * CardGetEffectName before calling base Process, and OnEnd unloads by that same name, so each load
 * is paired with its unload.
 */
using System.Collections;
using Shared;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// 戦闘結果画面 - 報酬表示カード演出プロセッサ
/// </summary>
public class BattleResultShowCardRewardProcessor : BattleResultProcessor
{
	/// <summary>
	/// None hides the role panel; Dealer, Healer and Tanker each show their own icon, and SRPlus
	/// switches to the separate SRP label; the value also selects the role text.
	/// </summary>
	public GachaRoleType GachaRoleType;

	protected float TimeToWait = 0.1f;

	/// <summary>
	/// Resource path passed to both FXLoader.LoadFX and FXLoader.UnloadFX; subclasses overwrite it
	/// at the start of Process.
	/// </summary>
	protected string CardGetEffectName = "FX/Rz_CardGet";

    /// <summary>
    /// Multiplied into Vector3.one for the effect's local scale, so 300 gives (300, 300, 300).
    /// </summary>
    public int EffectScale = 300;
    
    protected string GetNormalEffectSoundPath = "Sound/get_card_normal";
	protected string GetRareEffectSoundPath = "Sound/get_card_rare";

	/// <summary>
	/// When false, no get sound source is chosen, and getSound stays null when the card is shown.
	/// </summary>
	protected bool UseGetSound = true;

	/// <summary>
	/// 演出終了時に引数で渡されたUIAnchorを再び有効にする
	/// </summary>
	public bool EnableDisabledUiOnEnd { get; set; }

	/// <summary> 演出時間 </summary>
	protected float TimeToFirstEffectSecond = 4.7f;

	/// <summary> カードが出てくるまでの時間 </summary>
	protected float TimeToShowCardSecond = 4.0f;

	/// <summary> オートプロセスのカード表示完了時間 </summary>
	protected float TimeToCardAutoCancelSecond = 2.5f;

	/// <summary> カードの大きさ </summary>
	protected float CardSize = 1.0f;

    /// <summary>取得したカードのデータの位置</summary>
    public int MileageIndex = -1;

    /// <summary>ラストボーナスカードの取得場合、getCardDataInfoの配列で何番目か</summary>
    public int LastBonusIndex = -1;
    
    /// <summary>
	/// 演出終了時に引数で渡されたUIAnchorを再び有効にする
	/// </summary>
	public BattleResultShowCardRewardProcessor()
	{
		// By default the result component's listed anchors are restored when Process reaches its
		// normal end.
		this.EnableDisabledUiOnEnd = true;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <returns> IEnumerator </returns>
	public override IEnumerator Process()
	{
		// パネルのオブジェクトを無効化しておく
		if (this.BattleResultComponent != null) { UIHelper.EnableGameObject(this.BattleResultComponent.BattleRewardPanel, false); }
		// The shared UIAnchor is hidden first, before any of the early exits below can run.
		UIHelper.EnableGameObject(PersistentScene.Static.UIAnchor, false);

		// 戦闘結果コンポーネントが取得できていない場合/
		if (this.BattleResultComponent == null)
		{
			// 表示を有効化して終了
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
			yield break;
		}

		// カード獲得演出エフェクトを読み込む
		GameObject effectResource = null;
		// Set from the loader callback; the loop below polls it once per frame, so the coroutine
		// waits for the callback whenever it arrives, even if it runs at once.
		bool bLoadComplete = false;
		FXLoader.LoadFX(this.CardGetEffectName, (fxResource, e) =>
		{
			// A load error is only logged; a null resource is handled below by creating an empty
			// object.
			if (!string.IsNullOrEmpty(e))
			{
				DebugWrapper.LogError(e);
			}

			effectResource = fxResource;
			bLoadComplete = true;
		});
		while (!bLoadComplete)
		{
			yield return null;
		}

		// エフェクトを生成する
		GameObject cardGetEffect = null;
		if (effectResource != null)
		{
			cardGetEffect = Object.Instantiate(effectResource) as GameObject;
		}

        //生成できない場合はダミーを設定する
		if (cardGetEffect == null)
		{
			// The empty object keeps cardGetEffect non-null for the transform, sound and SetActive
			// calls below; it has no FxCardGetComponent or camera component, so the default panel,
			// default timings and the non-camera path are used.
			cardGetEffect = new GameObject("DummyCardGetEffect");
		}

		// エフェクト用の参照先取得
		UIPanel cardPositionPanel = this.BattleResultComponent.CardPositionPanel;

		// エフェクトコンポートを取得
		FxCardGetComponent fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
		// When the effect has its own component, its panel and durations replace the defaults of
		// 4.7 and 4.0 seconds; the panel can then be null even if the battle result panel was set.
		if (fxComponent != null)
		{
			// エフェクトコンポーネントにカードの参照先があるならから取る
			cardPositionPanel = fxComponent.CardImagePanel;
			this.TimeToFirstEffectSecond = fxComponent.EffectDuration;
			this.TimeToShowCardSecond = fxComponent.CardShowTime;
		}

		// パネルが取得できていない場合は
		if (cardPositionPanel == null)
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

		// カメラの設定を登録
		bool useCustomCamera = false;
		// Also searched in children; the custom camera path is taken only when the result
		// component also has a Camera, which is activated and handed to the effect.
		DressRoomCameraComponent dressRoomCameraComponent = cardGetEffect.GetComponentInChildren<DressRoomCameraComponent>();
		if (dressRoomCameraComponent != null)
		{
			dressRoomCameraComponent.Camera = this.BattleResultComponent.Camera;
			if (this.BattleResultComponent.Camera != null)
			{
				this.BattleResultComponent.Camera.gameObject.SetActive(true);
				useCustomCamera = true;
				dressRoomCameraComponent.SetCamera(0);
			}
		}

		// The panel is visible for any role except None, and at most one of the three role icons
		// matches.
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRolePanel, this.GachaRoleType != GachaRoleType.None);
		UIHelper.EnableGameObject(this.BattleResultComponent.RoleDealer, this.GachaRoleType == GachaRoleType.Dealer);
		UIHelper.EnableGameObject(this.BattleResultComponent.RoleHealer, this.GachaRoleType == GachaRoleType.Healer);
		UIHelper.EnableGameObject(this.BattleResultComponent.RoleTanker, this.GachaRoleType == GachaRoleType.Tanker);

        UILabel targetLabel;
        // SRPlus uses its own label object; every other value, None included, writes into the
        // regular label and hides the SRP one.
        switch (GachaRoleType)
        {
            case GachaRoleType.SRPlus:
                targetLabel = this.BattleResultComponent.CardRoleLabelSRP;
                UIHelper.EnableGameObject(this.BattleResultComponent.CardRoleLabel, false);
                UIHelper.EnableGameObject(this.BattleResultComponent.CardRoleLabelSRP, true);
                break;
            default:
                targetLabel = this.BattleResultComponent.CardRoleLabel;
                UIHelper.EnableGameObject(this.BattleResultComponent.CardRoleLabelSRP, false);
                UIHelper.EnableGameObject(this.BattleResultComponent.CardRoleLabel, true);
                break;
        }

        // Stays empty for None and any role not listed, so the label receives an empty string.
        string roleText = string.Empty;
        switch (GachaRoleType)
        {
        case GachaRoleType.Healer:
            roleText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_HEALER);
            break;
        case GachaRoleType.Dealer:
            roleText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_DEALER);
            break;
        case GachaRoleType.Tanker:
            roleText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_TANKER);
            break;
        case GachaRoleType.SRPlus:
            roleText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_SRPLUS);
            break;
        }
		UIHelper.SetUiLabelText(targetLabel, roleText);

		// 報酬表示を有効にする
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, true);

		// 獲得したアイテムのカード表示を行う
		yield return MonoBehaviour.StartCoroutine(this.ShowCardGetEFfect(cardGetEffect, cardPositionPanel, fxComponent, useCustomCamera));

		// エフェクト後始末
		cardGetEffect.SetActive(false);

		// カメラ設定を戻す
		if (dressRoomCameraComponent != null)
		{
			// Restores the camera handed over above; the effect object is only deactivated here,
			// and its resource is unloaded in OnEnd.
			dressRoomCameraComponent.ResetCamera();
		}

		// 報酬表示をオフにしておく
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, false);

		// 演出後引数で渡されていたUIAnchorを再度有効にする
		if (this.EnableDisabledUiOnEnd)
		{
			// Runs only when Process gets this far; the early exits above skip it.
			foreach (UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
			{
				UIHelper.EnableGameObject(uiAnchor, true);
			}
		}
	}

	/// <summary>
	/// カード獲得演出を表示
	/// </summary>
	/// <param name="cardGetEffect">カード獲得演出</param>
	/// <param name="cardPositionPanel">カード表示位置のパネル</param>
	/// <param name="fxComponent">カード獲得演出のコンポーネント</param>
	/// <param name="useCustomCamera">カメラ演出をするかどうか</param>
	/// <returns>IEnumerator</returns>
	protected virtual IEnumerator ShowCardGetEFfect(
		GameObject cardGetEffect,
		UIPanel cardPositionPanel,
		FxCardGetComponent fxComponent,
		bool useCustomCamera)
	{
		// 表示するカードがなくなるまで
		UserCardInfo userCardInfo = null;
		// Not reset per iteration; once the card queue is empty only the item pop assigns it, and
		// the card branch always wins whenever a card was popped.
		UserItemData userItemData = null;
		// Marks the first displayed reward, which alone gets the hidden intro wait; auto mode
		// clears it before it is read, so auto runs never wait there.
		bool start = true;
		// One timer is reused for three waits: the intro, the fade-in and the auto-mode display
		// time, each started by SetEndTime.
		var timeManager = new ClientNormalTimeManager();
		var cardIndex = 0;
		// The || short-circuits, so items are popped only after ResultUserCardInfoPop returns
		// null: every card is shown before any item, and the loop ends when both pops return null.
		// Example: two cards and one item are shown as card, card, item.
		while ((userCardInfo = this.BattleResultComponent.ResultUserCardInfoPop()) != null
				|| (userItemData = this.BattleResultComponent.ResultUserItemInfoPop()) != null)
		{
			// カードの取得音
			AudioSource getSound = null;
			bool isSuperRare = false;
			int rarity = 0;
			CardData cardData = null;
			ItemData itemData = null;

			// カードかアイテムどちらかわからないため、isSuperRareと音の判定をやり直す
			if (userCardInfo != null)
			{
				cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
				if (cardData == null)
				{
					// The popped card is dropped without being shown and without advancing
					// cardIndex.
					continue;
				}

				isSuperRare = cardData.IsSuperRare();
				rarity = cardData.Rarity;
			}
			else
			{
				// Items with no data, or that are not Worn, are dropped the same way.
				itemData = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);
				if (itemData == null || itemData.ItemType != ItemType.Worn)
				{
					continue;
				}

				var decoder = new WornCardDecorator(itemData);
				// Rarity comes from the decorator's function argument at index 6; five or more
				// counts as super rare, so 5 gets the rare sound and special effect while 4 does
				// not.
				rarity = decoder.GetFunctionArg(6);
				isSuperRare = rarity >= 5;
			}

			// 再生開始
			PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);
			SoundHelper.SetVolume(cardGetEffect, OptionScene.OptionData.SfxVolume);
			SoundHelper.Play(cardGetEffect, 0.0f, false);
			// Starts the intro timer with the first-effect duration; only the first displayed
			// reward's intro wait uses it.
			timeManager.SetEndTime(this.TimeToFirstEffectSecond);

			// オートプロセスならば，すぐに演出を開始
			if (this.BattleResultComponent.AutoProcess)
			{
				start = false;
			}

			// カードを作る
			if (cardData != null)
			{
				// Cards are built with BoostValueShowType.Flash under the effect's panel; items go
				// through BuildItemImageAsCard with the same scale.
				this.BattleResultComponent.BuildCardImage(
					userCardInfo,
					cardData,
					cardPositionPanel.transform,
					Vector3.one * this.CardSize,
					BoostValueShowType.Flash);
			}
			else
			{
				this.BattleResultComponent.BuildItemImageAsCard(
					userItemData,
					itemData,
					cardPositionPanel.transform,
					Vector3.one * this.CardSize);
			}

			// カードオブジェクトがない場合は処理を飛ばす
			if (this.BattleResultComponent.CardImageObject == null)
			{
				// Leaves the whole coroutine, so rewards still in the queues are not shown.
				yield break;
			}

            //カードコンポーネントを取得して、カード自体のステータス表示を非表示にする
            var cardComponent = this.BattleResultComponent.CardImageObject.GetComponent<CardTemplateComponent>();
            if (cardComponent != null)
            {
                cardComponent.Use3DStatUi(false);
            }

            // 　カード獲得音を決める
            if (this.UseGetSound)
            {
                // SR以上
                getSound = isSuperRare ? this.BattleResultComponent.GetCardRareAudioSource : this.BattleResultComponent.GetCardNormalAudioSource;
            }

			// エフェクトコンポートを取得
			if (fxComponent != null)
			{
				fxComponent.EnableSpecialGetFx(isSuperRare);
			}

			if (start)
			{
				//2回目以降でもスタート時リセットされるように
				start = false;

				// 表示されるまでは見えない
				UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);

				// カメラ演出で派手にする場合はカメラ演出にあわせて再生位置を調整する
				if (useCustomCamera)
				{
					// ポーズをして遅らせる
					this.BattleResultComponent.Pause = true;

					// 指定秒まで
					while (timeManager.CheckProcessNotEnd()
						&& this.BattleResultComponent.Pause)
					{
						// Waits until the intro timer ends or Pause is cleared elsewhere,
						// whichever comes first.
						yield return null;
					}
				}
				else
				{
					// そうでなければカードの表示位置をエフェクトにあわせる
					this.BattleResultComponent.CardImageObject.transform.position = cardGetEffect.transform.position;
				}
			}

			// レアリティ別演出
			if (fxComponent != null)
			{
				// Grade effects are indexed from zero, so rarity 5 enables grade 4; rarity 0
				// disables them.
				if (rarity > 0) { fxComponent.EnableGradeFx(rarity - 1); }
				else { fxComponent.DisableGradeFx(); }
			}

			// エフェクトコンポートを取得
			if (fxComponent != null)
			{
				// カードが登場する時間までつづける
				fxComponent.JumpSequenceTo(this.TimeToFirstEffectSecond);
				// Both sequences jump to the end of the intro, so rewards after the first start at
				// the point where the card appears instead of replaying the intro.
				fxComponent.EnableAndJumpSpecialGetFx(isSuperRare, this.TimeToFirstEffectSecond);
				SoundHelper.Fade(cardGetEffect, OptionScene.OptionData.SfxVolume, 0.0f, 0.5f);

				//ガチャカードのデータを取りに行く
				fxComponent.ShowSpecialGachaFx(cardIndex, this.MileageIndex, this.LastBonusIndex, this.GachaRoleType, rarity);
			}

			// カードを表示して音を鳴らす
			UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, true);
			SoundHelper.SetVolume(getSound, OptionScene.OptionData.SfxVolume);
			SoundHelper.Play(getSound, 0.0f, false);

			// アルファ値を0に設定して
			// アニメーション準備
			SetAlpha(this.BattleResultComponent.CardImageObject, 0.0f, 1.0f);
			// The fade-in lasts TimeToShowCardSecond (4.0 unless the effect supplies
			// CardShowTime), passing each frame's delta time to SetAlpha.
			timeManager.SetEndTime(this.TimeToShowCardSecond);

			// 終わるまで
			while (timeManager.CheckProcessNotEnd())
			{
				// アルファ値を上げる
				SetAlpha(this.BattleResultComponent.CardImageObject, timeManager.GetDeltaTime(), this.TimeToShowCardSecond);
				yield return null;
			}

			// 完全に表示（誤差が出るので）
			SetAlpha(this.BattleResultComponent.CardImageObject, 1.0f, 1.0f);

			// フェード音楽開始
			PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.0f);

			// ユーザー操作待ち
			if (this.BattleResultComponent.AutoProcess)
			{
				// In auto mode each card stays up for 2.5 seconds by default, or less if Pause is
				// cleared first.
				timeManager.SetEndTime(this.TimeToCardAutoCancelSecond);
				this.BattleResultComponent.Pause = true;
				while (timeManager.CheckProcessNotEnd() && this.BattleResultComponent.Pause)
				{
					yield return null;
				}
			}
			else
			{
				// Manual mode has no timeout: the loop waits until Pause is cleared elsewhere.
				this.BattleResultComponent.Pause = true;
				while (this.BattleResultComponent.Pause)
				{
					yield return null;
				}
			}

			// カードの後始末
			this.BattleResultComponent.DestroyCardImage();

			// 今表示したのがカードならガチャ用のIndexを増やす
			if (userCardInfo != null) { cardIndex++; }
		}
	}

	/// <summary>
	/// プロセス終了時に実行
	/// </summary>
	protected override void OnEnd()
	{
		// カードもどき獲得演出をアンロード
		FXLoader.UnloadFX(this.CardGetEffectName);

		// Hides the result camera whether or not Process turned it on.
		UIHelper.EnableGameObject(this.BattleResultComponent.Camera, false);

		// UIの無効化を解除
		PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

		// 再生を停止する
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0.0f);
	}
}
