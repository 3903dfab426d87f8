/*
 * Shows a card template by turning child objects on and off. One frame covers each pair of rarity
 * levels, one rank mark covers each rarity, and one genre icon covers each number. SetFrame,
 * SetRank and SetGenre turn on at most the matching entry of their array and turn the rest off. It
 * also loads a full card material or a thumbnail material for a WornCardImageType.
 */
using Shared.DataClass;

using UnityEngine;

/// <summary>
/// カードテンプレートの表示に用いる
/// </summary>
public class WornCardTemplateComponent : MonoBehaviour
{
    public UITexture ImageTexture;
    public GameObject[] Genre;
    public GameObject[] Frame;
    public GameObject RankBackground;
    public GameObject[] RankMark;

    private int _genreNumber;

    /// <summary>
    /// rarity == レアリティ
    /// </summary>
    /// <param name="rarity"></param>
    public void SetFrame(int rarity)
    {
        if (Frame == null)
        {
            return;
        }

        // An out-of-range rarity falls back to 1. For example, with 3 frames the valid rarities
        // are 1 to 6.
        if (rarity <= 0 || rarity > Frame.Length * 2)
        {
            rarity = 1;
        }

        // Two rarity levels share a frame: rarity 1 or 2 gives index 0, 3 or 4 gives 1, and 5
        // gives 2.
        var frameNumber = (Mathf.CeilToInt(rarity / 2.0f)) - 1;
        for (int i = 0; i < Frame.Length; i++)
        {
            UIHelper.EnableGameObject(Frame[i], i == frameNumber);
        }

        // The rank uses the adjusted rarity, so a fallback to 1 also shows the first rank mark.
        SetRank(rarity);
    }

    public void SetRank(int rarity)
    {
        //rarityRankがなければ止める
        if (RankMark == null)
        {
            UIHelper.EnableGameObject(RankBackground, false);

            return;
        }

        // Rank marks are indexed by rarity directly. A rarity that is valid for frames can still
        // be above RankMark.Length, which hides every mark and the background.
        if (rarity <= 0 || rarity > RankMark.Length)
        {
            UIHelper.EnableGameObject(RankBackground, false);

            foreach (var rank in RankMark)
            {
                UIHelper.EnableGameObject(rank, false);

            }
            return;
        }

        UIHelper.EnableGameObject(RankBackground, true);

        for(int i = 0; i < RankMark.Length; i++)
            UIHelper.EnableGameObject(RankMark[i], i == (rarity - 1));
    }

    public void SetGenre(int number)
    {
        if (Genre == null)
        {
            return;
        }

        _genreNumber = number;
        // A number outside the array leaves every genre icon off, and no fallback is applied.
        for (int i = 0; i < Genre.Length; i++)
        {
            UIHelper.EnableGameObject(Genre[i], i == _genreNumber);
        }
    }
    
    public void LoadImageTexture(WornCardImageType imageType)
    {
        if (ImageTexture == null) return;

        // The path is the General/Card bundle folder plus the asset name and ".qu", e.g. ending in
        // WornCard1.qu for Eastern. Separators are adjusted afterwards.
        var fileName = PersistentScene.GetAssetbundlePath("/General/Card") + "/";
        var assetName = string.Empty;

        switch (imageType)
        {
            case WornCardImageType.Eastern:
                assetName = "WornCard1";
                break;
            case WornCardImageType.Western:
                assetName = "WornCard2";
                break;
            case WornCardImageType.SF:
                assetName = "WornCard3";
                break;
            case WornCardImageType.Mystery:
                assetName = "WornCard0";
                break;
            case WornCardImageType.SpecialReward:
                assetName = "WornCard8";
                break;
            case WornCardImageType.SpecialRewardPlus:
                assetName = "WornCard9";
                break;
            // Any image type not listed uses WornCard4.
            default:
                assetName = "WornCard4";
                break;
        }

        fileName += assetName + ".qu";
        fileName = AssetbundleManager.ReplaceDirectorySeparator(fileName);

        PersistentScene.Static.CreateWornCardMaterial(fileName, assetName, (assetbundle, material) =>
        {
            // The material is set in the callback, so it appears only once CreateWornCardMaterial
            // calls back.
            ImageTexture.material = material;
        });
    }

    public void LoadThumbTexture(WornCardImageType imageType)
    {
        if (ImageTexture == null) return;

        var fileName = string.Empty;

        switch (imageType)
        {
            case WornCardImageType.Eastern:
                fileName = "WornThumb_East";
                break;
            case WornCardImageType.Western:
                fileName = "WornThumb_West";
                break;
            case WornCardImageType.SF:
                fileName = "WornThumb_SF";
                break;
            case WornCardImageType.Mystery:
                fileName = "WornThumb_Mystery";
                break;
            case WornCardImageType.SpecialReward:
                fileName = "WornThumb_Super";
                break;
            // Both special reward types share one thumbnail, while their full images differ.
            case WornCardImageType.SpecialRewardPlus:
                fileName = "WornThumb_Super";
                break;
            default:
                fileName= "WornThumb_Default";
                break;
        }

        // Unlike LoadImageTexture, this sets the thumbnail material at once from the icon asset
        // manager.
        ImageTexture.material = PersistentScene.Static.ItemIconAssetManager.CreateIconMaterial(fileName);
    }
}
