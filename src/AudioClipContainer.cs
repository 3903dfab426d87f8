/*
 * Loads audio clips by name, caches them in a dictionary keyed by the last path segment, and hands
 * results to optional callbacks. Package and Windows requests load at once and skip the cache.
 * Other requests are answered from the cache when present; otherwise they queue a waiter, and only
 * the first waiter for a name starts a load: a streamed WWW for BGM, an asset bundle otherwise.
 * OnLoadNewAudioClip caches the result, drops every waiter for that name and then runs their
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using UnityEngine;

using Debug = UnityEngine.Debug;

public class AudioClipContainer
{
	/// <summary>
	/// A failed load is cached with a null clip, so later requests for that name get null from here
	/// until the entry is removed.
	/// </summary>
	private readonly Dictionary<string, AudioClipInfo> _audioClipDictionary = new Dictionary<string, AudioClipInfo>();
	
	/// <summary>
	/// Several waiters may share one name while a single load for it is in flight.
	/// </summary>
	private readonly List<AudioClipWaiter> _audioClipWaiterList = new List<AudioClipWaiter>();

	public class AudioClipInfo
	{
		public string Name { get; set; }
		public AudioClip AudioClip { get; set; }
		public bool IsBgm { get; set; }
		public WWW BgmWww { get; set; }
	}

	public class AudioClipWaiter
	{
		public string Name { get; set; }
		public bool IsBgm { get; set; }
		public Action<AudioClip> OnLoad { get; set; }
		public WWW Www { get; set; }

		public void Dispose()
		{
			// Clearing Www is how a streaming coroutine learns it was cancelled; exceptions from
			// Dispose are swallowed.
			if (Www != null)
			{
				try
				{
					Www.Dispose();
					Www = null;
				}
				catch (Exception)
				{
				}
			}
		}
	}

	public void LoadAudioClip(string name, Action<AudioClip> onLoad, bool inPackage = false, bool isBgm = false)
	{
		// For example "Common/Sound/bgm01" becomes "bgm01", the same key that RemoveAudioClip
		// computes.
		name = GetAudioClipFileNameFromBundleName(name);
		DebugWrapper.Log("AUDIO// START LOAD audio clip : " + name);

		if (inPackage)
		{
			var assetName = Path.GetFileNameWithoutExtension(name);
			var resource = Resources.Load("DefaultSound/" + assetName, typeof (AudioClip)) as AudioClip;
			if (onLoad != null) onLoad(resource);
		}
		else if (PersistentScene.IsWindows)
		{
			var assetName = Path.GetFileNameWithoutExtension(name);
			// Tries the .wav asset first, then .mp3; a null result still reaches the callback and
			// nothing is cached.
			var assetPath = isBgm ? "assetbundles/Common/Sound/" + assetName : "Assets/AssetbundleSource/iPhone4/Sound/" + assetName;
			var audioClip = Resources.LoadAssetAtPath<AudioClip>(assetPath + ".wav");
			if (audioClip == null)
			{
				audioClip = Resources.LoadAssetAtPath<AudioClip>(assetPath + ".mp3");
			}
			if (onLoad != null) onLoad(audioClip);
		}
		else
		{
			AudioClipInfo audioInfo;
			if (_audioClipDictionary.TryGetValue(name, out audioInfo) && audioInfo != null)
			{
				if (onLoad != null) onLoad(audioInfo.AudioClip);
			}
			else if (PersistentScene.IsWindows)
			{
				var assetPath = "Assets/AssetbundleSource/iPhone4/Sound/" + name;
				var audioClip = Resources.LoadAssetAtPath<AudioClip>(assetPath + ".wav");
				if (audioClip == null)
				{
					audioClip = Resources.LoadAssetAtPath<AudioClip>(assetPath + ".mp3");
				}

				if (audioClip)
				{
					if (onLoad != null) onLoad(audioClip);
				}
				else
				{
					DebugWrapper.LogError("AUDIO// Cannot find audio clip : " + name);
				}
			}
			else
			{
				var waiter = new AudioClipWaiter
				{
					Name = name,
					OnLoad = onLoad,
					IsBgm = isBgm,
				};
				_audioClipWaiterList.Add(waiter);

				// A count of 1 means no load for this name is pending, so this call starts one;
				// later callers only wait for its result.
				var waitCount = _audioClipWaiterList.Count(e => { return e.Name == name; });
				if (waitCount == 1)
				{
					if (isBgm)
					{
						// BGMの場合は二回に別けて読み込むので監視が必要
						var assetPath = GetBgmFileFullPath(name);

						var www = new WWW(AssetbundleManager.GetPlatformFilePath(assetPath));
						waiter.Www = www;
						CoroutineManager.StartCoroutine(StreamAudioClipCoroutine(waiter, audioClip =>
						{
							// The WWW is stored with the BGM entry because the streamed clip reads
							// from it; it is disposed only when the entry is removed. A cancelled or
							// failed stream has already disposed it, so its null result is not kept.
							var cancelled = waiter.Www == null;
							OnLoadNewAudioClip(audioClip, cancelled ? null : www, name, true);
							if (cancelled) _audioClipDictionary.Remove(name);
						}), true);
					}
					else
					{
						var assetName = Path.GetFileNameWithoutExtension(name);
						var assetbundleName = GetNonBgmFileAssetbundlePath(assetName);
						PersistentScene.Static.AssetbundleManager.LoadAssetAsync<AudioClip>(assetbundleName, assetName, null, null, (assetbundle, audioClip) =>
						{
							OnLoadNewAudioClip(audioClip, null, name, false);
							PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(assetbundleName, false, false);
						}, e =>
						{
							PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(assetbundleName, false, true);
							// Caching null on failure still releases and notifies every waiter.
							OnLoadNewAudioClip(null, null, name, false);
						});
					}
				}
			}
		}
	}

	private void OnLoadNewAudioClip(AudioClip audioClip, WWW www, string name, bool isBgm)
	{
		var newAudioInfo = new AudioClipInfo();
		newAudioInfo.Name = name;
		newAudioInfo.AudioClip = audioClip;
		newAudioInfo.IsBgm = isBgm;
		newAudioInfo.BgmWww = isBgm ? www : null;

		// Add throws on a duplicate key; the single-load rule above keeps one entry per name.
		_audioClipDictionary.Add(name, newAudioInfo);

		// Waiters are copied and removed before any callback runs, so a callback that asks for the
		// same name again is served from the cache.
		var waitWwwArray = _audioClipWaiterList.Where(e => e.Name == name).ToArray();

		foreach (var e in waitWwwArray)
		{
			_audioClipWaiterList.Remove(e);
		}

		foreach (var e in waitWwwArray)
		{
			if (e.OnLoad != null) e.OnLoad(audioClip);
		}
	}

	public void ClearAudioClip()
	{
		// Waiters stay in the list; a disposed Www makes the coroutine report null, which the BGM
		// callback caches and then removes.
		foreach (var info in _audioClipWaiterList)
		{
			if (info.Www != null)
			{
				info.Dispose();
				DebugWrapper.Log("AUDIO// Cancel audioclip : " + info.Name);
			}
		}

		foreach (var info in _audioClipDictionary.Values.ToArray())
		{
			// BGM entries survive a clear, together with the WWW their clip streams from.
			if (info.IsBgm)
			{
				continue;
			}
			
			RemoveAudioClip(info.Name);
		}
	}

	public bool RemoveAudioClip(string name)
	{
		name = GetAudioClipFileNameFromBundleName(name);

		AudioClipInfo audioInfo;
		_audioClipDictionary.TryGetValue(name, out audioInfo);

		if (audioInfo != null)
		{
			_audioClipDictionary.Remove(name);

			if (audioInfo.AudioClip)
			{
				audioInfo.AudioClip = null;
			}

			if (audioInfo.BgmWww != null)
			{
				audioInfo.BgmWww.Dispose();
				audioInfo.BgmWww = null;
			}
			
			DebugWrapper.Log("AUDIO// Remove audioclip : " + audioInfo.Name);
			return true;
		}

		return false;
	}

	public bool RemoveAudioClip(AudioClip audioClip)
	{
		if (audioClip == null)
		{
			return false;
		}

		// Matches by Equals and removes only the first entry holding this clip.
		var audioInfo = _audioClipDictionary.Values.FirstOrDefault(e => { return audioClip.Equals(e.AudioClip); });
		if (audioInfo != null)
		{
			return RemoveAudioClip(audioInfo.Name);
		}

		return false;
	}

	public static string GetAudioClipFileNameFromBundleName(string bundleName)
	{
		// Split always yields at least one element, so the last segment is returned; "a/b/c.mp3"
		// gives "c.mp3".
		var names = bundleName.Split('/');
		if (names.Length >= 1)
		{
			return names[names.Length - 1];
		}
		return bundleName;
	}

	private static IEnumerator StreamAudioClipCoroutine(AudioClipWaiter waiter, Action<AudioClip> onLoad)
	{
		// The url is read before waiting because the error branch disposes Www before logging.
		var uri = waiter.Www.url;

		var startDateTime = DateTime.Now;

		yield return waiter.Www;
		// A null Www here means ClearAudioClip disposed it during the download.
		if (waiter.Www == null)
		{
			onLoad(null);
			yield break;
		}

		var error = waiter.Www.error;
		if (string.IsNullOrEmpty(error))
		{
			AudioClip audioClip = null;
			{
				// music
				DebugWrapper.Log("AUDIO// Try streaming audio : " + waiter.Name);
				// The clip streams from the downloaded data as MPEG; the loop waits frame by frame
				// until it can play.
				audioClip = waiter.Www.GetAudioClip(false, true, AudioType.MPEG);
				while (audioClip != null && !audioClip.isReadyToPlay)
				{
					yield return null;
				}
			}

			var endDateTime = DateTime.Now;
			// The time covers both the download and the wait for readiness.
			var elapsedTimeMs = (int) (endDateTime - startDateTime).TotalMilliseconds;

			if (audioClip != null)
			{
				DebugWrapper.Log("AUDIO// [Audioclip] <" + waiter.Name + "> elapsed=" + elapsedTimeMs + "ms");
			}
			else
			{
				DebugWrapper.LogError("AUDIO// Audioclip is null : " + waiter.Name + " elapsed=" + elapsedTimeMs + "ms");
			}
			
			onLoad(audioClip);
		}
		else
		{
			waiter.Dispose();
			DebugWrapper.LogError("AUDIO// Failed to load : " + uri + " error=" + error);
			onLoad(null);
		}
	}

	public static string GetBgmFileFullPath(string name)
	{
		// "bgm01" becomes "bgm01.mp3" before ".mp3" is replaced with the extension from
		// GetEncryptedFileExtension; a name with another extension keeps it.
		if (!name.Contains("."))
		{
			name += ".mp3";
		}

		name = name.Replace(".mp3", AssetbundleManager.GetEncryptedFileExtension(".mp3"));

		var filePath = PersistentScene.GetCommonAssetbundlePath() + "/Sound/" + name;

		return filePath;
	}

	public static string GetNonBgmFileAssetbundlePath(string name)
	{
		var nameWithoutExt = Path.GetFileNameWithoutExtension(name);
		// "se_click.wav" becomes "/Sound/se_click.qu" before it is passed to GetAssetbundlePath.
		return PersistentScene.GetAssetbundlePath("/Sound/" + nameWithoutExt + ".qu");
	}
}
