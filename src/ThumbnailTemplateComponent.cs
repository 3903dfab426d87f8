/*
 * Drives one card thumbnail in the UI. SetCardData stores the card, its owner info and emblem,
 * then sets the frame, faction mark, rarity stars, role mark and level-max or boost badge to
 * match. The card image comes from a CardTemplate allocated by the template counter manager.
 * UpdateMaterial, run every frame, allocates that template when first needed. After that it
 * reports each frame whether the thumbnail is in the UI camera view and copies the template's
 * material onto CardTexture, dropping the template so a new one is allocated when its texture is
 * gone; Refresh forces such a reallocation.
 */
using Shared.DataClass;

using UnityEngine;

public class ThumbnailTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// Unscaled card edge in local units; RefreshCollider multiplies the transform scale by it.
    /// </summary>
    public const float BaseCardWidth = 128;
    
    public UITexture CardTexture;
    public UITexture FrameTexture;
    public GameObject[] FactionMark;
    public GameObject[] Stars;
    public GameObject StarsBackground;
    public Material[] Frames;
    public GameObject[] FrameObjects;
    public GameObject TankerBackground;
    public UISprite    TankerMark;
    public GameObject DealerBackground;
    public UISprite   DealerMark;
    public GameObject HealerBackground;
    public UISprite   HealerMark;
    public GameObject MarkLevelMax;
    public GameObject MarkBoost;
    public UITexture EmblemTexture;
    /// <summary>
    /// Image index used for template allocation; set from CardData.ImageIndex, or zero without card
    /// data.
    /// </summary>
    public int CardImageIndex;
    public int CardNumber;
    public AudioSource SelectAudioSource;
    public AudioSource DeselectAudioSource;

    private bool _showMaxLevelMark;
    private bool _showBoost;
    /// <summary>
    /// Frustum planes of the UI camera, computed on the first visibility check and reused after
    /// that.
    /// </summary>
    private Plane[] _cameraPlanes;

    public UISprite ClassMark
    {
        get;
        private set;
    }

    /// <summary>
    /// Zero when no owner info is set.
    /// </summary>
    public int      CardSlotIndex => UserCardInfo == null ? 0 : UserCardInfo.SlotIndex;
    public bool     CardMaterialLoaded => CardTemplate != null && CardTemplate.Material != null;
    public bool     AlwaysVisible { get; set; }
    public CardTemplate CardTemplate { get; set; }
    public UserCardInfo UserCardInfo { get; set; }
    public CardData CardData { get; set; }

    public bool IsInCamera => CheckIsInCamera();

    private void Start()
    {
        PersistentScene.Static.AudioManager.ResetSfxVolume(gameObject);
    }

    private void Update()
    {
        UpdateMaterial();
    }

    public void UpdateMaterial()
    {
        // There is nothing to draw without an owned card that has a positive number.
        if (UserCardInfo == null || 0 >= UserCardInfo.CardNumber)
        {
            return;
        }

        if (CardTemplate == null)
        {
            // The evolve count picks the image variant through a cast to CardEvolutionLevel.
            int evolveCount = (UserCardInfo != null) ? UserCardInfo.GetSelectedEvolveCount(CardData) : 0;
            CardTemplate = PersistentScene.Static.CardTemplateCounterManager.AllocCardTemplate(
                CardMaterialSizeType.Thumbnail,
                CardImageIndex,
                (CardEvolutionLevel)evolveCount
                );
            // A failed allocation leaves CardTemplate null, so the next Update tries again and
            // logs again.
            if (CardTemplate == null)
            {
                DebugWrapper.LogWarning("NULL CARD : " + CardImageIndex + " " + CardMaterialSizeType.Thumbnail);
            }
            // Returns right after allocating; the material is applied on the following frame.
            return;
        }

        // 카드템플릿이 있을 때
        if (CardTemplate != null)
        {
            // 사용 마킹, 화면 안에 있는지 체크
            PersistentScene.Static.CardTemplateCounterManager.Notify(CardTemplate, IsInCamera);

            // If the template's material or texture has been released, dropping the reference
            // makes the next frame allocate a fresh template.
            if (CardTemplate.Material != null && CardTemplate.Material.mainTexture != null)
            {
                SetMaterial(CardTemplate.Material);
            }
            else
            {
                CardTemplate = null;
            }
        }
    }

    public void RegisterUIButtonHandler(GameObject receiver, UIHelper.UiButtonHandlerWithSender handler)
    {
        if (CardTexture != null)
        {
            // The handler is attached to this whole game object rather than to CardTexture, but
            // only when CardTexture exists.
            UIHelper.RegisterUIButtonHandler(gameObject, receiver, handler, true, true);
        }
    }

    public void SetEmpty(bool showFrame)
    {
        SetRarityStars(0);
        SetEmblem(0);
        // Loaded from Resources on each call.
        CardTexture.material = Resources.Load("Card/EmptyThumb") as Material;

        // With showFrame set, the faction mark, frame and level or boost badges keep whatever the
        // last card set.
        if (showFrame)
        {
            return;
        }

        SetFaction(0);
        UIHelper.EnableGameObject(FrameTexture.gameObject, false);
        UIHelper.EnableGameObject(MarkLevelMax, false);
        UIHelper.EnableGameObject(MarkBoost, false);

        _showMaxLevelMark = false;
        _showBoost = false;
    }

    /// <summary>
    /// factionType is one-based: 2 shows only FactionMark[1], and 0 or a value above the array
    /// length hides every mark.
    /// </summary>
    public void SetFaction(int factionType)
    {
        for (int i = 0; i < FactionMark.Length; i++)
        {
            UIHelper.EnableGameObject(FactionMark[i], factionType == (i + 1));
        }
    }

    private void SetRarityStars(int numberOfStars)
    {
        if (Stars == null)
        {
            return;
        }

        // The background shows only for 1 to Stars.Length stars, and exactly one Stars entry is
        // active, at index numberOfStars - 1; 3 activates Stars[2].
        UIHelper.EnableGameObject(StarsBackground, (numberOfStars > 0) && (numberOfStars <= Stars.Length));
        for (int i = 0; i < Stars.Length; i++)
        {
            UIHelper.EnableGameObject(Stars[i], numberOfStars == (i + 1));
        }
    }

    public void SetCardFrameGrade(CardRarity rarity)
    {
        SetCardFrameGrade((int)rarity);
    }

    public void SetCardFrameGrade(int rarity)
    {
        // Two rarities share each frame: 1 or 2 gives frame 0, 3 or 4 gives 1, 5 gives 2, and 0
        // gives -1, which hides every frame.
        int frame = (int)Mathf.Ceil(rarity / 2.0f) - 1;
        if (FrameObjects != null)
        {
            for (int i = 0; i < FrameObjects.Length; i++)
            {
                UIHelper.EnableGameObject(FrameObjects[i], i == frame);
            }
        }
    }

    private void SetMaterial(Material material)
    {
        // Assigns only when CardTexture already holds a different material; an empty material slot
        // is left as it is.
        if (CardTexture != null
            && CardTexture.material != null
            && !CardTexture.material.Equals(material))
        {
            CardTexture.material = material;
        }
    }

    /// <summary>
    /// Only the matching role's background and mark are shown, and ClassMark points at that mark;
    /// any other role hides all three and sets ClassMark to null.
    /// </summary>
    private void SetClass(CardRoleType type)
    {
        bool bTank = false;
        bool bDealer = false;
        bool bHealer = false;
        switch (type)
        {
            case CardRoleType.Tanker:
                ClassMark = TankerMark;
                bTank = true;
                break;

            case CardRoleType.Dealer:
                ClassMark = DealerMark;
                bDealer = true;
                break;

            case CardRoleType.Healer:
                ClassMark = HealerMark;
                bHealer = true;
                break;

            default:
                ClassMark = null;
                break;
        }

        UIHelper.EnableGameObject(TankerBackground, bTank);
        UIHelper.EnableGameObject(TankerMark, bTank);
        UIHelper.EnableGameObject(DealerBackground, bDealer);
        UIHelper.EnableGameObject(DealerMark, bDealer);
        UIHelper.EnableGameObject(HealerBackground, bHealer);
        UIHelper.EnableGameObject(HealerMark, bHealer);
    }

    public void SetEmblem(int emblemIndex)
    {
        if (EmblemTexture == null)
        {
            return;
        }

        bool hasEmblem = false;

        // The mini icon material is loaded, then the texture is scaled to the image's pixel size;
        // the emblem stays hidden unless both the data and a texture are found.
        EmblemData emblemData = PersistentScene.Static.EmblemDataManager.GetData(emblemIndex);
        if (emblemData != null)
        {
            EmblemTexture.material = PersistentScene.Static.EmblemIconAssetManager.CreateIconMaterial(emblemData.IconMini);
            if (EmblemTexture.mainTexture != null)
            {
                float cardScale = EmblemTexture.mainTexture.width;
                float cardHeight = EmblemTexture.mainTexture.height;
                EmblemTexture.transform.localScale = new Vector3(cardScale, cardHeight, 1.0f);

                hasEmblem = true;
            }
        }
        UIHelper.EnableGameObject(EmblemTexture, hasEmblem);
    }

    public void SetCardData(UserCardInfo userCardInfo, CardData cardData, int emblemIndex, BoostCheckType boostCheckType)
    {
        // This constant is true, so the comparisons below simply test each flag.
        const bool ShowBoostMark = true;

        UserCardInfo = userCardInfo;

        CardData = cardData;

        // Without card data the thumbnail gets the default material, and the marks, frame and
        // stars from the previous card stay as they were.
        if (cardData == null)
        {
            CardNumber = 0;
            CardImageIndex = 0;

            SetMaterial(PersistentScene.Static.CreateDefaultCardMaterial());

            return;
        }

        CardNumber = cardData.Number;
        CardImageIndex = cardData.ImageIndex;

        // The max badge shows once the level has reached the maximum for the current evolve count;
        // the boost badge shows only when the max badge does not.
        _showMaxLevelMark = userCardInfo != null && cardData.GetMaxLevel(userCardInfo.EvolveCount) <= userCardInfo.Level;
        _showBoost = BuildCardInfo.CheckApplyBoost(CardNumber, boostCheckType);   // 부스트 카드 마크 표시 여부

        SetCardFrameGrade(cardData.Rarity);
        SetFaction(cardData.Faction);
        SetRarityStars(cardData.Rarity);
        SetClass(cardData.Role);
        SetEmblem(emblemIndex);

        UIHelper.EnableGameObject(MarkLevelMax, _showMaxLevelMark == ShowBoostMark);    // MAX MARK(보호카드보다 우선순위 높음), 보호카드+맥스 적용은 씬에서 처리
        UIHelper.EnableGameObject(MarkBoost, _showMaxLevelMark == false && _showBoost == ShowBoostMark);

        // Allocates the template now instead of waiting for Update; this does nothing when
        // userCardInfo is null.
        UpdateMaterial();
    }

    /// <summary>
    /// 렌더러 캐싱 방식의 머티리얼 초기화 함수
    /// </summary>
    public void Refresh()
    {
        CardTemplate = null; // 기존 카드 템플릿의 요청 참조를 리셋
    }

    /// <summary>
    /// 카드 컴포넌트 사이즈에 맞춰 BoxCollider의 사이즈를 조절한다.
    /// </summary>
    public void RefreshCollider()
    {
        var collider = GetComponent<BoxCollider>();
        if (collider == null)
        {
            return;
        }

        // Example: a localScale of (0.5, 0.5, 1) gives a 64 by 64 collider, and the depth is fixed
        // at 1.
        Vector3 size = this.transform.localScale * ThumbnailTemplateComponent.BaseCardWidth;
        collider.size = new Vector3(size.x, size.y, 1f);
    }

    public bool CheckIsInCamera()
    {
        bool      ret       = false;

        // AlwaysVisible skips the frustum test entirely.
        if (AlwaysVisible)
        {
            return true;
        }

        if (CardTexture != null &&
            PersistentScene.Static.UiCamera != null)
        {
            if (_cameraPlanes == null)
            {
                Camera camera = PersistentScene.Static.UiCamera.camera;
                _cameraPlanes = GeometryUtility.CalculateFrustumPlanes(camera);
            }

            if (_cameraPlanes != null)
            {
                float colliderRadius;
                // Bounds.Expand grows the size by this amount, so the box widens by one
                // orthographic size on each side, and cards just past the left or right edge still
                // count as visible.
                colliderRadius = PersistentScene.Static.UiCamera.camera.orthographicSize * 2;

                Bounds cardBounds;
                cardBounds = collider.bounds;
                cardBounds.Expand(new Vector3(colliderRadius, 0, 0));
                if (GeometryUtility.TestPlanesAABB(_cameraPlanes, cardBounds) == true)
                {
                    ret = true;
                }
            }
        }
        return ret;
    }

    public void PlaySelectSound(bool selected)
    {
        SoundHelper.Play(selected ? SelectAudioSource : DeselectAudioSource, 0f, false);
    }
}
