using UnityEngine;

/// <summary>
/// Plays the game's sound on the Persistent object's audio sources: background music (with fades),
/// one-shot effects and voices, and a looping ambience. Clips are loaded from Resources by name;
/// a name with no clip plays nothing. Volumes follow the saved option values.
/// </summary>
public class AudioManager
{
	private AudioSource _uiAudioSource;

	private AudioSource _ambienceAudioSource;

	private float _bgmRelativeVolume = 1f;

	private float _fadeFromVolume;

	private float _fadeToVolume = 1f;

	private float _fadeStartTime;

	private float _fadeDuration;

	private bool _stopAfterFade;

	public AudioSource BgmPlayer { get; private set; }

	public string CurrentBgmName { get; private set; }

	public void Init(AudioSource bgmAudioSource)
	{
		BgmPlayer = bgmAudioSource;
		BgmPlayer.loop = true;
	}

	public void InitNGUIAudioSource(AudioSource audioSource)
	{
		_uiAudioSource = audioSource;
	}

	public void InitAmbienceAudioSource(AudioSource audioSource)
	{
		_ambienceAudioSource = audioSource;
		_ambienceAudioSource.loop = true;
	}

	private static float BgmOptionVolume
	{
		get { return OptionScene.OptionData != null ? OptionScene.OptionData.BgmVolume : 1f; }
	}

	private static float SfxOptionVolume
	{
		get { return OptionScene.OptionData != null ? OptionScene.OptionData.SfxVolume : 1f; }
	}

	private static AudioClip LoadClip(string name)
	{
		return string.IsNullOrEmpty(name) ? null : Resources.Load(name) as AudioClip;
	}

	#region Bgm

	public void SetBgmClip(string name, bool loop = true)
	{
		SetBgmClip(name, 1f, loop);
	}

	/// <summary>
	/// The music already playing under that name goes on; another starts from its beginning.
	/// </summary>
	public void SetBgmClip(string name, float relativeVolume, bool loop)
	{
		if (BgmPlayer == null)
		{
			return;
		}
		_fadeDuration = 0f;
		_stopAfterFade = false;
		_bgmRelativeVolume = relativeVolume;
		BgmPlayer.volume = BgmOptionVolume * _bgmRelativeVolume;
		BgmPlayer.loop = loop;
		if (name == CurrentBgmName && BgmPlayer.isPlaying)
		{
			return;
		}
		CurrentBgmName = name;
		BgmPlayer.clip = LoadClip(name);
		BgmPlayer.timeSamples = 0;
		BgmPlayer.Play();
	}

	public void SetCommonBgm(SceneMoveManager.SceneUiBgmGroupType groupType)
	{
		SetBgmClip(PersistentScene.Static.BgmInfoManager.GetBgmName(groupType));
	}

	/// <summary>
	/// Fades the music out over the given seconds, then stops it.
	/// </summary>
	public void StopBgmClip(float fadeTime)
	{
		if (BgmPlayer == null)
		{
			return;
		}
		StartFade(0f, fadeTime);
		_stopAfterFade = true;
		CurrentBgmName = null;
	}

	public void ResetBgmPlayback(string name)
	{
		if (BgmPlayer != null && name == CurrentBgmName)
		{
			BgmPlayer.timeSamples = 0;
		}
	}

	public void JumpBgmToTimeSamples(int timeSamples)
	{
		if (BgmPlayer != null)
		{
			BgmPlayer.timeSamples = timeSamples;
		}
	}

	/// <summary>
	/// The option's music volume, applied at once.
	/// </summary>
	public void ApplyBgmVolume(float optionVolume)
	{
		if (BgmPlayer != null)
		{
			BgmPlayer.volume = optionVolume * _bgmRelativeVolume;
		}
	}

	/// <summary>
	/// Fades the music to the given part of its normal volume.
	/// </summary>
	public void FadeBgmFromCurrentVolumeTo(float relativeVolume, float fadeTime)
	{
		_bgmRelativeVolume = relativeVolume;
		StartFade(BgmOptionVolume * relativeVolume, fadeTime);
	}

	public void FadeBgmFromCurrentToRelativeOriginalVolume(float fadeTime)
	{
		FadeBgmFromCurrentVolumeTo(1f, fadeTime);
	}

	public void FadeRestoreBgmVolumeToOriginal(float fadeTime)
	{
		FadeBgmFromCurrentVolumeTo(1f, fadeTime);
	}

	private void StartFade(float toVolume, float fadeTime)
	{
		if (BgmPlayer == null)
		{
			return;
		}
		_stopAfterFade = false;
		_fadeFromVolume = BgmPlayer.volume;
		_fadeToVolume = toVolume;
		_fadeStartTime = Time.time;
		_fadeDuration = fadeTime;
		if (fadeTime <= 0f)
		{
			Update();
		}
	}

	/// <summary>
	/// Steps a running fade (PersistentScene calls this every frame).
	/// </summary>
	public void Update()
	{
		if (BgmPlayer == null || (_fadeDuration <= 0f && !_stopAfterFade && BgmPlayer.volume == _fadeToVolume))
		{
			return;
		}
		float ratio = _fadeDuration > 0f ? Mathf.Clamp01((Time.time - _fadeStartTime) / _fadeDuration) : 1f;
		BgmPlayer.volume = Mathf.Lerp(_fadeFromVolume, _fadeToVolume, ratio);
		if (ratio < 1f)
		{
			return;
		}
		_fadeDuration = 0f;
		if (_stopAfterFade)
		{
			_stopAfterFade = false;
			BgmPlayer.Stop();
		}
	}

	#endregion

	#region Sfx, voice, ambience

	public void PlayOneShot(string name, float volume, float pitch, bool inPackage)
	{
		Play(_uiAudioSource, name, volume, pitch);
	}

	public void PlayVoice(string name)
	{
		PlayVoice(name, 1f, 1f, false);
	}

	public void PlayVoice(string name, float volume, float pitch, bool inPackage)
	{
		Play(_uiAudioSource, name, volume, pitch);
	}

	public void StopVoice()
	{
		if (_uiAudioSource != null)
		{
			_uiAudioSource.Stop();
		}
	}

	private static void Play(AudioSource source, string name, float volume, float pitch)
	{
		if (source == null)
		{
			return;
		}
		source.clip = LoadClip(name);
		source.volume = SfxOptionVolume * volume;
		source.pitch = pitch;
		source.Play();
	}

	public void PlayAmbience(string name)
	{
		Play(_ambienceAudioSource, name, 1f, 1f);
	}

	public void StopAmbience(bool fade = false)
	{
		if (_ambienceAudioSource != null)
		{
			_ambienceAudioSource.Stop();
		}
	}

	/// <summary>
	/// Every audio source under the object takes the option's effect volume.
	/// </summary>
	public void ResetSfxVolume(GameObject gameObject)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (AudioSource source in gameObject.GetComponentsInChildren<AudioSource>(true))
		{
			source.volume = SfxOptionVolume;
		}
	}

	public void ResetSfxVolumeFromUiRoot()
	{
		foreach (UIRoot root in Object.FindObjectsOfType(typeof(UIRoot)))
		{
			ResetSfxVolume(root.gameObject);
		}
	}

	#endregion
}
