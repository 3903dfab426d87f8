using System;

using Shared.DataClass;

using UnityEngine;

/// <summary>
/// One entry of the emblem list on the profile: equip, or buy when not owned. The unequip entry
/// carries emblem index 0.
/// </summary>
public class EmblemItemComponent : MonoBehaviour
{
	public UILabel NameLabel;
	public UITexture EmblemTexture;
	public UILabel CostLabel;
	public GameObject EquippedMark;
	public UIButtonController Button;
	public UIButtonController ButtonPurchase;

	private EmblemData _data;

	public Action<int> OnClickButtonFunc { get; set; }
	public Action<int> OnClickButtonPurchaseFunc { get; set; }

	public void Awake()
	{
		UIHelper.RegisterUIButtonHandler(Button.ButtonEnable, gameObject, OnClickButton, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonPurchase.ButtonEnable, gameObject, OnClickButtonPurchase, true, true);
	}

	public EmblemData GetData()
	{
		return _data;
	}

	/// <summary>
	/// The unequip entry: a season emblem of index 0, so it always counts as owned.
	/// </summary>
	public void SetCancelData()
	{
		_data = new EmblemData { Index = 0, SeasonIndex = 1 };
		UIHelper.EnableGameObject(EmblemTexture, false);
	}

	/// <summary>
	/// A rank emblem: the emblem of the rank's index, drawn with the image of the rank reached.
	/// </summary>
	public void SetData(UserEmblemRankData rankData)
	{
		SetData(PersistentScene.Static.EmblemDataManager.GetData(rankData.Index));
		EmblemData imageData = PersistentScene.Static.EmblemDataManager.GetData(rankData.IndexForImage);
		if (imageData != null)
		{
			SetIcon(imageData.Icon);
		}
	}

	public void SetData(EmblemData emblemData)
	{
		_data = emblemData;
		UIHelper.SetUiLabelText(NameLabel, emblemData.Name);
		UIHelper.SetUiLabelText(CostLabel, emblemData.CostValue);
		SetIcon(emblemData.Icon);
	}

	/// <summary>
	/// Equipping is off for the equipped emblem; a not-owned emblem shows the purchase button.
	/// </summary>
	public void OnUpdateEmblem(int equippedIndex, bool needPurchase)
	{
		UIHelper.EnableGameObject(EquippedMark, _data.Index == equippedIndex);
		Button.SetButtonEnable(_data.Index != equippedIndex);
		UIHelper.EnableGameObject(Button, !needPurchase);
		UIHelper.EnableGameObject(ButtonPurchase, needPurchase);
	}

	public void OnClickButton()
	{
		if (OnClickButtonFunc != null && _data != null)
		{
			OnClickButtonFunc(_data.Index);
		}
	}

	public void OnClickButtonPurchase()
	{
		if (OnClickButtonPurchaseFunc != null && _data != null)
		{
			OnClickButtonPurchaseFunc(_data.Index);
		}
	}

	private void SetIcon(string icon)
	{
		EmblemTexture.material = PersistentScene.Static.EmblemIconAssetManager.CreateIconMaterial(icon);
		if (EmblemTexture.mainTexture != null)
		{
			EmblemTexture.transform.localScale = new Vector3(EmblemTexture.mainTexture.width, EmblemTexture.mainTexture.height, 1.0f);
		}
	}
}
