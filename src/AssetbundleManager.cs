using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LZ4;
using UnityEngine;

public class AssetbundleManager
{
	#region Etcs

	public enum AssetbundleStatus
	{
		NotLoaded,
		LoadingWWW,
		Loaded,
	}

	#endregion

	#region Delegates

	public delegate void OnWwwLoading(float progress);

	public delegate void OnWwwLoaded(WWW www);

	public delegate void OnAssetbundleLoaded(AssetBundle assetbundle, string error);

	public delegate void OnAssetLoading(float progress);

	public delegate void OnAssetLoaded<in T>(AssetBundle assetbundle, T asset);

	public delegate void OnAssetError(string error);

	public delegate void OnAssetBundleDownloadedDelagate(string fileName, bool success);

	#endregion


	/// <summary>
	/// One caller waiting for a bundle that is not cached yet; several entries may share a Name,
	/// and all of them are answered together when that name's load ends.
	/// </summary>
	public class ReservedRequest
	{
		#region Properties

		public string Name { get; set; }
		public OnWwwLoading OnLoading { get; set; }
		public OnAssetbundleLoaded OnLoaded { get; set; }

		#endregion
	}


	#region Private Fields

	/// <summary>
	/// Bundles that finished loading, keyed by the name passed to GetAssetbundle; an entry here is
	/// what makes later GetAssetbundle calls answer synchronously.
	/// </summary>
	private readonly Dictionary<string, AssetbundleInfo> _assetbundleDictionary =
		new Dictionary<string, AssetbundleInfo>();

	/// <summary>
	/// Every WWW currently polled by LoadFromWwwCoroutine; Unload disposes whatever is still listed
	/// here.
	/// </summary>
	private readonly List<WWW> _loadingAssetbundleWwwList = new List<WWW>();

	/// <summary>
	/// Names Unload skips. Entries are added without a duplicate check and List.Remove drops one
	/// occurrence, so a name marked twice needs two unmark calls before it stops being persistent.
	/// </summary>
	private readonly List<string> _persistentAssetbundleNameList = new List<string>();

	/// <summary>
	/// Pending GetAssetbundle callers, guarded by locking the list itself, like the other locked
	/// collections here.
	/// </summary>
	private readonly List<ReservedRequest> _reservedRequestList = new List<ReservedRequest>();
	/// <summary>
	/// WWWs created by LoadAssetbundleAsync, added and removed without a lock.
	/// </summary>
	private List<WWW> _loadingWwwList = new List<WWW>();

	#endregion

	#region Constructor

	public AssetbundleManager()
	{
	}

	#endregion

	#region Public Methods

	#region AssetbundleInfo

	/// <summary>
	/// The name does not have to be loaded yet; marking only affects later unload calls.
	/// </summary>
	public void SetPersistentAssetbundle(string name, bool isPersistent = true)
	{
		lock (_persistentAssetbundleNameList)
		{
			if (isPersistent)
				_persistentAssetbundleNameList.Add(name);
			else
				_persistentAssetbundleNameList.Remove(name);
		}
	}

	public bool IsPersistentAssetbundle(string name)
	{
		lock (_persistentAssetbundleNameList)
		{
			return _persistentAssetbundleNameList.Contains(name);
		}
	}

	public bool AssetBundleExists(string name)
	{
		lock (_assetbundleDictionary)
		{
			return _assetbundleDictionary.ContainsKey(name);
		}
	}

	#endregion AssetbundleInfo

	#region Assetbundle

