/*
 * Tracks asset bundle converters while they load. Attach adds a converter to the loading list and
 * starts its load, each Update call moves converters whose load is complete to the finished list,
 * and UnloadAll releases and forgets those. IsDone reports when nothing is pending.
 */
using System.Collections.Generic;

public class AssetbundleConverterContainer
{
	private readonly List<AssetbundleConverter> _loadingConverterList = new List<AssetbundleConverter>();
	private readonly List<AssetbundleConverter> _waitingConverterList = new List<AssetbundleConverter>();
	private readonly List<AssetbundleConverter> _finishedConverterList = new List<AssetbundleConverter>();

	/* GetMaxConcurrentLoadCount
	 * 
	 * 現在のデバイス品質から、同時に読み込みを行う最大数を取得する.
	 */
	public static int GetMaxConcurrentLoadCount()
	{
		if( PersistentScene.GetDeviceQuality() == PersistentScene.DeviceQuality.Low )
		{
			// Low-quality devices are capped at 10, and every other quality level gets 1000.
			return 10;
		}

		return 1000;
	}

	/* GetMaxConcurrentConverterLoadCount
	 * 
	 * 現在のデバイス品質から、読み込み中の最大数を取得する.
	 * (ランタイムコンバータの作成超過を防ぐ)
	 */
	public static int GetMaxConcurrentConverterLoadCount()
	{
		if( PersistentScene.GetDeviceQuality() == PersistentScene.DeviceQuality.Low )
		{
			// Low-quality devices allow 50 converters loading at once, and every other quality
			// level gets 1000.
			return 50;
		}

		return 1000;
	}

	/* Attach
	 *
	 * 監視するコンバーターを追加.
	 * Attach時にコンバーターのダウンロードが開始する.
	 */
	public void Attach( AssetbundleConverter converter )
	{
		// A converter that is already pending is ignored, so it is neither listed twice nor asked
		// to load twice.
		if( _loadingConverterList.Contains(converter) || _waitingConverterList.Contains(converter) )
		{
			return;
		}

		_loadingConverterList.Add(converter);

		converter.RequestLoad();
	}

	/* Detach
	 * 
	 * 監視するコンバーターを削除.
	 */
	public void Detach( AssetbundleConverter converter )
	{
		// Finished converters are not removed here, so UnloadAll still unloads them.
		_loadingConverterList.Remove( converter );
		_waitingConverterList.Remove( converter );
	}

	/* IsDone
	 * 
	 * 監視するコンバーターの読み込みの完了状態を取得.
	 */
	public bool IsDone()
	{
		// An empty container counts as done, and finished converters are not counted.
		return _loadingConverterList.Count == 0 && _waitingConverterList.Count == 0;
	}

	/* UnloadAll
	 * 
	 * 読み込み済みのコンバーターをアンロードする.
	 */
	public void UnloadAll()
	{
		foreach( var finishedConverter in _finishedConverterList )
		{
			// Only finished converters are unloaded; pending ones are left alone.
			finishedConverter.Unload( false );
		}

		_finishedConverterList.Clear();
	}

	/* Update
	 * 
	 * 更新.
	 */
	public void Update()
	{
		// Load中のConverterの検査.
		foreach( var converter in _loadingConverterList.ToArray() )
		{
			// 完了した場合は読み込み中リストから削除.
			if( converter.IsLoadComplete )
			{
				// Looping over an array copy allows this removal without breaking the foreach
				// enumerator.
				_loadingConverterList.Remove( converter );
				_finishedConverterList.Add( converter );
			}
		}
	}
}
