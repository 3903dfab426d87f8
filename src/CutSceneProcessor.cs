/*
 * Plays a zone's cutscene dialog in response to a client event. OnClientEvent sets an in-progress
 * flag and runs ProcessCutSceneCoroutine. The coroutine picks the cutscene data for the zone,
 * falling back to zone 0, turns the dialog into speak data and fades the screen in. It then loops
 * once per frame while speaking continues, showing skip, close or next buttons. For a small-zone
 * selection it waits for the adventure or dimension scene to become ready and for minimum display
 * times, then fades out. Init must supply both dependencies, or the coroutine ends at once. The
 * other public methods forward to the speak processor manager.
 */
using System.Collections;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class CutSceneProcessor : IClientEventListner
{
	private readonly SpeakDataContainer _speakDataContainer;
	private CutSceneDataManager _cutSceneDataManager;
	private TutorialComponent _tutorialComponent;
	private AreaClientEventData _areaClientEventData;
	private bool _isInProgress;
	private bool _isReplayStory;

	public const float FadeTime = 0.2f;
	public const float FadeLongTime = 2f;
	public const float ShowSkipButtonTime = 1f;
	public const float ShowTipTime = 3f;

	public CutSceneProcessor()
	{
		_speakDataContainer = new SpeakDataContainer();
		ClientZoneSpeakDataManager.InitSpeakDataCommand( _speakDataContainer );
	}

	IEnumerator IClientEventListner.OnClientEvent( ClientEventType eventType, IClientEventData eventData, AccountInfo accountInfo )
	{
		_isInProgress = true;
		yield return CoroutineManager.StartCoroutine( ProcessCutSceneCoroutine( eventType, eventData ), true );
		// The flag is cleared only after the whole cutscene coroutine has finished.
		_isInProgress = false;
	}

	public void Init( TutorialComponent tutorialComponent, CutSceneDataManager cutSceneDataManager )
	{
		_tutorialComponent = tutorialComponent;
		_cutSceneDataManager = cutSceneDataManager;
	}

	public bool IsInProgress()
	{
		return _isInProgress;
	}

	private IEnumerator ProcessCutSceneCoroutine( ClientEventType eventType, IClientEventData eventData )
	{
		if ( _tutorialComponent == null || _cutSceneDataManager == null ) {
			yield break;
		}
		_tutorialComponent.Hide();

		_areaClientEventData = eventData as AreaClientEventData;
		if ( _areaClientEventData == null ) {
			yield break;
		}

		// Re-entering an area that is not a new map always uses the zone 0 cutscene, as does any
		// zone with no cutscene of its own.
		bool isEnteringOldArea = ( eventType == ClientEventType.SelectSmallZone ) && !_areaClientEventData.IsNewMap;
		CutSceneData cutSceneData = _cutSceneDataManager.GetCutSceneDataByZone( _areaClientEventData.ZoneId, eventType );
		if ( isEnteringOldArea || cutSceneData == null ) {
			cutSceneData = _cutSceneDataManager.GetCutSceneDataByZone( 0, eventType );
			if ( cutSceneData == null ) {
				DebugWrapper.LogWarning( "Null cutscene data : zoneid=" + _areaClientEventData.ZoneId+ " event=" + eventType );
				yield break;
			}
		}

		SmallZoneData areaData = PersistentScene.Static.SmallZoneDataManager.GetAreaData( _areaClientEventData.ZoneId );
		if ( areaData == null ) {
			DebugWrapper.LogWarning( "Null area data : zoneid=" + _areaClientEventData.ZoneId );
			yield break;
		}
		// Replay-story zones get close and next buttons and a trailing UnregisterWholeSpeakData,
		// where other zones get a skip button.
		_isReplayStory = ( areaData.ZoneSubType == (int)ZoneSubType.ReplayStory );
		_tutorialComponent.SpeakProcessorManager.ShowReplayMark( _isReplayStory );

		SpeakData[] speakDatas = _speakDataContainer.CreateZoneSpeakDataFromString( cutSceneData.Dialog );
		if ( speakDatas != null ) {
			bool needShowTips = SpeakDataContainer.NeedShowTips( speakDatas );
			if ( needShowTips ) {
				PersistentScene.Static.ShowRandomLoadingTipsPanel();
			}

			// 再生中に邪魔になりそうなので無効化します。
			BackgroundImageSpeakData.UseBlackBackground( _tutorialComponent.SpeakProcessorManager );
			UIHelper.EnableGameObject( _tutorialComponent.FocusMask, false );
			_tutorialComponent.SpeakProcessorManager.Hide( true );
			_tutorialComponent.SpeakProcessorManager.OnHoldSpeak = OnHoldSpeak;

			_tutorialComponent.StartSpeak(
				speakDatas, true, ( SpeakData[] data ) =>
				{
					if ( !_isReplayStory ) {
						return data;
					}
					UnregisterWholeSpeakData wholeSpeakData = new UnregisterWholeSpeakData();
					// For replays, an UnregisterWholeSpeakData is added after the last dialog
					// entry.
					return new System.Collections.Generic.List<SpeakData>( data ) { wholeSpeakData }.ToArray();
				} );

			float fadeInStartTime = Time.time;
			bool fadeInEnded = false;
			// The callback sets fadeInEnded, and the coroutine waits on it after speaking ends.
			PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen( FadeTime, Color.black, () => { fadeInEnded = true; } );

			_tutorialComponent.SpeakProcessorManager.HideCloseButton();
			_tutorialComponent.SpeakProcessorManager.HideNextButton();
			_tutorialComponent.SpeakProcessorManager.HideSkipButton();

			bool isShowingSkipButton = false;
			bool isCloseButtonClicked = false;
			float startSpeakingTime = Time.time;
			while ( _tutorialComponent.SpeakProcessorManager.IsTextSpeaking() || 
					_tutorialComponent.SpeakProcessorManager.IsSpeakProcessorExist() ) {

				// Buttons appear only after 1.2 seconds of speaking, and only while no scene move
				// is under way.
				bool isEnoughTimeElapsed = ( ( Time.time - startSpeakingTime ) > 1.2f );
				if ( _isReplayStory ) {
					if ( 	!isCloseButtonClicked &&
							isEnoughTimeElapsed &&
							!PersistentScene.Static.SceneMoveManager.IsSceneMoving ) {
						// The close button is requested again every frame until it is clicked.
						_tutorialComponent.SpeakProcessorManager.ShowCloseButton( () =>{
							isCloseButtonClicked = true;
							_tutorialComponent.SpeakProcessorManager.StopAllProcessors( false );
						} );
					}

					// The next button appears on the last speak entry when more zones follow. It
					// plays the cutscene for the zone numbered one higher.
					if ( !areaData.IsLastSmallZone &&
							_tutorialComponent.SpeakProcessorManager.IsLastSpeakData() ) {
						_tutorialComponent.SpeakProcessorManager.ShowNextButton( () =>
						{
							_tutorialComponent.SpeakProcessorManager.StopAllProcessors( false );
							AreaListScene.ProcessCutSceneOnly( areaData.ZoneNumber + 1, true );
						});
					}
				} else {
					if ( 	!isShowingSkipButton &&
							isEnoughTimeElapsed &&
							!PersistentScene.Static.SceneMoveManager.IsSceneMoving ) {
						_tutorialComponent.SpeakProcessorManager.ShowSkipButton( () => 
						{
							_tutorialComponent.SpeakProcessorManager.StopAllProcessors( false ); 
						} );
						// Makes sure the skip button is shown only once per cutscene.
						isShowingSkipButton = true;
					}
				}
				yield return null;
			}
			// Speaking can finish before the fade-in does, so the fade-in is awaited separately.
			while ( !fadeInEnded ) {
				yield return null;
			}

			// アドベンチャーシーンならシーンの読み込みを待ってからエンドする
			if ( eventType == ClientEventType.SelectSmallZone )
			{
				float startLoadTime = Time.time;
				while ( true )
				{
					BaseScene adventureScene = null;
					if ( adventureScene == null ) {
						// Checks for an AdventureScene first and then a DimensionScene. The loop
						// ends once the scene found reports that it is ready.
						adventureScene = Object.FindObjectOfType( typeof( AdventureScene ) ) as AdventureScene;
					}
					if ( adventureScene == null ) {
						adventureScene = Object.FindObjectOfType( typeof( DimensionScene ) ) as DimensionScene;
					}
					if ( 	adventureScene != null &&
							adventureScene.IsSceneReady() ) {
						break;
					}

					// Polling goes on every 0.1 seconds while a scene move is under way or
					// reserved, or while the current scene type is adventure or dimension.
					bool isSceneMovingOrReserved	= ( 	PersistentScene.Static.SceneMoveManager.IsSceneMoving ||
															PersistentScene.Static.SceneMoveManager.IsSceneMovingReserved );
					bool isAdventureScene			= ( PersistentScene.Static.SceneMoveManager.CurrentSceneType == SceneType.LandscapeAdventure );
					bool isDimensionScene			= ( PersistentScene.Static.SceneMoveManager.CurrentSceneType == SceneType.LandscapeDimension );
					if ( 	!isSceneMovingOrReserved &&
							!isAdventureScene &&
							!isDimensionScene ) {
						// シーン移行処理が終了してるのにここに来た異常系
						break;
					}

					yield return new WaitForSeconds( 0.1f );
				}

				// チップス表示を最低時間まで表示
				if ( needShowTips ) {
					// Tips stay up for at least ShowTipTime after the wait for loading began.
					while ( ( Time.time - startLoadTime ) < ShowTipTime ) {
						yield return new WaitForSeconds( 0.1f );
					}
				}

				// フェードインが最低時間を経過するまで待機する
				while ( ( Time.time - fadeInStartTime ) < ShowTipTime ) {
					yield return new WaitForSeconds( 0.1f );
				}
			}

			PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen( FadeTime, Color.black, null );
			// Waits out the fade-out before the tutorial component is hidden.
			yield return new WaitForSeconds( FadeTime );

			_tutorialComponent.Hide();

			if ( needShowTips ) {
				PersistentScene.Static.HideLoadingTipsPanel();
			}
		}

		// Reached after playback and also when the dialog gives no speak data. Early exits happen
		// before the mark is ever shown.
		_tutorialComponent.SpeakProcessorManager.ShowReplayMark( false );
	}

	private bool OnHoldSpeak()
	{
		// 再生リプレイの時は省略不可にする
		if ( _areaClientEventData != null && _isReplayStory ) {
			// Returns true in both cases; only outside replay stories does it turn the scene move
			// manager's auto processing back on.
			return true;
		}
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled( true );
		return true;
	}

	/// <summary>
	/// These forwarders need Init to have supplied a tutorial component.
	/// </summary>
	public bool IsSkipAble()
	{
		return _tutorialComponent.SpeakProcessorManager.IsSkipButtonOn();
	}

	public void Close()
	{
		_tutorialComponent.SpeakProcessorManager.OnClickSkipButton();
	}

	public bool IsSpeakProcessing()
	{
		return _tutorialComponent.SpeakProcessorManager.IsPopupOn();
	}

	public void ProcessSpeak()
	{
		_tutorialComponent.SpeakProcessorManager.OnTouchWholeScreen();
	}
}
