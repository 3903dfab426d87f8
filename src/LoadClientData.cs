using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class LoadClientData : CustomSpeakData
{
    /// <summary>
    /// 스피크 파일 사전 수행 - 클라이언트 데이타 로드
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Restores what SaveClientData kept, via the tutorial processor.
        PersistentScene.Static.TutorialProcessor.RefreshClientData();
        yield break;
    }
}
