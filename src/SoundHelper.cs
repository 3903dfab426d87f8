using System;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public static class SoundHelper
{
    #region AudioEase
    /// <summary>
    /// Keyframe arguments are time, value, in-tangent, out-tangent; the tangents shape the ease.
    /// </summary>
    public static AnimationCurve IncreaseEaseInCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 0, 0));
    public static AnimationCurve IncreaseEaseOutCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 1, 0));
    public static AnimationCurve IncreaseEaseInOutCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));

    /// <summary>
    /// Decrease curves list the key at time 1 first; AnimationCurve sorts keys by time, so key 0 is
    /// the one at time 0 with value 1.
    /// </summary>
    public static AnimationCurve DecreaseEaseInCurve = new AnimationCurve(new Keyframe(1, 0, 0, 1), new Keyframe(0, 1, 0, 0));
    public static AnimationCurve DecreaseEaseOutCurve = new AnimationCurve(new Keyframe(1, 0, 0, 0), new Keyframe(0, 1, 1, 0));
    public static AnimationCurve DecreaseEaseInOutCurve = new AnimationCurve(new Keyframe(1, 0, 0, 0), new Keyframe(0, 1, 0, 0));
    #endregion AudioEase

    #region Audio Source Methods

    /// <summary>
    /// removes all its audio sources
    /// </summary>
    /// <param name="soundObject"></param>
    public static void RemoveSound(GameObject soundObject)
    {
        if (soundObject == null)
            return;

        var audios = soundObject.GetComponents<AudioSource>();

        if (audios == null)
            return;

        foreach (var audio in audios)
            UnityEngine.Object.Destroy(audio);
    }
    public static void RemoveSound(Component soundObject)
    {
        if (soundObject == null)
            return;

        RemoveSound(soundObject.gameObject);
    }

    /// <summary>
    /// plays the attached audio clip at given delay, the audio clip is allowed to be null if it's going to be set afterwards
    /// </summary>
    /// <param name="soundObject"></param>
    /// <param name="delay"></param>
    /// <param name="loop"></param>
    public static void Play(GameObject soundObject, float delay = 0, bool loop = false)
    {
        // Deferred to a coroutine because the clip may be assigned after this call.
        CoroutineManager.StartCoroutine(PlayOnClipLoadedCoroutine(soundObject, delay, loop), true);
    }

    private static IEnumerator PlayOnClipLoadedCoroutine(GameObject soundObject, float delay = 0, bool loop = false)
    {
        if (soundObject == null)
            yield break;

        AudioSource audioSource = null;
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(1f);
        // Waits at most one second for a source with a clip; if none appears the sound is silently
        // not played.
        while (timeManager.CheckProcessNotEnd())
        {
            if (soundObject == null)
                yield break;

            var source = soundObject.GetComponent<AudioSource>();
            if (source != null && source.clip != null)
            {
                audioSource = source;
                break;
            }

            yield return null;
        }

        if(audioSource)
            Play(audioSource, delay, loop);
    }

    public static void Play(AudioSource audio, float delay = 0, bool loop = false)
    {
        if (audio == null)
            return;

        audio.loop = loop;

        DebugWrapper.Log("SOUND.Play: " + (audio.clip != null ? audio.clip.name : "clip null"));

        if (delay > 0)
            audio.Play((ulong)(44100f * delay));
        else
            audio.Play();
    }

    /// <summary>
    /// plays the attached audio clip regardless if its the same clip, the audio clip is allowed to be null if it's going to be set afterwards
    /// </summary>
    /// <param name="soundObject"></param>
    /// <param name="loop"></param>
    public static void ForcePlay(GameObject soundObject, bool loop = false)
    {
        if (soundObject == null)
            return;

        var source = soundObject.GetComponent<AudioSource>();

        if (source == null)
            return;

        ForcePlay(source, loop);
    }

    public static void ForcePlay(AudioSource audio, bool loop = false)
    {
        if (audio == null)
            return;

        audio.loop = loop;

        // Stopping first restarts the clip from the beginning even if it was already playing.
        if(audio.isPlaying)
            audio.Stop();

        DebugWrapper.Log("SOUND.ForcePlay: " + audio.clip);
        audio.Play();
    }

    public static bool IsPlaying(GameObject soundObject)
    {
        if (soundObject == null)
            return false;

        var source = soundObject.GetComponent<AudioSource>();

        return (source != null && source.isPlaying);
    }
    public static bool IsPlaying(Component soundObject)
    {
        if (soundObject == null)
            return false;

        return IsPlaying(soundObject.gameObject);
    }

    /// <summary>
    /// stops, the audio clip is allowed to be null if it's going to be set afterwards
    /// </summary>
    /// <param name="soundObject"></param>
    public static void Stop(GameObject soundObject)
    {
        if(soundObject == null)
            return;

        var audio = soundObject.GetComponent<AudioSource>();

        if(audio == null)
            return;
        
        DebugWrapper.Log("SOUND.Stop: " + audio.clip);
        audio.Stop();
    }
    public static void Stop(Component soundObject)
    {
        if (soundObject == null)
            return;

        Stop(soundObject.gameObject);
    }

    public static void SetMute(GameObject soundObject, bool mute)
    {
        if (soundObject == null)
            return;

        var audio = soundObject.GetComponent<AudioSource>();

        if (audio == null)
            return;

        DebugWrapper.Log("SOUND.SetMute: " + audio.clip + " " + mute);
        audio.mute = mute;
    }
    public static void SetMute(Component soundObject, bool mute)
    {
        if (soundObject == null)
            return;

        SetMute(soundObject.gameObject, mute);
    }
    public static void ToggleMute(GameObject soundObject)
    {
        if (soundObject == null)
            return;

        var audio = soundObject.GetComponent<AudioSource>();

        if (audio == null)
            return;

        DebugWrapper.Log("SOUND.ToggleMute: " + audio.clip + " to " + !audio.mute);
        audio.mute = !audio.mute;
    }
    public static void ToggleMute(Component soundObject)
    {
        if (soundObject == null)
            return;

        ToggleMute(soundObject.gameObject);
    }
    public static bool IsMute(GameObject soundObject)
    {
        if (soundObject == null)
            return false;

        var audio = soundObject.GetComponent<AudioSource>();

        if (audio == null)
            return false;

        return audio.mute;
    }

    /// <summary>
    /// plays the audio at the specified time at no volume and unmute less than 1 frame later
    /// </summary>
    /// <param name="soundObject"></param>
    /// <param name="jumpTime"></param>
    /// <param name="loop"></param>
    public static void JumpPlay(GameObject soundObject, float jumpTime, bool loop = false)
    {
        if (soundObject == null)
            return;

        var audio = soundObject.GetComponent<AudioSource>();

        if (audio == null)
            return;

        JumpPlay(audio, jumpTime, loop);
    }
    public static void JumpPlay(AudioSource source, float jumpTime, bool loop = false)
    {
        if (source == null)
            return;

        source.loop = loop;

        var clip = source.clip;

        DebugWrapper.Log("SOUND.JumpPlay: " + source.clip + ", sec=" + jumpTime);
        // Muted during the seek so the instant of playback from the start is not heard.
        source.mute = true;
        source.Play();

        // Clips not at 44100 Hz are positioned by samples, e.g. 2 seconds at 22050 Hz is sample
        // 44100.
        if (clip != null && clip.frequency != 44100)
            source.timeSamples = (int)(jumpTime * clip.frequency);
        else
            source.time = jumpTime;

        source.mute = false;
    }

    /// <summary>
    /// sets the audio volume of its audio source
    /// </summary>
    /// <param name="soundObject"></param>
    /// <param name="volume"></param>
    public static void SetVolume(GameObject soundObject, float volume)
    {
        if (soundObject == null)
            return;

        var audio = soundObject.GetComponent<AudioSource>();

        if (audio == null)
            return;

        audio.volume = Mathf.Clamp01(volume);
    }
    public static void SetVolume(Component soundObject, float volume)
    {
        if (soundObject == null)
            return;

        var audioSource = soundObject as AudioSource;
        // A direct AudioSource gets the value unclamped, unlike the GameObject path which clamps
        // to 0..1.
        if(audioSource != null) audioSource.volume = volume;
        else SetVolume(soundObject.gameObject, volume);
    }

    /// <summary>
    /// sets the audio volume of its audio source
    /// </summary>
    /// <param name="soundObject"></param>
    /// <param name="volume"></param>
    public static void SetVolumeRecursive(GameObject soundObject, float volume)
    {
        if (soundObject == null)
            return;

        var audios = soundObject.GetComponentsInChildren<AudioSource>(true);

        if (audios == null)
            return;

        volume = Mathf.Clamp01(volume);

        foreach (var audio in audios)
            audio.volume = volume;
    }
    public static void SetVolumeRecursive(Component soundObject, float volume)
    {
        if (soundObject == null)
            return;

        SetVolumeRecursive(soundObject.gameObject, volume);
    }
    #endregion Audio Source Methods

    #region Additional methods

    /// <summary>
    /// set source's clip without checking
    /// </summary>
    /// <param name="audioSourceObject"></param>
    /// <param name="clip"></param>
    /// <param name="forceWhilePlaying"></param>
    public static void SetClip(GameObject audioSourceObject, AudioClip clip, bool forceWhilePlaying = false)
    {
        if (audioSourceObject == null)
            return;

        AudioSource audioSource = audioSourceObject.GetComponent<AudioSource>();

        SetClip(audioSource, clip, forceWhilePlaying);
    }
    public static void SetClip(AudioSource audioSource, AudioClip clip, bool forceWhilePlaying = false)
    {
        if (audioSource == null || clip == null)
        {
            DebugWrapper.Log("attempting set audio clip : audio source null = " + (audioSource == null) + ", clip null = " + (clip == null));
            return;
        }

        // A playing source keeps its clip unless forced, so a running track is not cut off.
        if (audioSource.isPlaying == true && forceWhilePlaying == false)
        {
            DebugWrapper.Log("audio source is playing, clip setting not forced");
            return;
        }

        audioSource.clip = clip;
    }

    #endregion Additional methods

    #region Fade

    /// <summary>
    /// fades source volume
    /// </summary>
    /// <param name="audioSourceObject"></param>
    /// <param name="fromVolume"></param>
    /// <param name="toVolume"></param>
    /// <param name="duration"></param>
    public static void Fade(GameObject audioSourceObject, float fromVolume, float toVolume, float duration)
    {
        if (audioSourceObject == null)
            return;

        AudioSource audioSource = audioSourceObject.GetComponent<AudioSource>();
        Fade(audioSource, fromVolume, toVolume, duration);
    }
    public static void Fade(GameObject audioSourceObject, AnimationCurve curve)
    {
        if (audioSourceObject == null)
            return;

        AudioSource audioSource = audioSourceObject.GetComponent<AudioSource>();
        Fade(audioSource, curve);
    }

    public static void Fade(AudioSource audioSource, float fromVolume, float toVolume, float duration)
    {
        if (audioSource == null)
            return;

        // The curve's last key time is the fade length used by ChangeVolume.
        var curve = new AnimationCurve(new Keyframe(0, fromVolume), new Keyframe(duration, toVolume));
        Fade(audioSource, curve);
    }
    public static void Fade(AudioSource audioSource, AnimationCurve curve)
    {
        if (audioSource == null || curve == null)
            return;
        
        CoroutineManager.StartCoroutine(ChangeVolume(audioSource, curve), true);
    }
    static IEnumerator ChangeVolume(AudioSource source, AnimationCurve curve)
    {
        // A muted source is unmuted so the fade is audible, and muted again only if it ends at
        // zero volume.
        bool muted = source.mute;

        if (muted)
            source.mute = false;

        // Duration is the time of the last key; a curve with no keys throws here.
        float duration = curve.keys[curve.length - 1].time;
        float startTime = Time.time;
        float elaspedTime = 0f;

        source.volume = Mathf.Clamp01(curve.Evaluate(0));

        while (elaspedTime < duration)
        {
            elaspedTime = Time.time - startTime;
            source.volume = Mathf.Clamp01(curve.Evaluate(elaspedTime));
            yield return null;
        }

        // Sets the exact end value because the last loop step can stop short of or past the final
        // time.
        source.volume = Mathf.Clamp01(curve.Evaluate(duration));

        if (Mathf.Approximately(source.volume, 0) && muted)
            source.mute = true;
    }

    #region beta

    /// <summary>
    /// use this to modify ease curve to rib animation option : if true, modify values to set end tangent to 0, to ease out the decrease of that curve
    /// return a new animation curve
    /// we only receive true/false for ease in and ease out
    /// returns null if something goes wrong
    /// </summary>
    public static AnimationCurve EaseCurve(float fromValue, float toValue, bool easeIn, bool easeOut, float duration)
    {
        // Negative inputs return null; equal from and to values take the decrease branch.
        if (fromValue < 0 || toValue < 0 || duration < 0)
            return null;

        AnimationCurve curve = null;

        if (fromValue < toValue)
        {
            //increase
            if (easeIn == true && easeOut == true)
                curve = IncreaseEaseInOutCurve;
            else if (easeIn == true)
                curve = IncreaseEaseInCurve;
            else if (easeOut == true)
                curve = IncreaseEaseOutCurve;
        }
        else
        {
            //decrease
            if (easeIn == true && easeOut == true)
                curve = DecreaseEaseInOutCurve;
            else if (easeIn == true)
                curve = DecreaseEaseInCurve;
            else if (easeOut == true)
                curve = DecreaseEaseOutCurve;
        }

        if (curve != null)
        {
            //set to always full interpolation, don't allow users adjust it for now
            int keyIndex = 0;
            // The shared static curves are copied first, so MoveKey changes only this caller's curve.
            curve = new AnimationCurve(curve.keys);
            var keyframe = curve.keys[keyIndex];
            curve.MoveKey(keyIndex, new Keyframe(0, fromValue, keyframe.inTangent, keyframe.outTangent));
            keyIndex = curve.length - 1;
            keyframe = curve.keys[keyIndex];
            curve.MoveKey(keyIndex, new Keyframe(duration, toValue, keyframe.inTangent, keyframe.outTangent));
        }

        return curve;
    }

    /// <summary>
    /// unmute last, and set its volume to up and gradually louder
    /// used for ribfever first message switching to make background sound softer to have more effect and not so interruptive
    /// </summary>
    public static void SoftUnMute(GameObject audioSourceObject, float silenceTime)
    {
        if (audioSourceObject == null || silenceTime < 0)
            return;

        AudioSource audioSource = audioSourceObject.GetComponent<AudioSource>();

        SoftUnMute(audioSource, silenceTime);
    }
    public static void SoftUnMute(AudioSource audioSource, float silenceTime)
    {
        if (audioSource == null || silenceTime < 0)
            return;

        audioSource.mute = false;
        var orgVolume = audioSource.volume;
        // Holds near silence for 90% of silenceTime, then rises to the original volume, e.g.
        // silenceTime 2 stays silent until 1.8 seconds.
        var curve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(silenceTime * 0.9f, 0.0001f, 0, 0), new Keyframe(silenceTime, orgVolume, 1, 0));
        Fade(audioSource, curve);
    }

    #endregion beta
    #endregion Fade
}
