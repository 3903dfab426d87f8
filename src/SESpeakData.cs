/*
 * Plays a one-shot sound effect and finishes at once.
 */
using System.Collections;
using UnityEngine;

public class SESpeakData : CustomSpeakData {

    public string SeName {
        get; set;
    }

    public int Volume {
        get; set;
    }

    public int Pitch {
        get; set;
    }

    public bool InPackage {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        // Volume and pitch are percents, and 0 means the default 1.0. For example, 50 gives 0.5
        // and 150 gives 1.5.
        float volume = Volume == 0 ? 1.0f : Volume / 100.0f;
        float pitch = Pitch == 0 ? 1.0f : Pitch / 100.0f;
        PersistentScene.Static.AudioManager.PlayOneShot(SeName, volume, pitch, InPackage);
        yield break;
    }
}
