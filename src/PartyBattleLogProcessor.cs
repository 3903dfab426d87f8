/// <summary>
/// 클라이언트에서 서버의 처리 결과를 처리하는 클래스
/// </summary>
public class PartyBattleLogProcessor : CoroutineProcessor
{
    public enum SkillUserType
    {
        Enemy,
        User,
        Party,
        PartyAll,
    }

    public const float TimeMessageShow = 0.5f;
    public const float TimeValueShow = 0.5f;
    public const float TimeWait = 0.3f;
    public const float TimeWaitShort = 0.1f;

    private PartyBattleScene _scene;

    /// <summary>
    /// Setting Scene also sets MonoBehaviour, so subclass coroutines run on the scene; it has to be
    /// assigned before Process starts.
    /// </summary>
    public PartyBattleScene Scene
    {
        set
        {
            _scene = value;
            MonoBehaviour = value;
        }

        get { return _scene;  }
    }

    public SkillUserType TargetType;

    /// <summary>
    /// Raises StopRequest, which the skill card display checks to cut its hold short.
    /// </summary>
    public void SetStopRequestEnable()
    {
        StopRequest = true;
    }

	/// <summary>
	/// Clears the scene's StopCoroutineFlag each time a processor ends.
	/// </summary>
	protected override void OnEnd()
	{
        Scene.StopCoroutineFlag = false;
	}
}
