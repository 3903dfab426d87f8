/*
 * Holds one map area's map root, tiles, events, props and paths, and answers lookups by cell,
 * event id and event type with linear scans over these lists. Cell-based event queries first turn
 * the cell into a TileComponent through GetTile, then keep the events whose own TileList contains
 * that tile. The remove and refresh methods find the matching events and hand the work to each
 * EventComponent's own object methods.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class AreaInfo
{
	public MapRootComponent MapComponent { get; set; }
	public List<TileComponent> TileList { get; set; }
	public List<EventComponent> EventList { get; set; }
	public List<PropComponent> PropList { get; set; }
	public List<TilePathInfo> PathList { get; set; }
	
	//セルの情報から該当するタイルを取得する
	public TileComponent GetTile(int cellX, int cellY)
	{
		// Linear scan that returns the first tile with matching coordinates, so a later tile on
		// the same cell is never found; returns null when no tile matches.
		foreach (var tile in TileList)
		{
			if (tile.CellX == cellX && tile.CellY == cellY)
			{
				return tile;
			}
		}
		return null;
	}

	//IDからイベント情報を取得する
	public EventComponent GetEvent(int eventId)
	{
		foreach (var tEvent in EventList)
		{
			if (tEvent.EventId == eventId)
			{
				return tEvent;
			}
		}
		return null;
	}

	//イベント種別からイベント情報取得
	public EventComponent[] GetEventByType(MapEventType eventType)
	{
		// Keeps list order and returns an empty array, not null, when no event has the type.
		var eventList = new List<EventComponent>();
		foreach (var tEvent in EventList)
		{
			if (tEvent.MapEventType == eventType)
			{
				eventList.Add(tEvent);
			}
		}
		return eventList.ToArray();
	}

	//指定タイルのイベントをリストに格納して返す
	public List<EventComponent> GetTileEventList(int cellX, int cellY)
	{
		// A null tile from GetTile passes straight through; the overload below then returns an
		// empty list.
		var tile = GetTile(cellX,cellY);
		return GetTileEventList(tile);
	}
	public List<EventComponent> GetTileEventList(TileComponent tileComponent)
	{
		var resultList = new List<EventComponent>();
		if (tileComponent != null)
		{
			foreach (var tEvent in EventList)
			{
				// Matches on membership, so an event covering several tiles is returned for each
				// of them.
				if (tEvent.TileList.Contains(tileComponent))
				{
					resultList.Add(tEvent);
				}
			}
		}
		return resultList;
	}

	//指定座標のイベントのオブジェクトを削除する
	public void RemoveEventFromTile(int cellX, int cellY)
	{
		var tile = GetTile(cellX, cellY);
		if (tile == null)
		{
			return;
		}
		foreach (var tEvent in EventList)
		{
			// Start and End events are skipped, so their objects stay on the tile.
			if(tEvent.MapEventType == MapEventType.Start || tEvent.MapEventType == MapEventType.End)
			{
				continue;
			}
			tEvent.DestroyEventObject(tile);
		}
	}

	//指定IDのイベントをすべて削除する
	public void RemoveEvent(int eventId)
	{
		// Does not stop at the first match; every event with this id is cleared.
		foreach (var tEvent in EventList)
		{
			if(tEvent.EventId == eventId)
			{
				tEvent.ClearEventObject();
			}
		}
	}

	//指定IDのイベントの表示状態を更新する(表示対象から外れた場合、削除される)
	public void InitEvent(int eventId)
	{
		foreach (var tEvent in EventList)
		{
			if (tEvent.EventId == eventId)
			{
				tEvent.InitEventObject();
			}
		}
	}
}