	/// <summary>
	/// Calls onLoaded synchronously with a null error when the bundle is cached; otherwise it
	/// returns at once and onLoaded runs later from the loader coroutine, with the bundle or with
	/// null and an error message.
	/// </summary>
	public void GetAssetbundle(string name, OnWwwLoading onLoading, OnAssetbundleLoaded onLoaded)
	{
		AssetbundleInfo info = null;
		var isExists = false;
		lock (_assetbundleDictionary)
		{
			if (_assetbundleDictionary.TryGetValue(name, out info))
				isExists = true;
		}

		if (info != null && onLoaded != null)
			onLoaded(info.Assetbundle, null);

		if (isExists)
			return;

		var isLoaderRunning = false;
		lock (_reservedRequestList)
		{
			// Checked before this request is added: an earlier queued request for the same name
			// means a loader was already started for it, so this one only joins the queue.
			// Example: two calls for one uncached name start one coroutine and both receive the
			// same bundle.
			isLoaderRunning = _reservedRequestList.Any(e => string.Equals(e.Name, name));

			_reservedRequestList.Add(new ReservedRequest
			{
				Name = name,
				OnLoaded = onLoaded,
				OnLoading = onLoading,
			});
		}

		if (!isLoaderRunning)
			CoroutineManager.StartCoroutine(LoadAssetbundleAsync(name), true);
	}

	/// <summary>
	/// includeLoadedObject is forwarded to AssetBundle.Unload for every bundle unloaded here;
	/// persistent bundles stay cached.
	/// </summary>
	public void Unload(bool includeLoadedObject)
	{
		lock (_loadingAssetbundleWwwList)
		{
			foreach (var www in _loadingAssetbundleWwwList)
			{
				www.Dispose();
			}

			_loadingAssetbundleWwwList.Clear();
		}

		lock (_assetbundleDictionary)
		{
			// Snapshot of the entries, since UnloadAssetbundle removes from the dictionary while
			// this loop runs; taking the same lock again inside it works because C# locks are
			// reentrant.
			var nameList = _assetbundleDictionary.Values.ToArray();

			foreach (var name in nameList)
			{
				UnloadAssetbundle(name.Name, false, includeLoadedObject);
			}
		}
	}

	/// <summary>
	/// Does nothing for a name that is not cached, or for a persistent name unless
	/// unloadPersistentAssetbundle is true.
	/// </summary>
	public void UnloadAssetbundle(string assetbundleName, bool unloadPersistentAssetbundle,
		bool includeLoadedObject = true)
	{
		if (IsPersistentAssetbundle(assetbundleName) && !unloadPersistentAssetbundle)
			return;

		lock (_assetbundleDictionary)
		{
			AssetbundleInfo info = null;
			if (_assetbundleDictionary.TryGetValue(assetbundleName, out info))
			{
				DebugWrapper.Log(">> Unload : " + info.Name + " includeasset=" + includeLoadedObject);

				// Dropped from the cache first, so the next GetAssetbundle for this name loads it
				// again from file.
				_assetbundleDictionary.Remove(assetbundleName);
				
				// With includeLoadedObject true, objects already loaded from the bundle are
				// destroyed as well.
				info.Assetbundle.Unload(includeLoadedObject);
			}
		}
	}

	#endregion Assetbundle

	#region Asset

	/// <summary>
	/// Synchronous; returns null when the bundle has no asset of that name or the asset is not a T.
	/// </summary>
	public T LoadAsset<T>(AssetBundle assetbundle, string name) where T : UnityEngine.Object
	{
		var asset = assetbundle.Load(name, typeof(T)) as T;
		return asset;
	}

	/// <summary>
	/// The bundle comes through GetAssetbundle, cached or queued, and the asset is then loaded
	/// synchronously with LoadAsset inside its callback; a bundle error goes to onError and
	/// onLoaded is skipped.
	/// </summary>
	public void LoadAssetAsync<T>(string assetbundleName, string name,
		OnWwwLoading onAssetbundleLoading, OnAssetLoading onLoading, OnAssetLoaded<T> onLoaded, OnAssetError onError)
		where T : UnityEngine.Object
	{
		GetAssetbundle(assetbundleName, onAssetbundleLoading, delegate(AssetBundle assetbundle, string error)
		{
			if (!string.IsNullOrEmpty(error))
			{
				Log.W("LoadAssetAsync [" + assetbundleName + "] error : " + error);

				if (onError != null)
					onError(error);

				return;
			}

			var asset = LoadAsset<T>(assetbundle, name);
			if (onLoaded != null)
				onLoaded(assetbundle, asset);
		});
	}

