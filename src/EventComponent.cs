/*
 * A Unity component, active in edit mode too, that ties one map event to a list of tiles. Its
 * settings are saved to and loaded from a string-keyed dictionary, with the tiles stored as flat
 * cell coordinate pairs that are matched back to tile components on load. InitEventObject centres
 * the event on its tiles and then spawns one scaled marker child per tile, tracking each in a
 * tile-to-object dictionary. ClearEventObject and OnDestroy remove those markers, and Update keeps
 * the event centred on its tiles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class EventComponent : MonoBehaviour, IComparable<EventComponent>
{
    [SerializeField]
    public bool Hidden;

    [SerializeField]
    public bool Active = true;

    [SerializeField]
    public int         EventId;
    [SerializeField]
    public MapEventType MapEventType;
    [SerializeField]
    public int         MapEventValue1;
    [SerializeField]
    public int         MapEventValue2;
    [SerializeField]
    public int         MapEventValue3;
    [SerializeField]
    public int         PreEventValue;
    [SerializeField]
    public int         PostEventValue;
    [SerializeField]
    public int         PopupId;
    [SerializeField]
    public int          TriggerId;    
    [SerializeField]
    public MapTriggerAction TriggerAction;
    public List<TileComponent> TileList { get; set; }

    private MapEventType _oldMapEventType;

    public EventComponent()
    {
        TileList = new List<TileComponent>();
    }
    
    /// <summary>
    /// Sorts by id, then type, first value, pre and post values, popup, trigger action and tile
    /// count. MapEventValue2, MapEventValue3 and TriggerId are not compared, so events that differ
    /// only in those compare equal.
    /// </summary>
    public int CompareTo(EventComponent other)
    {
        if (EventId != other.EventId) return EventId.CompareTo(other.EventId);
        if (MapEventType != other.MapEventType) return MapEventType.CompareTo(other.MapEventType);
        if (MapEventValue1 != other.MapEventValue1) return MapEventValue1.CompareTo(other.MapEventValue1);
        if (PreEventValue != other.PreEventValue) return PreEventValue.CompareTo(other.PreEventValue);
        if (PostEventValue != other.PostEventValue) return PostEventValue.CompareTo(other.PostEventValue);
        if (PopupId != other.PopupId) return PopupId.CompareTo(other.PopupId);
        if (TriggerAction != other.TriggerAction) return TriggerAction.CompareTo(other.TriggerAction);
        if (TileList.Count != other.TileList.Count) return TileList.Count.CompareTo(other.TileList.Count);

        // Tile counts are equal here, so either both lists are empty and the result is 0, or the
        // first tiles break the tie.
        if (TileList.Count > 0 && other.TileList.Count > 0)
        {
            return TileList[0].CompareTo(other.TileList[0]);
        }

        return 0;
    }

    void OnDrawGizmos()
    {

    }

    void OnDrawGizmosSelected()
    {
        if (TileList == null || TileList.Count == 0) return;
        // Each tile gets a flat red wire square, 1 by 1 and 0.01 high, and the gizmo colour is
        // restored after each one.
        foreach (var tile in TileList)
        {
            var size = tile.gameObject.transform.position;
            var scale = new Vector3(1, 0.01f, 1);
            var oldColor = Gizmos.color;
            Gizmos.color = new Color(1, 0, 0, 1);
            Gizmos.DrawWireCube(size, scale);
            Gizmos.color = oldColor;
        }
    }

    public void GetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.GetAttribute(this, attrDictionary);

        // Tiles are flattened into x, y pairs, so tiles at (3,4) and (5,6) become [3,4,5,6];
        // SetAttribute reads them back two at a time.
        var tilePosList = new List<int>();
        foreach (var t in TileList)
        {
            tilePosList.Add(t.CellX);
            tilePosList.Add(t.CellY);
        }
        attrDictionary.Add("TileList", tilePosList);
        attrDictionary.Add("Name", gameObject.name);
    }

    public void SetAttribute(Dictionary<string, object> attrDictionary,
                             IEnumerable<TileComponent> tileComponents)
    {
        TileHelper.SetAttribute(this, attrDictionary);

        _oldMapEventType = MapEventType;

        TileList.Clear();
        if (tileComponents == null)
        {
            tileComponents = TileHelper.GetTileComponents();
        }

        if (attrDictionary.ContainsKey("TileList"))
        {
            var tilePosList = attrDictionary["TileList"] as List<object>;
            if (tilePosList != null)
            {
                for (var i = 0; i < tilePosList.Count; i += 2)
                {
                    // The cast goes through long, so the list must hold boxed longs, as a JSON
                    // parser would produce, or the unboxing throws. Coordinates that match no tile
                    // are skipped.
                    var x = (int) (long) tilePosList[i];
                    var y = (int) (long) tilePosList[i + 1];
                    var tile = TileHelper.GetTileComponentByCoord(tileComponents, x, y);
                    if (tile != null)
                    {
                        TileList.Add(tile);
                    }
                }
            }
        }

        if (attrDictionary.ContainsKey("Name"))
        {
            var name = attrDictionary["Name"] as string;
            if (name != null)
            {
                gameObject.name = name;
            }
        }

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Averages the tile positions, so tiles at x 0 and x 2 place the event at x 1. With no tiles
    /// the event goes to the origin.
    /// </summary>
    private void UpdatePosition()
    {
        var pos = Vector3.zero;
        if (TileList.Count > 0)
        {
            foreach (var tile in TileList)
            {
                pos += tile.transform.position;
            }
            pos /= TileList.Count;
        }
        transform.position = pos;
    }

    void Update3DObject()
    {

    }

    public void InitEventObject()
    {
        UpdatePosition();
        // This removes both the tracked markers and any other children, so repeated calls don't
        // pile up objects.
        ClearEventObject();
        _eventObjectDictionary.Clear();
        foreach (var t in TileList)
        {
            var gameObject = TileHelper.CreateEventObject(MapEventType);
            if (gameObject != null)
            {
                if (Hidden)
                {
                    gameObject.SetActive(false);
                }
                var scale = 0.2f;
                // The prefab's own position is used as an offset and shrunk by the same 0.2 scale,
                // so an offset of (0,5,0) lands 1 unit above the tile.
                var localPos = gameObject.transform.position;
                var tilePos = t.transform.position + (localPos * scale);
                gameObject.transform.parent = transform;
                gameObject.transform.position = tilePos;
                
                gameObject.transform.localScale = Vector3.one * scale;
                // Add throws if a tile appears twice in TileList.
                _eventObjectDictionary.Add(t, gameObject);
            }
        }
    }

    public void DestroyEventObject(TileComponent tileComponent)
    {
        if (_eventObjectDictionary.ContainsKey(tileComponent))
        {
            var gameObject = _eventObjectDictionary[tileComponent];
            // A null or destroyed entry stays in the dictionary until the next Clear.
            if (gameObject == null)
            {
                return;
            }
            DestroyImmediate(gameObject);
            _eventObjectDictionary.Remove(tileComponent);
        }
    }

    private Dictionary<TileComponent, GameObject> _eventObjectDictionary = new Dictionary<TileComponent, GameObject>();

    public void ClearEventObject()
    {
        // The keys are copied first because DestroyEventObject removes entries, and changing a
        // dictionary while enumerating it throws.
        var list = new TileComponent[_eventObjectDictionary.Count];
        _eventObjectDictionary.Keys.CopyTo(list, 0);

        foreach (var key in list)
        {
            DestroyEventObject(key);
        }
        ClearChildGameObject();
    }

    private void ClearChildGameObject()
    {
        // Runs from the last index down, since each DestroyImmediate removes a child at once and
        // shifts the indices after it.
        for (var i = transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
    }

    void OnDestroy()
    {
        ClearEventObject();
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePosition();
        Update3DObject();
    }
}
