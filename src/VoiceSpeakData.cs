/*
 * Speak step that plays a voice clip through the audio manager and ends at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class VoiceSpeakData : CustomSpeakData
{
	public VoiceSpeakData()
	{
	}

    public string SeName { get; set; }
    public int Volume { get; set; }
    public int Pitch { get; set; }
    public bool InPackage { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        // SE와 같은 방식이면 변경의 여지가 있으므로 Transfer 쪽에서 적절한 숫자를 입력해 넘겨 주도록 수정함.
        float volume = (Volume == 0) ? 1.0f : Volume / 100.0f;
        // Volume and pitch are percentages, and 0 means the default of 1.0: volume 80 gives 0.8
        // and pitch 150 gives 1.5.
        float pitch = (Pitch == 0) ? 1.0f : Pitch / 100.0f;

        PersistentScene.Static.AudioManager.PlayVoice(SeName, volume, pitch, InPackage);

        yield break;
    }
}
