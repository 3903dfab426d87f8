using UnityEngine;

/// <summary>
/// The lobby set under HomeScene.CachedObjectsRoot: the seats the avatar may sit on and the
/// recoverer's idle, working and finished effects, which HomeScene takes over.
/// </summary>
public class LobbyComponent : MonoBehaviour
{
    public GameObject[] AvatarPositions;
    public GameObject RecovererIdleEffect;
    public GameObject RecovererProcessingEffect;
    public GameObject RecovererFinishedEffect;
}
