/*
 * Runs one coroutine body, supplied by a derived class, once on a Unity MonoBehaviour and flags
 * when it has finished. The first Update call starts Start, which waits on Process as a nested
 * coroutine, then calls OnEnd and sets End. Later Update calls do nothing. Wait and WaitMs let
 * Process pause frame by frame until a ClientNormalTimeManager reports that its time is up.
 */
using UnityEngine;
using System.Collections;

public class CoroutineProcessor : ICoroutineProcessor
{
    // 코루틴을 실행하는 Monobehaviour가 != null 이면 반환
    private MonoBehaviour monoBehaviour_;
    public MonoBehaviour MonoBehaviour
    {
        get
        {
            // Unity's overloaded comparison treats a destroyed MonoBehaviour as null, so a
            // destroyed host also falls back to PersistentScene.Static.
            if ( monoBehaviour_ != null )
                return monoBehaviour_;
            return PersistentScene.Static;
        }

        set
        {
            monoBehaviour_ = value;
        }
    }

    public bool End { get; set; }
    /// <summary>
    /// Set on the first Update and never cleared, so each instance runs Process at most once.
    /// </summary>
    bool isActive_;

    public bool StopRequest = false;
    
    public void Update()
    {
        if ( !isActive_ )
        {
            isActive_ = true;
            MonoBehaviour.StartCoroutine( Start() );
        }
    }

    // 오버라이딩 할 수당 오버라이딩할 때, base.OnEnd()는 호출하지 말 것!
    virtual protected void OnEnd()
    {
    }

    public bool IsEnd()
    {
        return End;
    }

    private IEnumerator Start()
    {
        yield return MonoBehaviour.StartCoroutine(Process());
        OnEnd();
        End = true;
    }

    /// <summary>
    /// 상속하는 곳에서 오버라이딩 필요.
    /// </summary>
    virtual public IEnumerator Process( )
    {
        yield break;
    }

    public IEnumerator Wait( float time )
    {
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager( (float)time );

        while ( timeManager.CheckProcessNotEnd() )
        {
            yield return null;
        }
    }

    public IEnumerator WaitMs( int time)
    {
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager( (int)time );

        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }
    }
}
