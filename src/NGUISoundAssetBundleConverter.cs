using UnityEngine;
using System;

/// <summary>
/// NGUI 컴포넌트를 AssetBundle 에 대응되도록 Converting 함
/// </summary>
[RequireComponent(typeof(UIButtonSound))]
public class NGUISoundAssetBundleConverter : AssetbundleConverter
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    public string BundleFilename;

    /// <summary>
    /// Only a UIButtonSound whose trigger matches gets the clip; any other trigger is left as it
    /// is.
    /// </summary>
    public UIButtonSound.Trigger TriggerType;

    //<function>//////////////////////////////////////////////////////////////////////////////////

    public override AssetBundlePathAndName GetAssetbundlePathAndName()
    {
        return MakeBundlePath(BundleFilename, "/General");
    }

	protected override void Load()
    {	
		// On Windows this returns without setting _isLoadComplete, so the converter stays in the
		// not-loaded state.
		if(PersistentScene.IsWindows == true)
		{	// 파일 폴더 테스트
		    return;
		}

		if(string.IsNullOrEmpty(BundleFilename))
        {   // 애셋이름이 없으면 할 수 있는 것이 없으므로 바로 상태 전환
		    DebugWrapper.LogError("BundleFilename Null");
            _isLoadComplete = true;
            return;
        }

		if(BundleFilename.StartsWith("Default"))
		{
			_isLoadComplete = true;
			return;
		}

        var soundComponent = GetComponent<UIButtonSound>();
        if (soundComponent == null)
        {   // 할 수 있는 것이 없으므로 바로 상태 전환
            DebugWrapper.LogWarning(name + " : does not have UIButtonSound");
            _isLoadComplete = true;
            return;
        }
        
        // A mismatch still flags completion so scene loading is not held up.
        if (soundComponent.trigger != TriggerType)
        {   // 할 수 있는 것이 없으므로 바로 상태 전환
            DebugWrapper.LogWarning(name + " : does not have UIButtonSound of matching trigger type of " + TriggerType);
            _isLoadComplete = true;
            return;
        }

		PersistentScene.Static.AudioClipContainer.LoadAudioClip(BundleFilename,
            (audioClip) =>
			{
				soundComponent.audioClip = audioClip;
                _isLoadComplete = true;
                return;
			}, false, false);
	}
}
