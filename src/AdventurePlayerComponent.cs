/*
 * Plays the adventure avatar's animations through its Animation component and pairs each known
 * animation name with sounds. Run and Idle play one random source from the lists the scene hands
 * in through the two setters, while Jump and RunHappy spread a SoundSequence over the clip's
 * length. Without an Animation component nothing plays, IsPlaying is false and lengths are 0.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The player's avatar on an adventure map: plays its animations with their sounds. The run
/// animations play a random footstep of the zone's floor (the scene hands the sources in).
/// </summary>
public class AdventurePlayerComponent : MonoBehaviour
{
    /// <summary>
    /// The sources an animation plays, one after another by the animation's length.
    /// </summary>
    [Serializable]
    public class SoundSequence
    {
        public List<AudioSource> AudioSourceList = new List<AudioSource>();

        public void Play(float length)
        {
            // Source i gets the offset length * i / count, so three sources over a 1.2 s clip get
            // 0, 0.4 and 0.8.
            var count = AudioSourceList.Count;
            for (var i = 0; i < count; i++)
            {
                if (AudioSourceList[i] != null)
                    SoundHelper.Play(AudioSourceList[i], length * i / count);
            }
        }
    }

    public SoundSequence JumpSoundSequence;
    public SoundSequence RunHappySoundSequence;

    public Projector ShadowProjector { get; set; }
    public CharacterData CharacterData { get; set; }
    public bool IsAdventureScene { get; set; }
    public bool IsAdventureEnd { get; set; }

    private readonly List<AudioSource> _runSoundList = new List<AudioSource>();
    private readonly List<AudioSource> _runEndSoundList = new List<AudioSource>();

    public void SetRunSoundList(List<AudioSource> runSoundList)
    {
        // The list is copied, so later changes to the caller's list don't change what plays; a
        // null list throws in AddRange.
        _runSoundList.Clear();
        _runSoundList.AddRange(runSoundList);
    }

    public void SetRunEndSoundList(List<AudioSource> runEndSoundList)
    {
        _runEndSoundList.Clear();
        _runEndSoundList.AddRange(runEndSoundList);
    }

    public void PlayAnimation(string animName, float fadeLength)
    {
        if (animation == null)
            return;

        animation.CrossFade(animName, fadeLength);

        // Sounds are picked by animation name after the crossfade starts; any other name plays no
        // sound.
        switch (animName)
        {
            case "Run":
                PlayRandom(_runSoundList);
                break;
            case "Idle":
                PlayRandom(_runEndSoundList);
                break;
            case "Jump":
                if (JumpSoundSequence != null)
                    JumpSoundSequence.Play(GetAnimationLength(animName));
                break;
            case "RunHappy":
                if (RunHappySoundSequence != null)
                    RunHappySoundSequence.Play(GetAnimationLength(animName));
                break;
        }
    }

    public bool IsPlaying(string animName)
    {
        return animation != null && animation.IsPlaying(animName);
    }

    public float GetAnimationLength(string animName)
    {
        var clip = animation != null ? animation.GetClip(animName) : null;
        return clip != null ? clip.length : 0.0f;
    }

    private static void PlayRandom(List<AudioSource> sourceList)
    {
        if (sourceList.Count == 0)
            return;

        // The integer Range excludes its upper bound, giving an index from 0 to Count - 1; the
        // empty check above keeps Range(0, 0) from indexing an empty list.
        var source = sourceList[UnityEngine.Random.Range(0, sourceList.Count)];
        if (source != null)
            SoundHelper.Play(source);
    }
}
