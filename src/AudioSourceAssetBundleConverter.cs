/*
 * Fills an empty AudioSource clip by name through the audio clip container and reports progress
 * through _isLoadComplete. Load marks completion at once whenever there is nothing to load.
 * Otherwise it starts SetClip, which requests the clip, lets the callback assign it and set the
 * flag, and waits frame by frame for that flag or a time limit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AudioSourceAssetBundleConverter : AssetbundleConverter
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    public string BundleFilename;

    //<function>//////////////////////////////////////////////////////////////////////////////////

    public override AssetBundlePathAndName GetAssetbundlePathAndName()
    {
        return GetAssetbundlePathAndName(BundleFilename);
    }

    public static AssetBundlePathAndName GetAssetbundlePathAndName(string bundleFileName)
    {
        // Audio bundles are looked up under the "/General" subfolder.
        return MakeBundlePath(bundleFileName, "/General");
    }

	protected override void Load()
    {
        if (_isLoadComplete == true)
        {   // 완료 되어 있으면 진행하지 않음
            return;
        }

        _isLoadComplete = false;

        if (PersistentScene.IsWindows == true)
        {   // 파일 폴더 테스트
            _isLoadComplete = true;
            return;
        }
        if (string.IsNullOrEmpty(BundleFilename))
        {
            DebugWrapper.LogWarning("BundleFilename Null");
            _isLoadComplete = true;
            return;
        }

        if(BundleFilename.StartsWith("Default"))
		{
			_isLoadComplete = true;
			return;
		}

        AudioSource audioSource = GetComponent<AudioSource>();
        // AudioSource 없음. 컨버터 설치 불필요. (로드 완료 표시)
        if (audioSource == null)
        {
            _isLoadComplete = true;
            return;
        }

        // AudioClip이 이미 들어 있으면 사용하지 않음
        if (audioSource.clip != null)
        {
            _isLoadComplete = true;
            return;
        }

        StartCoroutine(SetClip(audioSource, BundleFilename));
	}
    
    //<static function>//////////////////////////////////////////////////////////////////////////////////

    public static IEnumerator SetClip(AudioSource audioSource, string bundleFileName)
    {
        if (audioSource == null) { yield break; }

        AudioSourceAssetBundleConverter converter = audioSource.GetComponent<AudioSourceAssetBundleConverter>();
        // Without a converter there is no flag to wait on, so the clip is loaded synchronously
        // from Resources under the same name instead.
        if (converter == null)
        {
            DebugWrapper.LogError(audioSource.gameObject.name + " : Does not have AudioSourceAssetBundleConverter");
            audioSource.clip = Resources.Load(bundleFileName) as AudioClip;
            yield break;
        }

        // Stored so that the converter's bundle path matches the clip being requested.
        converter.BundleFilename = bundleFileName;
        PersistentScene.Static.AudioClipContainer.LoadAudioClip(bundleFileName, (audioClip) =>
        {
            audioSource.clip = audioClip;
            converter._isLoadComplete = true;
            return;
        }, false, false);

        // If the limit of this 10f manager runs out first, the coroutine ends with the flag still
        // false. A later callback can still set the clip and the flag.
        ClientNormalTimeManager maxTimeManager = new ClientNormalTimeManager(10f);
        while (converter.IsLoadComplete == false && maxTimeManager.CheckProcessNotEnd() == true)
        {
            yield return null;
        }
    }
}