	/// <summary>
	/// Polls the request once per frame, reporting progress until isDone, then hands over the asset
	/// cast to T, which is null if it is another type. A null request ends without calling
	/// anything.
	/// </summary>
	public IEnumerator LoadResourceFromAssetbundleAsyncCoroutine<T>(AssetBundle assetbundle, AssetBundleRequest request,
		OnAssetLoading onLoading, OnAssetLoaded<T> onLoaded) where T : UnityEngine.Object
	{
		if (request == null)
			yield break;

		while (!request.isDone)
		{
			if (onLoading != null)
				onLoading(request.progress);

			yield return null;
		}

		if (onLoaded != null)
			onLoaded(assetbundle, request.asset as T);
	}

	#endregion Asset

	#region WWW

	/// <summary>
	/// Runs LoadFromWwwCoroutine on the CoroutineManager without waiting for it.
	/// </summary>
	public void LoadFromWww(WWW www, OnWwwLoading onLoading, OnWwwLoaded onLoaded, Action onLoadFailed = null,
		float timeout = float.MaxValue)
	{
		CoroutineManager.StartCoroutine(LoadFromWwwCoroutine(www, onLoading, onLoaded, onLoadFailed, timeout), true);
	}

	public IEnumerator LoadFromWwwCoroutine(WWW www, OnWwwLoading onLoading, OnWwwLoaded onLoaded,
		Action onLoadFailed = null, float timeout = float.MaxValue)
	{
		if (www == null)
			yield break;

		// Listed for the whole poll so Unload can dispose it.
		lock (_loadingAssetbundleWwwList)
		{
			_loadingAssetbundleWwwList.Add(www);
		}

		var error = false;
		var startTime = Time.time;
		while (!error)
		{
			try
			{
				if (www.isDone)
					break;

				if (onLoading != null)
					onLoading(www.progress);
			}
			catch (Exception)
			{
				error = true;
			}

			// Measured in Time.time, which follows the game's time scale. Example: a timeout of 10
			// with a start at 5.0 gives up on the first frame past 15.0; the default
			// float.MaxValue never expires.
			var elapsedTime = Time.time - startTime;
			if (elapsedTime > timeout)
			{
				www.Dispose();
				error = true;
				break;
			}

			yield return null;
		}

		lock (_loadingAssetbundleWwwList)
		{
			_loadingAssetbundleWwwList.Remove(www);
		}

		if (!error && onLoaded != null)
			onLoaded(www);
		else if(error && onLoadFailed != null)
			onLoadFailed();
	}

	/// <summary>
	/// Fetches an image with a 10-second timeout and calls onLoad with the texture, or with null
	/// for an empty url, a failed request, a null texture or an unnamed 8x8 texture.
	/// </summary>
	public void LoadImageFromWeb(string url, Action<Texture> onLoad)
	{
		try
		{
			if (string.IsNullOrEmpty(url))
			{
				if (onLoad != null)
					onLoad(null);

				return;
			}

			var www = new WWW(url);

			// Goes through the shared manager on PersistentScene rather than this instance, so the
			// WWW is tracked in that manager's list.
			PersistentScene.Static.AssetbundleManager.LoadFromWww(www, null, w =>
			{
				try
				{
					var texture = w.texture;
					www.Dispose();

					if (texture == null ||
						(string.IsNullOrEmpty(texture.name) && texture.width == 8 && texture.height == 8))
					{
						onLoad(null);
						return;
					}

					onLoad(texture);
				}
				catch (Exception e)
				{
					DebugWrapper.LogError("LoadImageFromWeb handler error : url=" + url + " error=" + e);
				}
			},
			() =>
			{
				onLoad(null);
			},
			10);
		}
		catch (Exception e)
		{
			DebugWrapper.LogError("LoadImageFromWeb error : url=" + url + " error=" + e);

			if (onLoad != null)
				onLoad(null);
		}
	}

