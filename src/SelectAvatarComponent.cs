/*
 * Drives one avatar slot on the selection screen. The select button asks the scene to change to
 * this slot's AvatarType. SetAvatarSkinPortrait starts a coroutine that shows a skin either as a
 * Spine animation or as a static portrait card texture. Builds can overlap, so each one takes a
 * new id from _portraitBuildId, and Spine results from an older id are thrown away.
 * _portraitAvatarIndex and _avatarSkinData change only when a build reaches its end.
 */
using System;
using System.Collections;
using UnityEngine;
using Shared.DataClass;

public class SelectAvatarComponent : MonoBehaviour 
{
	public GameObject PagePanel;
	public Transform SpinePosition;
	
	public UITexture ImageTexture;
	public GameObject SelectButton;
	public GameObject SelectMark;
	public GameObject AvatarSkinButton;

	public GameObject TalkBubble;
	public UILabel TalkLabel;
	public GameObject TalkButton;
	public GameObject TalkButtonSpine;

	public GameObject[] EasterEggButton;

	public AvatarType	AvatarType;

	public SelectAvatarScene Scene;

	public float TalkFinishTime {get; set;}
	public AvatarSkinData AvatarSkinData { get { return _avatarSkinData; } }
	
	private GameObject _spineObject;
	
	/// <summary>
	/// Index of the skin whose portrait last finished building. It starts at 0, so a request for a
	/// skin with Index 0 returns early until another portrait has finished.
	/// </summary>
	private int _portraitAvatarIndex = 0;

	private AvatarSkinData _avatarSkinData = null;

	/// <summary>
	/// Incremented once per started build. Spine callbacks compare the id they captured against it.
	/// </summary>
	private int _portraitBuildId = 0;
	
	void Start()
	{
		UIHelper.RegisterUIButtonHandler(SelectButton, gameObject, OnClickSelectButton, true, true);
		UIHelper.EnableGameObject(SelectMark, false);
	}

	void OnClickSelectButton()
	{
		Scene.RequestChangeAvatar((int)AvatarType);
	}

	/////////////////////////////////////////
	// 초상화
	/////////////////////////////////////////
	public void SetAvatarSkinPortrait(AvatarSkinData avatarData)
	{
		// Only the last finished build is compared, so asking again while a build is still loading
		// starts a second build that supersedes the first.
		if(avatarData.Index == _portraitAvatarIndex)
			return;
		
		StartCoroutine(BuildPortraitImage(avatarData));
	}

	IEnumerator BuildPortraitImage(AvatarSkinData avatarData)
	{
		if(avatarData == null)
			yield break;
		
		// The id is taken before any yield, so later builds always get higher ids.
		int buildId = ++_portraitBuildId;
		
		// 이스터에그 끄기
		foreach(GameObject button in EasterEggButton)
		{
			UIHelper.EnableGameObject(button, false);
		}
		
		if(avatarData.SpineNumber > 0)
		{
			// Spine 전용으로 변경
			UIHelper.EnableGameObject(ImageTexture, false);
			UIHelper.EnableGameObject(TalkButtonSpine, true);
			UIHelper.EnableGameObject(TalkButton, false);

			// The old Spine object is destroyed before the new one loads, so the slot shows no
			// Spine while loading.
			if(_spineObject != null)
			{
				Destroy(_spineObject);
				_spineObject = null;
			}
			
			Vector3 scale = Vector3.one * avatarData.AvatarSelectSpineScale;
			Vector3 offset = new Vector3(avatarData.AvatarSelectSpineCenterX, avatarData.AvatarSelectSpineCenterY, 0.0f);
			bool loaded = false;
			TextSpeakData.BuildSpinePortrait(
				avatarData.SpineNumber.ToString(), AvatarSkinData.IsBaseSpine(avatarData.SpineNumber), scale, offset, SpinePosition, (spineAnimation) => 
			                                {
				CustomSkeletonAnimation ca = (CustomSkeletonAnimation)spineAnimation;
				if(ca != null)
				{
					// A newer build has started since this request, so this object is destroyed
					// instead of shown.
					if(buildId != _portraitBuildId)
					{
						Destroy(ca.gameObject);
					}
					else
					{
						ca.SetAnimation("EyeDown");
						_spineObject = ca.gameObject;
					}
				}
				
				// The flag is set even when the cast yields null, so the waiting loop below still
				// ends.
				loaded = true;    
			});
			
			while(loaded == false)
				yield return null;

			// A superseded build stops without recording its skin.
			if(buildId != _portraitBuildId)
				yield break;

			_portraitAvatarIndex = avatarData.Index;
			
			_avatarSkinData = avatarData;
		}
		else
		{
			if(_spineObject != null)
			{
				Destroy(_spineObject);
				_spineObject = null;
			}
			
			UIHelper.EnableGameObject(ImageTexture, true);
			UIHelper.EnableGameObject(TalkButton, true);
			UIHelper.EnableGameObject(TalkButtonSpine, false);

			bool cardLoaded = false;
			// The material is assigned at once and the callback marks when the card has loaded.
			Material portraitMaterial = PersistentScene.Static.CreatePortraitCardMaterial(
				avatarData.PortraitCardNumber,CardEvolutionLevel.Normal, () => cardLoaded = true);
			
			ImageTexture.material = portraitMaterial;
			
			PortraitCardInfo portraitInfo = PersistentScene.Static.AvatarSkinDataManager.GetAvatarSelectPortraitInfo(avatarData);
			// Without portrait info the coroutine ends without sizing, waiting or recording the
			// skin.
			if(portraitInfo != null)
			{
				while(cardLoaded == false)
					yield return null;
				
				if(portraitMaterial != null)
				{
					// A size of zero or less falls back to the texture: Width 0 with a 512-wide
					// texture gives 512.
					float width = portraitInfo.Width > 0 ? portraitInfo.Width  : portraitMaterial.mainTexture.width;
					float height = portraitInfo.Height > 0 ? portraitInfo.Height : portraitMaterial.mainTexture.height;
					ImageTexture.transform.localScale = new Vector3(width,height, 1.0f);
					ImageTexture.transform.localPosition = new Vector3(portraitInfo.CenterX,portraitInfo.CenterY, 0.0f);
				}
				
				_portraitAvatarIndex = avatarData.Index;
				
				_avatarSkinData = avatarData;
			}
		}
	}
	/////////////////////////////////////////
}
