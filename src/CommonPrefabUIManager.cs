using System;
using UnityEngine;

/// <summary>
/// Shows one common prefab (battle result, gacha result, battle engage) at a time over the scene,
/// under the persistent UI anchor. A prefab that can't be made calls onFail instead of onCreate.
/// </summary>
public class CommonPrefabUIManager
{
	public delegate void OnClickCloseDelegate();

	private const string BattleResultPrefabPath = "Prefab/BattleResultPanel";

	private const string GachaResultPrefabPath = "Prefab/GachaResultPanel";

	private const string BattleEngagePrefabPath = "Prefab/BattleEngagePanel";

	/// <summary>
	/// Set while a prefab wants the scene's own UI off; cleared when the prefab goes.
	/// </summary>
	public bool UiDisabledMode { get; set; }

	public CommonPrefabBase CommonPrefabObject { get; private set; }

	public bool IsPopOn()
	{
		return CommonPrefabObject != null;
	}

	public void CreateBattleResultComponent(Action<BattleResultComponent> onCreate, OnClickCloseDelegate onFail)
	{
		Create(BattleResultPrefabPath, onCreate, onFail);
	}

	public void CreateGachaResultComponent(Action<GachaResultComponent> onCreate, OnClickCloseDelegate onFail)
	{
		Create(GachaResultPrefabPath, onCreate, onFail);
	}

	public void CreateBattleEngageComponent(Action<BattleEngageComponent> onCreate, OnClickCloseDelegate onFail)
	{
		Create(BattleEngagePrefabPath, onCreate, onFail);
	}

	/// <summary>
	/// The prefab shown before is removed first.
	/// </summary>
	private void Create<T>(string prefabPath, Action<T> onCreate, OnClickCloseDelegate onFail) where T : CommonPrefabBase
	{
		DestroyUi();

		GameObject prefab = Resources.Load(prefabPath) as GameObject;
		GameObject prefabObject = prefab != null ? UnityEngine.Object.Instantiate(prefab) as GameObject : null;
		T component = prefabObject != null ? prefabObject.GetComponent<T>() : null;
		if (component == null)
		{
			if (prefabObject != null)
			{
				UnityEngine.Object.Destroy(prefabObject);
			}
			if (onFail != null)
			{
				onFail();
			}
			return;
		}

		prefabObject.transform.parent = PersistentScene.Static.PersistentUiAnchor.transform;
		prefabObject.transform.localPosition = prefab.transform.localPosition;
		prefabObject.transform.localScale = Vector3.one;
		CommonPrefabObject = component;
		if (onCreate != null)
		{
			onCreate(component);
		}
	}

	public void DestroyUi()
	{
		if (CommonPrefabObject != null)
		{
			UnityEngine.Object.Destroy(CommonPrefabObject.gameObject);
		}
		CommonPrefabObject = null;
		UiDisabledMode = false;
	}
}