	public void Update()
	{
	}

	#endregion WWW

	#endregion Public Methods

	#region Incomplete

	public void LoadAssetbundleAsyncDirect(string name, Action<AssetBundle, string> onLoaded)
	{
		try
		{
			if (string.IsNullOrEmpty(name))
			{
				if (onLoaded != null)
					onLoaded(null, "Invalid name");

				return;
			}

			var www = new WWW(GetPlatformFilePath(name));
			www.threadPriority = ThreadPriority.Low;

			CoroutineManager.StartCoroutine(LoadFromWwwCoroutine(www, null, delegate(WWW w)
			{
				try
				{
					onLoaded(w.assetBundle, w.error);
					w.Dispose();
				}
				catch (Exception e)
				{
					DebugWrapper.LogError("LoadAssetbundleAsyncDirect handler error : name=" + name + " error=" + e);
				}
			}, null, float.MaxValue), true);
		}
		catch (Exception e)
		{
			DebugWrapper.LogError("LoadAssetbundleAsyncDirect error : name=" + name + " error=" + e);
		}
	}

	#endregion Incomplete

	#region Private Mehtods

	/// <summary>
	/// Started only by GetAssetbundle, once per name while requests for it are queued. A missing
	/// file, a finished load and a failed load each remove every queued request for the name and
	/// answer it; an empty name or an exception during setup is only logged.
	/// </summary>
	private IEnumerator LoadAssetbundleAsync(string name)
	{
		WWW www = null;

		try
		{
			if (string.IsNullOrEmpty(name))
			{
				DebugWrapper.LogError("LoadAssetbundleAsync call with empty name");
				yield break;
			}

			if (!File.Exists(ReplaceDirectorySeparator(name)))
			{
				List<ReservedRequest> reservedSameRequestList = null;
				lock (_reservedRequestList)
				{
					// Requests are taken out under the lock, and their callbacks run only after
					// the lock is released.
					reservedSameRequestList = _reservedRequestList.Where(reservedRequest => reservedRequest.Name == name).ToList();
					foreach (var reservedRequest in reservedSameRequestList)
					{
						_reservedRequestList.Remove(reservedRequest);
					}
				}
				foreach (var reservedRequest in reservedSameRequestList)
				{
					if (reservedRequest.OnLoaded != null)
						reservedRequest.OnLoaded(null, "Assetbundle not exist : " + name);
				}
				yield break;
			}

			www = new WWW(GetPlatformFilePath(name));
			www.threadPriority = ThreadPriority.Low;
			_loadingWwwList.Add(www);
		}
		catch (Exception e)
		{
			DebugWrapper.LogError("LoadAssetbundleAsync error : " + name + " error=" + e);
			yield break;
		}

		DebugWrapper.Log(">> Load : " + name);

		// The loader waits on the nested coroutine, so it ends only after one of the two callbacks
		// below has run.
		yield return CoroutineManager.StartCoroutine(LoadFromWwwCoroutine(www, null, delegate(WWW w)
		{
			_loadingWwwList.Remove(www);

			try
			{
				DebugWrapper.Log(">> Loaded : " + name);

				List<ReservedRequest> reservedSameRequestList = null;
				lock (_reservedRequestList)
				{
					reservedSameRequestList =
						_reservedRequestList.Where(reservedRequest => reservedRequest.Name == name).ToList();
					foreach (var reservedRequest in reservedSameRequestList)
					{
						_reservedRequestList.Remove(reservedRequest);
					}
				}

				var error = w.error;
				// A request that finished without an error string but produced no bundle is still
				// reported as an error.
				if (string.IsNullOrEmpty(error) && w.assetBundle == null)
					error = "Null assetbundle : " + name;

				if (!string.IsNullOrEmpty(error))
				{
					foreach (var reservedRequest in reservedSameRequestList)
					{
						if (reservedRequest.OnLoaded != null)
							reservedRequest.OnLoaded(null, error);
					}

					return;
				}

				// The bundle is cached under the requested name, replacing any entry already
				// there, before the waiting callers receive it.
				var info = new AssetbundleInfo(name, www.assetBundle);

				lock (_assetbundleDictionary)
				{
					_assetbundleDictionary[name] = info;
				}

				foreach (var req in reservedSameRequestList)
				{
					if (req.OnLoaded != null)
						req.OnLoaded(w.assetBundle, null);
				}

				www.Dispose();
			}
			catch (Exception e)
			{
				DebugWrapper.LogWarning(e.ToString());
			}
		}, () =>
		{
			// Failure path, reached when polling the WWW throws; with a timeout of float.MaxValue
			// it never expires.
			_loadingWwwList.Remove(www);

			List<ReservedRequest> failedRequestList = null;
			lock (_reservedRequestList)
			{
				failedRequestList = _reservedRequestList.Where(reservedRequest => reservedRequest.Name == name).ToList();
				foreach (var reservedRequest in failedRequestList)
				{
					_reservedRequestList.Remove(reservedRequest);
				}
			}
			foreach (var reservedRequest in failedRequestList)
			{
				if (reservedRequest.OnLoaded != null)
					reservedRequest.OnLoaded(null, "Load failed : " + name);
			}
		}, float.MaxValue), true);
	}

