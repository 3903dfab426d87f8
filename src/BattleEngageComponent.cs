/*
 * Plays encounter effects before a battle. AddMobInfo queues one effect processor per monster.
 * Once Started is set, Update runs the queue front to back, calling each processor's Update until
 * IsEnd and then removing it. When the queue is empty while started, it clears Started and calls
 * OnClickCloseFunc, so that delegate must be set before starting. Each effect loads a localized
 * prefab, puts the monster portrait on it, hides DisabledUiList, plays sound and waits out the
 * effect time. OnDestroy reactivates that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class BattleEngageComponent : CommonPrefabBase
{
	public delegate void OnClickCloseDelegate();




	/// <summary>
	/// FIFO queue whose head is the processor that is running. Adds and removals happen under a
	/// lock on this list.
	/// </summary>
	readonly List<CoroutineProcessor> _reservedProcessorList = new List<CoroutineProcessor>();

	/// <summary>
	/// When not null, this is always the list's element at index 0.
	/// </summary>
	CoroutineProcessor _currentProcessor;
	public OnClickCloseDelegate OnClickCloseFunc
	{
		get;
		set;
	}

	public GameObject CloseButton;
	bool _started;
	public bool Started
	{
		get
		{
			return _started;
		}
		set
		{
			UIHelper.EnableGameObject(CloseButton, true);
			_started = value;
		}
	}

	public UICamera Camera;
	public float EffectTime;
	public int EngageEffectScale;

	public List<GameObject> DisabledUiList
	{
		get;
		set;
	}
	/// <summary>
	/// The list is created here so OnDestroy and the effects can iterate it without a null check.
	/// </summary>
	public BattleEngageComponent()
        :base()
    {
		DisabledUiList = new List<GameObject>();
		Started = false;
	}

	/// <summary>
	/// The back button is routed to the same handler as a tap on the close button.
	/// </summary>
	public override void OnClickBackButton()
	{
		OnClickScreen();
	}
	// Use this for initialization
	void Start()
	{
		// The UI camera stays off until an effect that holds a DressRoomCameraComponent turns it
		// on.
		if(Camera != null)
		{
			Camera.gameObject.SetActive(false);
		}

		UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickScreen, true, true);
	}

	// 혹시 Component 들이 Destroy 되면 disable 시킨 UI 를 복구한다.
	void OnDestroy()
	{
		foreach(var disabledUiGameObject in DisabledUiList)
		{
			if(disabledUiGameObject != null)
			{
				disabledUiGameObject.SetActive(true);
			}
		}
	}


	void Update()
	{
		if(Started == false)
		{
			return;
		}

		// Trace with two queued items. Frame one sets current to the first. When it ends, it is
		// removed and the second becomes current in that same frame. After the second ends the
		// list is empty, so the next frame calls the close delegate.
		lock(_reservedProcessorList)
		{
			if(_reservedProcessorList.Count <= 0)
			{
				Started = false;
				OnClickCloseFunc();
				return;
			}

			if(_currentProcessor != null)
			{
				_currentProcessor.Update();

				if(_currentProcessor.IsEnd())
				{
					_reservedProcessorList.RemoveAt(0);
					_currentProcessor = null;
				}
			}

			if(_currentProcessor == null && _reservedProcessorList.Count > 0)
			{
				_currentProcessor = _reservedProcessorList[0];
			}
		}
	}

	void OnClickScreen()
	{
	}

	/// <summary>
	/// A null monster is ignored. Timing and scale are copied from the inspector at queue time.
	/// ResetUI false keeps the UI hidden between effects, and OnDestroy restores it.
	/// </summary>
	public void AddMobInfo(MonsterData monsterData, BattleEngageShowEffectProgressor.EffectTypeEnum effectType)
	{
		if(monsterData == null)
		{
			return;
		}

		lock(_reservedProcessorList)
		{
			_reservedProcessorList.Add
			(
				new BattleEngageShowEffectProgressor()
				{
					Component = this,
					MonoBehaviour = this,
					EffectScale = EngageEffectScale,
					EffectTime = EffectTime,
					MonsterData = monsterData,
					EffectType = effectType,
					ResetUI = false
				});
		}
	}
}

public class BattleEngageProgressor : CoroutineProcessor
{
	public BattleEngageComponent Component
	{
		get;
		set;
	}
}

public class BattleEngageShowEffectProgressor : BattleEngageProgressor
{
	/// <summary>
	/// Defaults to true in the constructor. AddMobInfo sets it to false.
	/// </summary>
	public bool ResetUI
	{
		get; set; }
	public MonsterData MonsterData;
	public enum EffectTypeEnum
	{
		Normal,
		WorldBoss,
		Summon,
		EndlessArea,
		PvP,
	}

	public EffectTypeEnum EffectType;

	// 이펙트 스케일
	public int EffectScale = 300;
	/// <summary>
	/// Duration handed to ClientNormalTimeManager. It is replaced by the template's
	/// ForceDurationLength when ForceDuration is set.
	/// </summary>
	public float EffectTime = 5.0f;
	

	// 이펙트 경로
	protected const string EffectPathPrefix = "FX/";

	protected const string NormalEffectName = "Rz_Encounter";
	protected const string WorldBossEffectName = "Rz_Encounter_WB";
	protected const string SummonEffectName = "Rz_Encounter_N2";
	protected const string EndlessAreaEffectName = "Rz_Encounter_Inf";


	// 실제로 사용되는 이펙트 리소스 이름
	string _effectResourceName = string.Empty;

	// 생성자
	public BattleEngageShowEffectProgressor()
        :base()
    {
		ResetUI = true;
	}

	public override IEnumerator Process()
	{
		switch(EffectType)
		{
			case EffectTypeEnum.Normal:
				_effectResourceName = NormalEffectName;
				break;
			case EffectTypeEnum.WorldBoss:
				_effectResourceName = WorldBossEffectName;
				break;
			case EffectTypeEnum.Summon:
				_effectResourceName = SummonEffectName;
				break;
			case EffectTypeEnum.EndlessArea:
				_effectResourceName = EndlessAreaEffectName;
				break;
		}

		// For example, WorldBoss becomes FX/Rz_Encounter_WB followed by the current localization
		// suffix.
		_effectResourceName = EffectPathPrefix  + _effectResourceName + PersistentScene.Static.LocalizeOptionManager.GetCurrentLocalizeSuffix();

		
		
		GameObject effectResource = null;
		bool bLoadComplete = false;

		// The callback logs any error and stores the result. The coroutine polls each frame until
		// it fires, and ends without an effect if nothing loaded.
		FXLoader.LoadFX(_effectResourceName,
			(GameObject fxResource, string e) =>
		{
			if(string.IsNullOrEmpty(e) == false)
			{
				DebugWrapper.LogError(e);
			}

			effectResource = fxResource;
			bLoadComplete = true;
		});
		while(bLoadComplete == false)
		{
			yield return null;
		}

		if(effectResource == null)
		{
			yield break;
		}

		var effectObject = Object.Instantiate(effectResource) as GameObject;

		if(effectObject == null)
		{
			yield break;
		}
		
		var effectTemplateComponent = effectObject.GetComponent<EffectTemplateComponent>();
		if(effectTemplateComponent != null)
		{
			// Portrait material creation is asynchronous, so the coroutine waits for its callback
			// before using the texture.
			if(effectTemplateComponent.meshRendererObjects.Length > 0)
			{
				bool cardLoaded = false;
				var enemyMat = PersistentScene.Static.CreateFullBodyPortraitMaterial(MonsterData.ImageIndex, (CardEvolutionLevel)MonsterData.ImageGrade, ()=> cardLoaded = true);
				while(!cardLoaded)
				{
					yield return null;
				}

				PersistentScene.CachedAssetbundleMaterial = new Material(enemyMat);
				effectTemplateComponent.SetTexture(0, enemyMat.mainTexture);

				var meshRenderer = effectTemplateComponent.meshRendererObjects[0];
				// ImageWidth, ImageHeight 으로 다시 세팅해준다.
				if(meshRenderer != null)
				{
					var newScale = Vector3.one;
					// For example, ImageWidth 256 and ImageHeight 512 give a scale of (256, 512,
					// 1). If either is zero or less, the texture's own pixel size is used.
					if(MonsterData.ImageWidth > 0 && MonsterData.ImageHeight > 0)
					{
						newScale = new Vector3((float)MonsterData.ImageWidth, (float)MonsterData.ImageHeight, 1.0f);
					}
					else
					{
						// image size 가 설정되어 있지 않으면 Material 의 mainTexture 원본 크기를 사용한다.
						newScale = new Vector3((float)enemyMat.mainTexture.width, (float)enemyMat.mainTexture.height, 1.0f);
					}
					meshRenderer.gameObject.transform.localScale = newScale;

					// 큐브 캐릭터 나와서 그 임시 위치 조절을 위해 추가. 원래 캐릭터는 오프셋 변경이 없으며 큐브 캐릭터만 변경 
					meshRenderer.gameObject.transform.localPosition += new Vector3((float)MonsterData.ImageOffsetX, (float)MonsterData.ImageOffsetY, 0.0f);
				}
			}
			// A template with ForceDuration overrides the queued EffectTime.
			if(effectTemplateComponent.ForceDuration)
			{
				EffectTime = effectTemplateComponent.ForceDurationLength;
			}
		}

		effectObject.transform.parent = Component.transform;
		// Sits 10 units toward the camera from the component, at uniform scale. The default 300
		// gives (300, 300, 300).
		effectObject.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
		effectObject.transform.localScale = Vector3.one * EffectScale;

		effectObject.SetActive(true);

		// UI 잠깐 비활성 시켜둔다. 
		foreach(var disabledUiGameObject in Component.DisabledUiList)
		{
			UIHelper.EnableGameObject(disabledUiGameObject, false);
		}

		// Camera 설정
		var dressRoomCameraComponent = effectObject.GetComponentInChildren<DressRoomCameraComponent>();
		if(dressRoomCameraComponent != null)
		{
			dressRoomCameraComponent.Camera = Component.Camera;

			if(Component.Camera != null)
			{
				Component.Camera.gameObject.SetActive(true);
			}
		}

		// Sound가 켜져있으면 Play
		SoundHelper.SetVolume(effectObject, OptionScene.OptionData.SfxVolume);
		SoundHelper.Play(effectObject, 0.0f, false);


		// Holds the coroutine until the timer reports the effect time has passed.
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(EffectTime);
		while(timeManager.CheckProcessNotEnd())
		{
			yield return null;
		}


		// Skipped for queued effects, so the hidden UI stays off until the component is destroyed.
		if(ResetUI == true)
		{
			// UI 다시 활성화.
			foreach(var disabledUiGameObject in Component.DisabledUiList)
			{
				UIHelper.EnableGameObject(disabledUiGameObject, true);
			}
		}
	}

	protected override void OnEnd()
	{
	}
}
