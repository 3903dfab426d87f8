/*
 * Keeps adventure portrait entries in a dictionary keyed by a string built from an event name and
 * an avatar name. LoadDataFromFile queues a table task that clears the store when it starts and
 * passes each parsed row to AddData. Every read and write of the dictionary is done under a lock
 * on it. Enumeration hands out a copy of the values, so the caller walks a snapshot rather than
 * the live store.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class AdventurePortraitDataManager : TableManager, IEnumerable<AvatarAdventurePortraitInfo>
{
	private readonly Dictionary<string, AvatarAdventurePortraitInfo> _dataStorage = new Dictionary<string, AvatarAdventurePortraitInfo>();

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public IEnumerator<AvatarAdventurePortraitInfo> GetEnumerator()
	{
		lock ( _dataStorage ) {
			return new List<AvatarAdventurePortraitInfo>( _dataStorage.Values ).GetEnumerator();
		}
	}

	public void LoadDataFromFile( string fileName )
	{
		AddTask( new TableTask
		{
			FileName = PersistentScene.Static.GetTableFullPath( fileName, PersistentScene.TableLocalizeType.None ),
			Unicode = true,
			OnStart = () => { lock ( _dataStorage ) { _dataStorage.Clear(); } },
			OnLoadListData = AddData
		} );
	}

	public void AddData( IDictionary dicInfo )
	{
		if ( dicInfo == null ) {
			return;
		}

		AvatarAdventurePortraitInfo info = null;
		// A row that fails to parse is dropped without any message, and the rest of the load
		// carries on.
		if ( !JsonDeserializer.ParseJsonObject( dicInfo, out info, false ) ) {
			return;
		}

		string key = AvatarAdventurePortraitInfo.BuildKey( info.EventName, info.AvatarName );
		lock ( _dataStorage ) {
			// An existing key is overwritten, so when a table holds duplicate rows the last one
			// wins.
			_dataStorage[ key ] = info;
		}
	}

	public AvatarAdventurePortraitInfo GetData( AvatarAdventureEventType eventType, AvatarType avatarType )
	{
		string key = AvatarAdventurePortraitInfo.BuildKey( eventType, avatarType );

		AvatarAdventurePortraitInfo data;
		lock ( _dataStorage ) {
			_dataStorage.TryGetValue( key, out data );
		}
		// Returns null when no entry has the key built from this event and avatar.
		return data;
	}
}