	#region LoadText

	/// <summary>
	/// On Windows the extension is used as is; on every other platform AssetVersionInfo maps it to
	/// the extension of the encrypted copy.
	/// </summary>
	public static string GetEncryptedFileExtension(string extension)
	{
		if (PersistentScene.IsWindows)
			return extension;

		var encryptExtension = AssetVersionInfo.GetEncryptedFileExtension(extension);
		return encryptExtension;
	}

	/// <summary>
	/// For non-streaming files, non-Windows builds always load the encrypted sibling, and Windows
	/// does so only when the plain file is missing; if that sibling is absent too, onLoad gets
	/// (null, null) synchronously. Streaming files are read as given and never decrypted. Failures
	/// inside the request callback also end in onLoad(null, null), while an exception thrown while
	/// starting the request is only logged.
	/// </summary>
	public void LoadTextAsync(string fileName, bool unicode, bool isStreaming, Action<string/*text*/, byte[]/*bytes*/> onLoad)
	{
		var encrypted = false;
		var isAppStoreBuild = !PersistentScene.IsWindows;
		if (!isStreaming)
		{
			if (isAppStoreBuild || !File.Exists(fileName))
			{
				var extension = Path.GetExtension(fileName) ?? string.Empty;
				var encryptExtension = GetEncryptedFileExtension(extension);
				var encryptFilePath = fileName.Replace(extension, encryptExtension);
				if (File.Exists(encryptFilePath))
				{
					encrypted = true;
					fileName = encryptFilePath;
				}
				else
				{
					if (onLoad != null)
						onLoad(null, null);

					DebugWrapper.LogError("Cannot find text : " + fileName);
					return;
				}
			}
		}

		try
		{
			if (string.IsNullOrEmpty(fileName))
			{
				DebugWrapper.LogError("LoadTextAsync : empty filename");
				if (onLoad != null)
					onLoad(null, null);

				return;
			}

			var filePath = GetPlatformFilePath(fileName);

			var www = new WWW(filePath);
			LoadFromWww(www, null, w =>
			{
				try
				{
					// Bytes are decrypted only when this call switched to the encrypted sibling
					// above.
					var bytes = encrypted ? DecryptText(w.bytes) : w.bytes;
					if (bytes == null)
					{
						DebugWrapper.LogError("Load text error : " + filePath + " bytes is null");

						if (onLoad != null)
							onLoad(null, null);

						return;
					}

					if (onLoad != null)
					{
						// Unicode here is UTF-16 little-endian, and the first two bytes, the size
						// of a byte-order mark, are skipped. A file shorter than two bytes throws
						// and ends in onLoad(null, null).
						var text = unicode
							? System.Text.Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2)
							: System.Text.Encoding.UTF8.GetString(bytes);
						onLoad(text, bytes);
					}
				}
				catch (Exception e)
				{
					DebugWrapper.LogError("Cannot get text from " + fileName + " error=" + e);
					if (onLoad != null)
						onLoad(null, null);
				}
			}, null, float.MaxValue);
		}
		catch (Exception e)
		{
			DebugWrapper.LogError("LoadTextAsync error : fileName=" + fileName + " error=" + e);
		}
	}

	/// <summary>
	/// Overload that drops the raw bytes and passes only the text.
	/// </summary>
	public void LoadTextAsync(string fileName, bool unicode, bool isStreaming, Action<string/*text*/> onLoad)
	{
		LoadTextAsync(fileName, unicode, isStreaming, ((text, bytes) =>
		{
			if (onLoad != null)
				onLoad(text);
		}));
	}

	/// <summary>
	/// Undoes the encrypted format: the whole buffer is XOR-decoded with XORProcessor and then
	/// LZ4-decompressed. Null input gives null.
	/// </summary>
	private static byte[] DecryptText(byte[] rawBytes)
	{
		if (rawBytes == null)
			return null;

		var decodedBytes = XORProcessor.DecodeByte(rawBytes);
		using (var contentStream = new MemoryStream(decodedBytes))
		{
			using (var lz4Stream = new LZ4Stream(contentStream, CompressionMode.Decompress, false, 1048576))
			{
				using (var decodeStream = new MemoryStream())
				{
					var buffer = new byte[4096];
					int size;
					// Read returns 0 at the end of the decompressed data; each chunk of up to 4096
					// bytes is appended in order.
					while ((size = lz4Stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						decodeStream.Write(buffer, 0, size);
					}

					return decodeStream.ToArray();
				}
			}
		}
	}

	#endregion LoadText

	#region Path

	public static string GetApplicationPath()
	{
		var path = Application.persistentDataPath;

		return path;
	}

	/// <summary>
	/// Example on Windows: "C:/data" becomes "C:\data\Library\Caches"; on other platforms the
	/// forward slashes are kept.
	/// </summary>
	public static string GetCachesPath()
	{
		var path = GetApplicationPath() + "/Library/Caches";
		return path.Replace('/', Path.DirectorySeparatorChar);
	}

	public static string GetDocumentsPath()
	{
		var path = GetApplicationPath() + "/Documents";
		return path.Replace('/', Path.DirectorySeparatorChar);
	}

	/// <summary>
	/// Windows players and the editor use the host's separator (a backslash on Windows); all other
	/// platforms use forward slashes.
	/// </summary>
	public static string ReplaceDirectorySeparator(string url)
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			return url.Replace('/', Path.DirectorySeparatorChar);

		return url.Replace('\\', '/');
	}

	public static string GetPlatformFilePath(string url)
	{
		var platformUrl = ReplaceDirectorySeparator(url);
		if (platformUrl.Contains("file://") == false)
		{
			platformUrl = "file://"+platformUrl;
		}

		return platformUrl;
	}

	public static string GetAssetBundleBasePath()
	{
		var path = GetDocumentsPath() + "/assetbundles";
		// Needed again because the appended "/assetbundles" still uses a forward slash.
		path = path.Replace('/', Path.DirectorySeparatorChar);
		return path;
	}

	#endregion

	#endregion

}
