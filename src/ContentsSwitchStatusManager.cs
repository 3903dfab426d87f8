/*
 * Keeps a per-content on/off table fetched from the server and answers whether a content, or the
 * scene that uses it, is blocked. RequestUpdate sends the request and, on success, rebuilds
 * _dataStorage under a lock. GetStatus reads the same table under that lock, and IsSceneBlocked
 * chains GetContentsTypeOf into GetStatus. IsUpdating and RequestUpdateAndWait watch the handle of
 * the last request so a coroutine can wait for the reply. GetSceneOf and GetContentsTypeOf are two
 * fixed mappings between content types and scenes, each written out separately.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.ContentsSwitchStatus;

/// <summary>
/// 게임 방문에 상관없는 컨텐츠 차단 매니저
/// </summary>
public class ContentsSwitchStatusManager
{
    /// <summary>
    /// Handle of the most recent request. Each RequestUpdate call replaces it, so IsUpdating
    /// follows only the newest request.
    /// </summary>
    private ServiceRequest _serviceRequest;

    // 콘텐츠 활성화 상태 데이터 저장소
    private readonly Dictionary<ContentsType, bool> _dataStorage = new Dictionary<ContentsType, bool>();

    public ContentsSwitchStatusManager()
    {
    }

    /// <summary>
    /// 모든 컨텐츠 상태 업데이트 (서버 요청)
    /// </summary>
    public void RequestUpdate(System.Action onSuccess = null)
    {
        Request request = new Request();
        _serviceRequest = PersistentScene.RequestToServer<Request, Response>(
            request,
            response =>
            {
                // Names and values are parallel arrays matched by index. If their lengths differ,
                // the whole reply is dropped, the previous table stays as it was and onSuccess is
                // not called.
                int keyLength = response.ContentsNames.Length;
                int valLength = response.ContentsValues.Length;
                if (keyLength != valLength)
                {
                    DebugWrapper.LogWarning(
                        $"Contents Switch Status Manager// Key-Value match error. Key = {keyLength}, Value = {valLength}");
                    return;
                }

                // The table is cleared and refilled inside one lock, so GetStatus never sees a
                // half-built table.
                lock (_dataStorage)
                {
                    _dataStorage.Clear();
                    for (int i = 0; i < response.ContentsNames.Length; i++)
                    {
                        // A value counts as off when it contains the character 0 anywhere, so "1"
                        // gives on, while both "0" and "10" give off.
                        bool isActivated = !response.ContentsValues[i].Contains("0");
                        // Matching ignores case. A name that is not in ContentsType is skipped.
                        ContentsType key;
                        // Enum.TryParse also accepts numeric text, so a name such as "3" becomes
                        // the enum value 3 instead of being skipped.
                        if (!System.Enum.TryParse<ContentsType>(response.ContentsNames[i], true, out key))
                        {
                            continue;
                        }
                        // Dictionary.Add throws on a key that is already present. A reply that
                        // names the same content twice, even in different case, throws here and
                        // leaves the table holding only the entries stored before it.
                        _dataStorage.Add(key, isActivated);
                    }
                }

                if (onSuccess != null)
                {
                    onSuccess();
                }
            },
            response =>
            {
                // On failure only a warning is logged. The old table stays in use and onSuccess is
                // not called.
                DebugWrapper.LogWarning("Contents Switch Status Manager// Update Request failed. Error = " + response.ErrorCode);
            }
            ,PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }

    public bool IsUpdating()
    {
        return ServiceRequest.IsProgressing(_serviceRequest);
    }

    /// <summary>
    /// 컨텐츠 상태 반환
    /// </summary>
    public bool GetStatus(ContentsType contentsType)
    {
        bool isActivated = false;
        lock (_dataStorage)
        {
            // TryGetValue leaves false when the key is missing, so every content reads as off
            // until a successful update has stored it.
            _dataStorage.TryGetValue(contentsType, out isActivated);
        }
        return isActivated;
    }

    /// <summary>
    /// 응답을 끝까지 대기해야 한다면 반환된 IEnumerator를 yield에 넣어 대기해야 함
    /// </summary>
    public IEnumerator RequestUpdateAndWait()
    {
        // No callback is passed, and the loop also ends on a failed or dropped reply. Callers
        // should read GetStatus afterwards rather than assume the update was applied.
        RequestUpdate();
        while (IsUpdating())
        {
            yield return null;
        }
    }

    /// <summary>
    /// 반환되는 씬들은 해당 컨텐츠를 이용하는 씬 (블락 용도)
    /// </summary>
    public IEnumerable<System.Enum> GetSceneOf(ContentsType contentsType)
    {
        // The values are SceneType members boxed as System.Enum. A content type with no case below
        // gives an empty list.
        var result = new List<System.Enum>();
        switch (contentsType)
        {
            case ContentsType.None:
                {
                    result.Add(SceneType.None);
                }
                break;
            case ContentsType.Gacha:
                {
                    result.Add(SceneType.LandscapeGacha);
                    result.Add(SceneType.LandscapeGachaShow);
                    result.Add(SceneType.LandscapeAuctionGacha);
                }
                break;
            case ContentsType.AreaEnter:
                {
                    result.Add(SceneType.LandscapeAdventure);
                    result.Add(SceneType.LandscapeDimension);
                }
                break;
            case ContentsType.Post:
                {
                    result.Add(SceneType.None);
                }
                break;
            case ContentsType.Raid:
                {
                    result.Add(SceneType.LandscapeRaidList);
                    result.Add(SceneType.LandscapeBattleSummon);
                }
                break;
            case ContentsType.CardSell:
                {
                    result.Add(SceneType.LandscapeSell);
                }
                break;
            case ContentsType.CardMix:
                {
                    result.Add(SceneType.LandscapeEnhance);
                    result.Add(SceneType.LandscapeEvolve);
                }
                break;
            case ContentsType.Egg:
                {
                    result.Add(SceneType.LandscapeRecovery);
                    result.Add(SceneType.LandscapeRecoveryList);
                }
                break;
            // Shop and CouponUI map to the Persistent scene, but GetContentsTypeOf sends
            // Persistent to None, so this mapping does not round-trip.
            case ContentsType.Shop:
                {
                    result.Add(SceneType.Persistent);
                }
                break;
            case ContentsType.EndlessArea:
                {
                    result.Add(SceneType.LandscapeEndlessArea);
                }
                break;
            case ContentsType.Storage:
                {
                    result.Add(SceneType.LandscapeCardStorage);
                }
                break;
            case ContentsType.Challenge:
                {
                    result.Add(SceneType.LandscapeChallengeArea);
                }
                break;
            case ContentsType.CouponUI:
                {
                    result.Add(SceneType.Persistent);
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// This reverses GetSceneOf only for the contents that have their own scenes. Every other scene
    /// falls to ContentsType.None.
    /// </summary>
    public ContentsType GetContentsTypeOf(SceneType sceneType)
    {
        switch (sceneType)
        {
            case SceneType.LandscapeDimension:
            case SceneType.LandscapeAdventure:
                {
                    return ContentsType.AreaEnter;
                }
            case SceneType.LandscapeRaidList:
            case SceneType.LandscapeBattleSummon:
                {
                    return ContentsType.Raid;
                }
            case SceneType.LandscapeEnhance:
            case SceneType.LandscapeEvolve:
                {
                    return ContentsType.CardMix;
                }
            case SceneType.LandscapeGacha:
            case SceneType.LandscapeGachaShow:
            case SceneType.LandscapeAuctionGacha:
                {
                    return ContentsType.Gacha;
                }
            case SceneType.LandscapeRecovery:
            case SceneType.LandscapeRecoveryList:
                {
                    return ContentsType.Egg;
                }
            case SceneType.LandscapeSell:
                {
                    return ContentsType.CardSell;
                }
            case SceneType.LandscapeEndlessArea:
                {
                    return ContentsType.EndlessArea;
                }
            case SceneType.LandscapeCardStorage:
                {
                    return ContentsType.Storage;
                }
            case SceneType.LandscapeChallengeArea:
                {
                    return ContentsType.Challenge;
                }
            default:
                return ContentsType.None;
        }
    }

    public bool IsSceneBlocked(SceneType sceneType)
    {
        // A scene is blocked when its content is missing or off. For example, LandscapeSell maps
        // to CardSell and is blocked if the server sent a value containing 0. A scene with no case
        // maps to None, so it is blocked unless the server lists None as on.
        return GetStatus(GetContentsTypeOf(sceneType)) == false;
    }
}
