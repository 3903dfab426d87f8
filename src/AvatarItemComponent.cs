/*
 * Shows one avatar skin as a list entry and forwards its clicks to callbacks set by the owner.
 * SetData stores the skin, applies its icon material and sets the title. The Awake handlers pass
 * the stored skin's Index to OnClickButtonFunc or OnClickButtonPurchaseFunc. RefreshButton needs
 * SetData to have run first. It switches the entry between a usable state with the select button
 * and a locked state with a gray icon, price text and the purchase button.
 */
using System;
using UnityEngine;
using Shared;
using Shared.DataClass;

public class AvatarItemComponent : MonoBehaviour {

	public UILabel TitleLabel;
	public GameObject ItemIconPosition;
	public UITexture SkinTexture;
	public float ItemIconSize;
	public UIButtonController Button;
	public UIButtonController ButtonPurchase;
	public GameObject NeedPurchaseLabel;
	public UILabel[] PriceLabel;
	
	private AvatarSkinData _avatarSkinData;
	private GameObject _iconGameObject;

	public Action<int> OnClickButtonFunc {get; set;}
	public Action<int> OnClickButtonPurchaseFunc {get; set;}
	public AvatarSkinData AvatarSkinData { get { return _avatarSkinData; } }

	public void Awake()
	{
		// Both handlers are registered in Awake, so Button and ButtonPurchase must be assigned
		// before the object first activates.
		UIHelper.RegisterUIButtonHandler(Button.ButtonEnable, gameObject, OnClickButton, true, true);
		UIHelper.RegisterUIButtonHandler(ButtonPurchase.ButtonEnable, gameObject, OnClickButtonPurchase , true, true);
	}
	
	public void SetData(AvatarSkinData avatarData)
	{
		_avatarSkinData = avatarData;

		SkinTexture.material = PersistentScene.Static.SkinIconAssetManager.CreateIconMaterial(_avatarSkinData.Icon);
		// Without a texture the previous scale is kept.
		if(SkinTexture.mainTexture != null)
		{
			float width = SkinTexture.mainTexture.width;
			float height = SkinTexture.mainTexture.height;
			// The widget is scaled to the texture's pixel size, so a 128x64 icon gives a scale of
			// (128, 64, 1).
			SkinTexture.transform.localScale = new Vector3(width,height, 1.0f);
		}
		
		UIHelper.SetUiLabelText(TitleLabel, avatarData.Name);
	}

	public void OnClickButton()
	{
		// A click before SetData, or with no callback assigned, does nothing.
		if(OnClickButtonFunc != null &&
		   _avatarSkinData != null)
		{
			OnClickButtonFunc(_avatarSkinData.Index);
		}
	}

	public void OnClickButtonPurchase()
	{
		if(OnClickButtonPurchaseFunc != null && 
		   _avatarSkinData != null)
		{
			OnClickButtonPurchaseFunc(_avatarSkinData.Index);
		}
	}

	public void RefreshButton(int currentAvatarIndex, bool useAble, int tokenCount)
	{
		if(_avatarSkinData != null)
		{
			// The select button is disabled only for the skin already in use: Index 3 with
			// currentAvatarIndex 3 disables it.
			Button.SetButtonEnable(_avatarSkinData.Index != currentAvatarIndex);
			if(useAble == true)
			{
				SkinTexture.color = Color.white;
				UIHelper.EnableGameObject(NeedPurchaseLabel, false);
				UIHelper.EnableGameObject(ButtonPurchase, false);
				UIHelper.EnableGameObject(Button, true);
			}
			else
			{
				// A positive ItemNumber means the skin is sold as an item for cash instead of
				// tokens.
				bool isItemNumber = _avatarSkinData.ItemNumber > 0 ? true : false;
				
				SkinTexture.color = Color.gray;
				
				// The token price is built first and is replaced by the item's cash price when the
				// skin is item-backed.
				string price = UtilityLocalize.GetClientTextMessage(
					ClientTextKey.MessageKey.AVATAR_SKIN_COST_TOKEN , "value" , _avatarSkinData.TokenCount);
				
				if(isItemNumber == true)
				{
					ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(_avatarSkinData.ItemNumber);
					
					price = UtilityLocalize.GetClientTextMessage(
						ClientTextKey.MessageKey.AVATAR_SKIN_COST_CASH , "value" , item.Cash);
				}
				
				// Every price label gets the same text.
				foreach(UILabel label in PriceLabel)
				{
					UIHelper.SetUiLabelText(label, price);
				}
				
				// With a cost of 50 tokens and 40 held this is false, but the purchase button
				// stays enabled for item-backed skins.
				bool isBuyToken = _avatarSkinData.TokenCount <= tokenCount;
				
				ButtonPurchase.SetButtonEnable(isBuyToken || isItemNumber);
				UIHelper.EnableGameObject(NeedPurchaseLabel, true);
				UIHelper.EnableGameObject(Button, false);
				UIHelper.EnableGameObject(ButtonPurchase, true);
			}
		}
	}
}
