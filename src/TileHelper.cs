/*
 * Builds, saves and analyses a tile map held in the Unity scene. Loading parses two JSON texts,
 * one with tiles and events and one with map settings, props and paths. It rebuilds the MapRoot
 * hierarchy with child roots for tiles, events and props, and fills each created component from
 * its dictionary through reflection over public fields marked [SerializeField]. Saving runs the
 * other way: it finds live components in the scene, sorts them, reads their fields into
 * dictionaries and pretty-prints the JSON. RecalculatePathList walks tile neighbours from start
 * events and samples prop mesh heights to build point lists between cells, and all state (the root
 * objects and two name counters) is static and shared by every call.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System;
using MiniJSON;
using System.Reflection;

public class TileHelper
{
    public const float CharacterScale = 0.24f;
    public const float TileSize = 1f;

    /// <summary>
    /// The ...ResourcePath constants are relative to a Resources folder, the form Resources.Load
    /// takes, while the matching ...Path constants spell the same folders with a leading
    /// /Resources/.
    /// </summary>
    public const string TilePrefabResourcePath = "Map/Tile/";
    public const string TilePrefabPath = "/Resources/Map/Tile/";
    public const string TileName = "BoxTile";
    public const string EventPrefabResourcePath = "Map/Event/";
    public const string EventPrefabPath = "/Resources/Map/Event/";
    public const string PropPrefabResourcePath = "Map/Prop/";
    public const string PropPrefabPath = "/Resources/Map/Prop/";
    public const string AtlasResourcePath = "Map/Atlas/";
    public const string AtlasPath = "/Resources/Map/Atlas/";

    /// <summary>
    /// Camera settings that ResetMapRoot writes onto the map root component, so a loaded map whose
    /// JSON lacks camera fields keeps these values.
    /// </summary>
    public static Vector3 DefaultCameraOffset = new Vector3(1.0f, 0.9f, -0.8f);
    public static Vector3 DefaultCameraRotation = new Vector3(30, -48.0f, 0);
    public static float DefaultCameraFov = 19;

    /// <summary>
    /// Cached scene roots: Tiles, Events and Props each hang under MapRootObject, and MapRootObject
    /// goes under BaseRootObject when that is set before the map root is created.
    /// </summary>
    public static GameObject MapRootObject { get; private set; }
    public static GameObject TileRootObject { get; private set; }
    public static GameObject EventRootObject { get; private set; }
    public static GameObject PropRootObject { get; private set; }
    public static GameObject BaseRootObject { get; set; }

    /// <summary>
    /// Key under which each saved prop dictionary stores its prefab name; DeserializePropsFromList
    /// reads it back to choose which prefab to instantiate.
    /// </summary>
    public const string PropNameAttributeKey = "PropName";

    /// <summary>
    /// Counters behind the names Tile1, Tile2, ... and Event1, Event2, ...; they only grow and
    /// ResetMapRoot does not rewind them, so names keep rising across reloads.
    /// </summary>
    static int _tileNameIndex = 0;
    static int _eventNameIndex = 0;

    // serialize
    public static void GetAttribute<T>(T obj, Dictionary<string, object> attrDictionary)
    {
        // Uses the runtime type rather than T, so an object passed as its base type still exposes
        // its own fields. GetFields with no flags returns only public fields, and of those only
        // ones marked [SerializeField] are copied, keyed by field name, with their current values
        // unconverted. Dictionary.Add throws on a key already present, so callers pass a fresh
        // dictionary.
        Type objType = obj.GetType();
        FieldInfo[] fieldInfoList = objType.GetFields();
        foreach (FieldInfo field in fieldInfoList)
        {
            object[] fieldAttrs = field.GetCustomAttributes(typeof(SerializeField), true);
            if (fieldAttrs.Length <= 0)
                continue;

            attrDictionary.Add(field.Name, field.GetValue(obj));
        }

    }

    public static void SetAttribute<T>(T obj, Dictionary<string, object> attrDictionary)
    {
        // Everything runs inside one try whose catch discards the exception, so the first failing
        // field (a bad parse, a failed conversion or a null dictionary) ends the loop, leaving
        // later fields at their previous values with nothing reported.
        try
        {
            Type objType = obj.GetType();
            FieldInfo[] fieldInfoList = objType.GetFields();

            foreach (FieldInfo field in fieldInfoList)
            {
                Type fieldType = field.FieldType;

                object[] fieldAttrList = field.GetCustomAttributes(typeof(SerializeField), true);
                if (fieldAttrList.Length <= 0)
                    continue;
                // Keys missing from the dictionary leave the field untouched, so partial JSON
                // keeps the object's current values.
                if (attrDictionary.ContainsKey(field.Name) == false)
                    continue;

                object fieldValue = attrDictionary[field.Name];

                // Vector3 and Color text is handled first; the generic conversion below runs only
                // when that returns false.
                bool isCustom =
                    SetAttributeCustom(
                        obj, field, fieldValue);
                if (isCustom)
                    continue;

                // Enums are matched by name from the text form, e.g. "Start" parses to
                // MapEventType.Start; other types go through Convert.ChangeType, which turns a
                // parsed JSON number into the field's numeric type.
                if (fieldType.IsEnum)
                {
                    field.SetValue(obj, Enum.Parse(fieldType, fieldValue.ToString()));
                }
                else
                {
                    field.SetValue(obj, Convert.ChangeType(fieldValue, fieldType));
                }
            }
        }
        catch (Exception exception)
        {
        }
    }

    /// <summary>
    /// Reads Vector3 and Color fields from text in the form their ToString produces, returning true
    /// only when it set the field. For a vector, "(1.0, 0.9, -0.8)" loses its parentheses and
    /// spaces to become "1.0,0.9,-0.8" and splits into x=1, y=0.9, z=-0.8.
    /// </summary>
    public static bool SetAttributeCustom<T>(T obj, FieldInfo field, object fieldValue)
    {
        Type fieldType = field.FieldType;
        if (fieldType == typeof(Vector3))
        {
            string value = fieldValue.ToString();

            value = value.Replace("(", string.Empty);
            value = value.Replace(")", string.Empty);
            value = value.Replace(" ", string.Empty);
            var splitted = value.Split(',');
            // Fewer than three parts falls through to return false, which leaves the value to the
            // generic conversion in SetAttribute.
            if (splitted.Length >= 3)
            {
                float x = float.Parse(splitted[0]);
                float y = float.Parse(splitted[1]);
                float z = float.Parse(splitted[2]);
                field.SetValue(obj, Convert.ChangeType(new Vector3(x, y, z), fieldType));
                return true;
            }
        }

        // For colours the RGBA prefix is stripped as well, e.g. "RGBA(0.500, 0.200, 1.000, 0.300)"
        // yields r=0.5, g=0.2, b=1; any fourth part is ignored and alpha is always set to 1.
        if (fieldType == typeof(Color))
        {
            string value = fieldValue.ToString();

            value = value.Replace("RGBA", string.Empty);
            value = value.Replace("(", string.Empty);
            value = value.Replace(")", string.Empty);
            value = value.Replace(" ", string.Empty);
            var splitted = value.Split(',');
            if (splitted.Length >= 3)
            {
                float r = float.Parse(splitted[0]);
                float g = float.Parse(splitted[1]);
                float b = float.Parse(splitted[2]);
                field.SetValue(obj, Convert.ChangeType(new Color(r, g, b, 1.0f), fieldType));
                return true;
            }
        }

        return false;
    }

    public static MapRootComponent GetMapRootComponent()
    {
        return GetComponent<MapRootComponent>();
    }

    public static List<TileComponent> GetTileComponents()
    {
        return GetComponents<TileComponent>();
    }

    public static List<EventComponent> GetEventComponents()
    {
        return GetComponents<EventComponent>();
    }

    /// <summary>
    /// Returns the first scene object, in search order, that carries two or more PropComponents, or
    /// null if none does; Distinct collapses the per-component list to one entry per object before
    /// counting.
    /// </summary>
    public static GameObject GetDuplicatedPropComponent()
    {
        List<PropComponent> propComponents = GetComponents<PropComponent>();

        var gameObjects = propComponents.ConvertAll((p) => p.gameObject).Distinct();

        foreach (var gameObject in gameObjects)
        {
            var ret = gameObject.GetComponents<PropComponent>();
            if (ret != null && ret.Length >= 2)
            {
                return gameObject;
            }
        }

        return null;
    }

    public static List<PropComponent> GetPropComponents()
    {
        List<PropComponent> propComponents = GetComponents<PropComponent>();

        // Only one PropComponent per object is kept, the one GetComponent returns, so an object
        // holding several contributes a single entry.
        var gameObjects = propComponents.ConvertAll((p) => p.gameObject).Distinct();
        List<PropComponent> retComponents = new List<PropComponent>();

        foreach (var gameObject in gameObjects)
        {
            var ret = gameObject.GetComponent<PropComponent>();
			
			if( ret == null )
                continue;

            retComponents.Add(ret);
        }
        return retComponents;
    }

    /// <summary>
    /// FindObjectsOfType also returns subclasses of T. The check keeps an instance only when the
    /// first T on its object has the same concrete type, and the first such match is returned, or
    /// null when none is found.
    /// </summary>
    public static T GetComponent<T>() where T : MonoBehaviour
    {
        UnityEngine.Object[] array = GameObject.FindObjectsOfType<T>() as T[];

        foreach (var v in array)
        {
            T t = (v as T).gameObject.GetComponent<T>();
            if (t.GetType() == v.GetType())
            {
                return t;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike GetComponent, every found instance that passes the same type check is added, so an
    /// object holding several T components of one type contributes each of them.
    /// </summary>
    public static List<T> GetComponents<T>() where T : MonoBehaviour
    {
        List<T> listComponents = new List<T>();
        UnityEngine.Object[] array = GameObject.FindObjectsOfType<T>() as T[];
        foreach (var v in array)
        {
            T t = (v as T).gameObject.GetComponent<T>();
            if (t.GetType() == v.GetType())
            {
                listComponents.Add(v as T);
            }
        }
        return listComponents;
    }

    /// <summary>
    /// Linear scan returning the first tile whose cell matches, or null for a null list or when
    /// nothing matches.
    /// </summary>
    public static TileComponent GetTileComponentByCoord(IEnumerable<TileComponent> tileComponents, int cellX, int cellY)
    {
        if (tileComponents == null)
            return null;

        foreach (TileComponent tile in tileComponents)
        {
            if (tile.CellX == cellX && tile.CellY == cellY)
                return tile;
        }

        return null;
    }

    /// <summary>
    /// Searches the whole scene on each call, so repeated lookups, as in SavePath, each run a fresh
    /// FindObjectsOfType.
    /// </summary>
    public static TileComponent GetTileComponentByCoord(int cellX, int cellY)
    {
        return GetTileComponentByCoord(
            GetTileComponents(),
            cellX,
            cellY);
    }

    // resource
    public static GameObject GetTilePrefab()
    {
        // Loads Map/Tile/BoxTile from Resources; the result is null when the asset is absent.
        GameObject tilePrefab = Resources.Load(TilePrefabResourcePath + TileName) as GameObject;

        return tilePrefab;
    }

    public static GameObject GetPropPrefab(string name)
    {
        // Loads the prop prefab by its project asset path rather than from a Resources folder;
        // DeserializePropsFromList uses this only when no IPropContainer is given.
        string path = "Assets/AssetbundleSource/iPhone4/Prop/" + name + ".prefab";
        GameObject propPrefab = Resources.LoadAssetAtPath<GameObject>(path);

        return propPrefab;
    }

    // file
    public static string GetPropFilePath(string areaFilePath)
    {
        // Derives the prop file path from the area file path, e.g. Area01.json becomes
        // Area01.prop; a path without .json comes back unchanged.
        string propFilePath = areaFilePath.Replace(".json", ".prop");
        return propFilePath;
    }
    /// <summary>
    /// Both outputs start null and stay null when the text is not a JSON object, or when the Tiles
    /// or Events key is missing or not an array; the Deserialize helpers treat null as an empty
    /// list.
    /// </summary>
    public static void ParseArea(string areaString, out List<object> tileList, out List<object> eventList)
    {
        tileList = null;
        eventList = null;

        object json = Json.Deserialize(areaString);
        var dict = json as Dictionary<string, object>;
        if (dict != null)
        {
            tileList = dict.ContainsKey("Tiles") ? dict["Tiles"] as List<object> : null;
            eventList = dict.ContainsKey("Events") ? dict["Events"] as List<object> : null;
        }
    }

    /// <summary>
    /// Same pattern for the prop file: Map must be an object and Props and Paths must be arrays;
    /// anything else leaves that output null.
    /// </summary>
    public static void ParseProp(string propString, out Dictionary<string, object> mapInfo, out List<object> propList, out List<object> pathList)
    {
        mapInfo = null;
        propList = null;
        pathList = null;

        object json = Json.Deserialize(propString);
        var dict = json as Dictionary<string, object>;
        if (dict != null)
        {
            mapInfo = dict.ContainsKey("Map") ? dict["Map"] as Dictionary<string, object> : null;
            propList = dict.ContainsKey("Props") ? dict["Props"] as List<object> : null;
            pathList = dict.ContainsKey("Paths") ? dict["Paths"] as List<object> : null;
        }
    }

    public static AreaInfo LoadArea(string areaString, string propString, IPropContainer propContainer = null)
    {
        // The root is reset before parsing, and the list overload resets again, so both entry
        // points start from an empty map with default camera settings.
        ResetMapRoot();

        List<object> tileList, eventList;
        ParseArea(areaString, out tileList, out eventList);

        Dictionary<string, object> mapInfo;
        List<object> propList, pathList;
        ParseProp(propString, out mapInfo, out propList, out pathList);

        return
            LoadArea(
                mapInfo, tileList, eventList, propList, pathList,
                propContainer);
    }

    public static AreaInfo LoadArea(
        Dictionary<string, object> mapInfo,
        List<object> tileList,
        List<object> eventList,
        List<object> propList,
        List<object> pathList,
        IPropContainer propContainer = null)
    {
        // Resetting here lets this overload be called directly with already parsed lists.
        ResetMapRoot();

        AreaInfo areaInfo = new AreaInfo();

        areaInfo.MapComponent = DeserializeMap(mapInfo);
        areaInfo.TileList = DeserializeTilesFromList(tileList);
        // Tiles are built before events because each event receives the new tile list in its
        // SetAttribute; props and paths use neither.
        areaInfo.EventList = DeserializeEventsFromList(eventList, areaInfo.TileList);
        areaInfo.PropList = DeserializePropsFromList(propList, propContainer);
        areaInfo.PathList = DeserializePathsFromList(pathList);

        return areaInfo;
    }

    /// <summary>
    /// Applies the saved map settings onto the MapRootComponent. Keys missing from mapInfo keep the
    /// defaults that ResetMapRoot set when reached through LoadArea, and a null mapInfo makes
    /// SetAttribute's swallowed exception skip every field, again leaving those defaults.
    /// </summary>
    public static MapRootComponent DeserializeMap(Dictionary<string , object> mapInfo)
    {
        InitMapRoot();
        MapRootComponent mapComponent = GetComponent<MapRootComponent>();

        SetAttribute(mapComponent, mapInfo);

        DebugWrapper.Log("CameraOffset = " + mapComponent.CameraOffset);
        DebugWrapper.Log("CameraRotation = " + mapComponent.CameraRotation);
        DebugWrapper.Log("CameraFov = " + mapComponent.CameraFov);

        return mapComponent;
    }

    static List<TileComponent> DeserializeTilesFromList(IList<object> tileList)
    {
        List<TileComponent> list = new List<TileComponent>();

        if (tileList == null)
            return list;

        // Each element must be a dictionary, since the foreach cast throws for any other JSON
        // value. The prefab is looked up per tile, and a missing prefab or a prefab without
        // TileComponent skips that entry with a warning.
        foreach (Dictionary<string, object> tileInfo in tileList)
        {
            GameObject tilePrefab = GetTilePrefab();
            if (tilePrefab == null)
            {
                DebugWrapper.LogWarning("Tile not found ");
                continue;
            }

            TileComponent tileComponent = CreateNewTile(tilePrefab);

            if (tileComponent == null)
            {
                DebugWrapper.LogWarning("Failed to create tile : ");
                continue;
            }

            // Cell coordinates come from the dictionary, so the position can only be set after
            // SetAttribute: cell (3, 5) lands at world (3, 0, 5), one unit per cell on the X-Z
            // plane.
            tileComponent.SetAttribute(tileInfo);

            Vector3 position = new Vector3((float)tileComponent.CellX, 0f, (float)tileComponent.CellY);
            tileComponent.gameObject.transform.position = position;

            tileComponent.Refresh();

            list.Add(tileComponent);
        }

        return list;
    }

    /// <summary>
    /// Multiplies world position and local scale by the same factor, so spacing and tile size
    /// shrink together, e.g. scale 0.24 moves a tile at (3, 0, 5) to (0.72, 0, 1.2).
    /// </summary>
    public static void ScaleTileList(IList<TileComponent> tileList, float scale)
    {
        foreach (TileComponent tileComponent in tileList)
        {
            tileComponent.transform.position *= scale;
            tileComponent.transform.localScale *= scale;
        }
    }

    public static void ScalePropList(IList<PropComponent> propList, float scale)
    {
        foreach (PropComponent prop in propList)
        {
            prop.transform.position *= scale;
            prop.transform.localScale *= scale;
        }
    }

    /// <summary>
    /// Turns off only the renderer on the tile's own object; renderers on child objects stay
    /// visible.
    /// </summary>
    public static void HideTileList(IList<TileComponent> tileList)
    {
        foreach (TileComponent tileComponent in tileList)
        {
            if (tileComponent.renderer != null)
            {
                tileComponent.renderer.enabled = false;
            }
        }
    }

    public static void DisablePropSnap(IList<PropComponent> propList)
    {
        foreach (PropComponent prop in propList)
        {
            prop.HalfSnap = false;
        }
    }

    /// <summary>
    /// Every dictionary yields a new event object under the event root, with no skip path.
    /// InitEventObject runs after SetAttribute, so it sees the loaded values and tile list.
    /// </summary>
    static List<EventComponent> DeserializeEventsFromList(IList<object> eventList, IList<TileComponent> tileList = null)
    {
        List<EventComponent> list = new List<EventComponent>();

        if (eventList == null)
            return list;

        foreach (Dictionary<string, object> eventInfo in eventList)
        {
            EventComponent eventComponent = CreateNewEvent();

            eventComponent.SetAttribute(eventInfo, tileList);
            eventComponent.InitEventObject();

            list.Add(eventComponent);
        }

        return list;
    }

    static List<PropComponent> DeserializePropsFromList(IList<object> propList, IPropContainer propContainer)
    {
        List<PropComponent> list = new List<PropComponent>();

        if (propList == null)
            return list;

        // A missing PropName key throws KeyNotFoundException, while a non-string value is skipped.
        // An IPropContainer, when given, supplies prefabs in place of the asset-path load.
        foreach (Dictionary<string, object> tileInfo in propList)
        {
            string propName = tileInfo[PropNameAttributeKey] as string;
            if (propName == null)
                continue;

            GameObject propPrefab = 
                propContainer != null
                ? propContainer.GetProp(propName)
                : GetPropPrefab(propName);
            
            if (propPrefab == null)
            {
                DebugWrapper.LogWarning("Prop not found : " + propName);
                continue;
            }

            PropComponent propComponent = CreateNewProp(propPrefab);

            if (propComponent == null)
            {
                DebugWrapper.LogWarning("Failed to create tile : " + propName);
                continue;
            }

            propComponent.SetAttribute(tileInfo);

            list.Add(propComponent);

        }

        return list;
    }

    static List<TilePathInfo> DeserializePathsFromList(IList<object> elemList)
    {
        List<TilePathInfo> tilepathList = new List<TilePathInfo>();
        if (elemList == null)
            return tilepathList;

        // Each path dictionary fills a fresh TilePathInfo through its own SetAttribute; nothing
        // here checks that the named cells exist.
        foreach (Dictionary<string, object> info in elemList)
        {
            TilePathInfo path = new TilePathInfo();
            path.SetAttribute(info);

            tilepathList.Add(path);
        }

        return tilepathList;
    }

    /// <summary>
    /// Produces the area text that ParseArea reads back: an object with Tiles and Events arrays
    /// taken from the live scene, pretty-printed.
    /// </summary>
    public static string SaveTileAndEvent()
    {
        Dictionary<string, object> tileEvent = new Dictionary<string, object>();
        tileEvent.Add("Tiles", SerializeTilesToList());
        tileEvent.Add("Events", SerializeEventsToList());

        string jsonData = Json.Serialize(tileEvent);

        JsonFormatter jsonFormatter = new JsonFormatter();
        jsonData = jsonFormatter.PrettyPrint(jsonData);

        return jsonData;
    }

    /// <summary>
    /// Produces the prop text that ParseProp reads back: map settings, scene props and the caller's
    /// path list, which is not read from the scene and must not be null.
    /// </summary>
    public static string SaveMapAndProp(List<TilePathInfo> pathInfoList)
    {
        Dictionary<string, object> tileProp = new Dictionary<string, object>();
        tileProp.Add("Map", SerializeMap());
        tileProp.Add("Props", SerializePropsToList());
        tileProp.Add("Paths", SerializePathsToList(pathInfoList));

        string jsonData = Json.Serialize(tileProp);

        JsonFormatter jsonFormatter = new JsonFormatter();
        jsonData = jsonFormatter.PrettyPrint(jsonData);

        return jsonData;
    }

    static Dictionary<string, object> SerializeMap()
    {
        Dictionary<string, object> mapInfo = new Dictionary<string, object>();
        GetAttribute(GetMapRootComponent(), mapInfo);

        return mapInfo;
    }

    /// <summary>
    /// Sorting uses the components' default comparer, so the saved order comes from that comparer
    /// rather than from scene search order; List.Sort throws if the type provides no comparison.
    /// </summary>
    static List<object> SerializeTilesToList()
    {
        List<object> tileList = new List<object>();
        List<TileComponent> components = GetTileComponents();

        components.Sort();

        foreach (TileComponent tileComponent in components)
        {
            Dictionary<string, object> tileInfo = new Dictionary<string, object>();

            tileComponent.GetAttribute(tileInfo);
            tileList.Add(tileInfo);
        }

        return tileList;
    }

    static List<object> SerializeEventsToList()
    {
        List<object> list = new List<object>();
        List<EventComponent> components = GetEventComponents();

        components.Sort();

        foreach (EventComponent component in components)
        {
            Dictionary<string, object> info = new Dictionary<string, object>();

            component.GetAttribute(info);
            list.Add(info);
        }

        return list;
    }

    static List<object> SerializePropsToList()
    {
        List<object> propList = new List<object>();
        List<PropComponent> components = GetPropComponents();

        components.Sort();

        foreach (PropComponent prop in components)
        {
            Dictionary<string, object> tileInfo = new Dictionary<string, object>();

            prop.GetAttribute(tileInfo);
            // The prefab name is added after GetAttribute under PropNameAttributeKey, the key the
            // loader reads to pick the prefab.
            tileInfo.Add(PropNameAttributeKey, prop.PropPrefabName);

            propList.Add(tileInfo);
        }

        return propList;
    }

    static List<object> SerializePathsToList(IEnumerable<TilePathInfo> pathInfoList)
    {
        List<object> pathList = new List<object>();

        foreach (TilePathInfo pathInfo in pathInfoList)
        {
            Dictionary<string, object> info = new Dictionary<string, object>();

            pathInfo.GetAttribute(info);
            pathList.Add(info);
        }

        return pathList;
    }

    public static void ResetMapRoot()
    {
        // delete map  root
        if (MapRootObject)
        {
            // DestroyImmediate removes the old root and its Tiles, Events and Props children
            // before InitMapRoot searches by name, where a deferred Destroy would let
            // GameObject.Find return the dying root. The cached child roots then refer to
            // destroyed objects, which compare equal to null under Unity's overloaded ==, so the
            // Init*Root methods rebuild them on next use.
            GameObject.DestroyImmediate(MapRootObject);
            MapRootObject = null;
        }

        InitMapRoot();

        // Camera and lighting fields go back to defaults on each reset, so a loaded map changes
        // them only through keys present in its JSON.
        var mapComponent = GetComponent<MapRootComponent>();

        mapComponent.CameraOffset = DefaultCameraOffset;
        mapComponent.CameraRotation = DefaultCameraRotation;
        mapComponent.CameraFov = DefaultCameraFov;
        mapComponent.AmbientColor = Color.white;
        mapComponent.UseFog = false;
    }

    /// <summary>
    /// Reuses a scene object named MapRoot when one exists; only a newly created root gets a
    /// MapRootComponent and the BaseRootObject parent.
    /// </summary>
    public static void InitMapRoot()
    {
        if (MapRootObject == null)
        {
            MapRootObject = GameObject.Find("MapRoot");
            if (MapRootObject == null)
            {
                MapRootObject = new GameObject("MapRoot");
                MapRootObject.transform.position = Vector3.zero;
                MapRootObject.transform.localScale = Vector3.one;

                // create map root component
                MapRootObject.AddComponent<MapRootComponent>();
                if (BaseRootObject != null)
		        {
			        MapRootObject.transform.parent = BaseRootObject.transform;
		        }
            }
        }
    }

    public static void InitTileRoot()
    {
        // Runs InitMapRoot first so the Tiles object can be parented under the map root; an
        // existing object named Tiles anywhere in the scene is reused as is.
        InitMapRoot();
        if (TileRootObject == null)
        {
            TileRootObject = GameObject.Find("Tiles");
            if (TileRootObject == null)
            {
                TileRootObject = new GameObject("Tiles");
                TileRootObject.transform.parent = MapRootObject.transform;
                TileRootObject.transform.position = Vector3.zero;
                TileRootObject.transform.localScale = Vector3.one;
                if (BaseRootObject != null)
		        {
			        MapRootObject.transform.parent = BaseRootObject.transform;
		        }
            }
        }
    }

    public static void InitEventRoot()
    {
        // Same find-or-create scheme as InitTileRoot, for the Events object.
        InitMapRoot();
        if (EventRootObject == null)
        {
            EventRootObject = GameObject.Find("Events");
            if (EventRootObject == null)
            {
                EventRootObject = new GameObject("Events");
                EventRootObject.transform.parent = MapRootObject.transform;
                EventRootObject.transform.position = Vector3.zero;
                EventRootObject.transform.localScale = Vector3.one;
                if (BaseRootObject != null)
		        {
			        MapRootObject.transform.parent = BaseRootObject.transform;
		        }
            }
        }
    }

    public static void InitPropRoot()
    {
        // Same find-or-create scheme as InitTileRoot, for the Props object.
        InitMapRoot();
        if (PropRootObject == null)
        {
            PropRootObject = GameObject.Find("Props");
            if (PropRootObject == null)
            {
                PropRootObject = new GameObject("Props");
                PropRootObject.transform.parent = MapRootObject.transform;
                PropRootObject.transform.position = Vector3.zero;
                PropRootObject.transform.localScale = Vector3.one;
                if (BaseRootObject != null)
		        {
			        MapRootObject.transform.parent = BaseRootObject.transform;
		        }
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab, names it from the rising counter (the third tile becomes Tile3),
    /// parents it under Tiles at the origin and returns its TileComponent, or null when the prefab
    /// has none; the counter advances either way.
    /// </summary>
    public static TileComponent CreateNewTile(GameObject prefab)
    {
        InitTileRoot();

        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (obj == null)
        {
            return null;
        }

        obj.name = "Tile" + ++_tileNameIndex;
        obj.transform.parent = TileRootObject.transform;
        obj.transform.position = Vector3.zero;

        TileComponent tileComponent = obj.GetComponent<TileComponent>();
        if (tileComponent == null)
        {
            return null;
        }

        return tileComponent;
    }

    /// <summary>
    /// Events are built from an empty object rather than a prefab, named Event1, Event2, ... and
    /// given a fresh EventComponent.
    /// </summary>
    public static EventComponent CreateNewEvent()
    {
        InitEventRoot();

        GameObject obj = new GameObject("Event");
        obj.name = "Event" + ++_eventNameIndex;
        obj.transform.parent = EventRootObject.transform;
        obj.transform.position = Vector3.zero;

        EventComponent eventComponent = obj.AddComponent<EventComponent>();

        return eventComponent;
    }

    /// <summary>
    /// Names the instance Prop_ plus the prefab name and records that name in PropPrefabName, which
    /// SerializePropsToList writes back out, so a saved prop reloads the same prefab.
    /// </summary>
    public static PropComponent CreateNewProp(GameObject prefab)
    {
        InitPropRoot();

        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (obj == null)
        {
            return null;
        }

        obj.name = "Prop_" + prefab.name;
        obj.transform.parent = PropRootObject.transform;
        obj.transform.position = Vector3.zero;

        PropComponent propComponent = obj.GetComponent<PropComponent>();
        if (propComponent == null)
        {
            return null;
        }

        propComponent.PropPrefabName = prefab.name;

        return propComponent;
    }

    /// <summary>
    /// Loads the event's prefab from Map/Event/ named after the enum value, e.g. MapEventType.Start
    /// loads Map/Event/Start, and returns an unparented instance, or null if the prefab is absent.
    /// </summary>
    public static GameObject CreateEventObject(MapEventType mapEventType)
    {
        string path = EventPrefabResourcePath + mapEventType.ToString();

        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;

        if (prefab == null)
        {
            return null;
        }

        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (obj == null)
        {
            return null;
        }

        return obj;
    }

    /// <summary>
    /// A null or destroyed object maps to the bare prefix; a prop named Rock gives Common_Rock, and
    /// null gives Common_.
    /// </summary>
    public static string DependentAssetName(UnityEngine.Object o)
    {
        return DependentAssetName(o ? o.name : string.Empty);
    }

    public static string DependentAssetName(string propName)
    {
        return
            "Common_"
            + propName;
    }

    /// <summary>
    /// Rebuilds every tile-to-tile path from scratch. Each tile listed by a Start or BranchStart
    /// event seeds a walk, and with no such events, or no tiles under them, the result is empty.
    /// </summary>
    public static List<TilePathInfo> RecalculatePathList()
    {
        List<TilePathInfo> newPathList = new List<TilePathInfo>();

        List<EventComponent> eventComponents = GetEventComponents();
        List<EventComponent> startPoints = eventComponents.FindAll((e) => e.MapEventType == MapEventType.Start || e.MapEventType == MapEventType.BranchStart);
        if (startPoints.Count == 0)
            return newPathList;

        List<TileComponent> startTileComponentList =
            new List<TileComponent>();
        startPoints.ForEach((e) => startTileComponentList.AddRange(e.TileList));
        if (startTileComponentList.Count == 0)
            return newPathList;
        
        DateTime beginTime = DateTime.Now; 
        
        List<PropComponent> propComponents = GetPropComponents();

        // remove props that are not placed on ground
        propComponents.RemoveAll((p) => p.IsGround == false);

        // Each start tile first gets an entry path from the cell just below it, then SavePath adds
        // every edge reachable from it; later starts skip edges already recorded by earlier ones.
        foreach (TileComponent tileComponent in startTileComponentList)
        {
            TilePathInfo startingPathInfo = CreateStartingPathInfo(tileComponent, propComponents);
            newPathList.Add(startingPathInfo);

            SavePath(tileComponent, propComponents, newPathList);

        }
        
        double elapsed = (DateTime.Now - beginTime).TotalMilliseconds;
        DebugWrapper.Log("ELAPSED = " + elapsed);

        return newPathList;
    }

    
    /// <summary>
    /// Depth-first walk that only steps to (x, y + 1) or (x - 1, y), e.g. from (2, 3) it tries (2,
    /// 4) and then (1, 3). Each step raises y or lowers x, so a walk can never return to a cell,
    /// and recursion ends where a missing neighbour makes CreatePathInfo return null.
    /// </summary>
    static void SavePath(
        TileComponent tileComponent,
        IEnumerable<PropComponent> propComponents,
        List<TilePathInfo> pathList)
    {
        if (tileComponent == null)
            return;

        DebugWrapper.Log("tileComponent : " + tileComponent.name);
        int cellX = tileComponent.CellX;
        int cellY = tileComponent.CellY;

        int[][] coord = new int[][]
            {
                new int[] { cellX, cellY + 1 },
                new int[] { cellX - 1, cellY },
            };
        
        foreach (int[] nextCoord in coord)
        {
            int nextCellX = nextCoord[0];
            int nextCellY = nextCoord[1];
            
            // An edge already in the list is neither rebuilt nor walked again, so a cell reached
            // by several routes or starts adds no duplicate edges.
            TilePathInfo samePath =
                pathList.Find((p) =>
                              p.FromTileCellX == cellX
                              && p.FromTileCellY == cellY
                              && p.ToTileCellX == nextCellX
                              && p.ToTileCellY == nextCellY);
            
            if (samePath != null)
                continue;

            TileComponent nextTileComponent = GetTileComponentByCoord(nextCellX, nextCellY);

            TilePathInfo pathInfo = CreatePathInfo(tileComponent, nextTileComponent, propComponents);
            if (pathInfo != null)
            {
                pathList.Add(pathInfo);

                SavePath(nextTileComponent, propComponents, pathList);
            }

        }
    }

    /// <summary>
    /// Returns null when either tile is missing, which is how SavePath learns that a neighbour does
    /// not exist.
    /// </summary>
    static TilePathInfo CreatePathInfo(TileComponent tileComponent, TileComponent nextTileComponent, IEnumerable<PropComponent> propComponents)
    {
        if (tileComponent == null || nextTileComponent == null)
            return null;

        Vector3 startPosition = tileComponent.transform.position;
        Vector3 endPosition = nextTileComponent.transform.position;
        
        List<Vector3> pointList = CreatePathPointList(propComponents, startPosition, endPosition);

        return new TilePathInfo {
            FromTileCellX = tileComponent.CellX,
            FromTileCellY = tileComponent.CellY,
            ToTileCellX = nextTileComponent.CellX,
            ToTileCellY = nextTileComponent.CellY,
            PointList = pointList,
        };
    }

    /// <summary>
    /// Builds the entry edge into a start tile from one unit back along -Z, recorded as coming from
    /// cell (x, y - 1) whether or not a tile exists there; for a tile at world (2, 0, 3) the points
    /// start at (2, 0, 2).
    /// </summary>
    static TilePathInfo CreateStartingPathInfo(TileComponent nextTileComponent, IEnumerable<PropComponent> propComponents)
    {
        if (nextTileComponent == null)
            return null;
        
        Vector3 endPosition = nextTileComponent.transform.position;
        Vector3 startPosition = endPosition + Vector3.back;

        List<Vector3> pointList = CreatePathPointList(propComponents, startPosition, endPosition);

        
        return new TilePathInfo {
            FromTileCellX = nextTileComponent.CellX,
            FromTileCellY = nextTileComponent.CellY - 1,
            ToTileCellX = nextTileComponent.CellX,
            ToTileCellY = nextTileComponent.CellY,
            PointList = pointList,
        };
    }

    
    /// <summary>
    /// Samples 26 points from start to end (i = 0..25, t = i / 25), lifts each to the highest prop
    /// surface found at its X-Z position, then removes points lying on a straight line between
    /// their neighbours.
    /// </summary>
    static List<Vector3> CreatePathPointList(IEnumerable<PropComponent> propComponents,
                                             Vector3 startPosition, Vector3 endPosition)
    {
        const int NumberOfPoints = 25;
        const float RayLength = 5.0f;
        const float TriangleRange = 2.0f;
        
        List<Vector3> pointList = new List<Vector3>();
        
        for (int i = 0; i <= NumberOfPoints; ++i)
        {
            float time = ((float)i) / NumberOfPoints;
            Vector3 movedPosition = Vector3.Lerp(startPosition,
                                              endPosition,
                                              time);
            
            bool found = false;
            Vector3 highestPoint = movedPosition;
            
            // find height by raycasting
            foreach (PropComponent propComponent in propComponents)
            {
                // Only props within 5 units horizontally and within 2 units along Z have their
                // meshes tested; a prop offset by (3, 2.5) in X-Z is 3.9 away but is skipped for
                // its Z offset.
                Vector3 distant = propComponent.transform.position - movedPosition;
                distant.y = 0;

                float distance = distant.magnitude;
                if (distance > RayLength)
                    continue;

                // quick check
                if (Mathf.Abs(distant.z) > TriangleRange)
                    continue;
	           
                MeshFilter[] meshFilters = propComponent.GetComponentsInChildren<MeshFilter>();
                foreach (MeshFilter mf in meshFilters)
                {
                    Mesh m = mf.sharedMesh;
                    if (m == null)
                        continue;
			
                    Vector3[] vertices = m.vertices;
                    int[] triangles = m.triangles;
		           
                    // Triangles are read as index triples, and each vertex is moved to world space
                    // by its own mesh filter's transform before testing.
                    for (int j = 0; j < triangles.Length / 3; ++j)
                    {
                        Vector3 firstPoint = vertices[triangles[j * 3]];
                        Vector3 secondPoint = vertices[triangles[j * 3 + 1]];
                        Vector3 thirdPoint = vertices[triangles[j * 3 + 2]];
			
                        // model to world
                        firstPoint = mf.transform.localToWorldMatrix.MultiplyPoint(firstPoint);
                        secondPoint = mf.transform.localToWorldMatrix.MultiplyPoint(secondPoint);
                        thirdPoint = mf.transform.localToWorldMatrix.MultiplyPoint(thirdPoint);
			
                        // back-face culling
                        if (Vector3.Cross(
                            secondPoint - firstPoint,
                            movedPosition - firstPoint).y < 0)
                            continue;
			
                        if (Vector3.Cross(
                            thirdPoint - secondPoint,
                            movedPosition - secondPoint).y < 0)
                            continue;
			
                        if (Vector3.Cross(
                            firstPoint - thirdPoint,
                            movedPosition - thirdPoint).y < 0)
                            continue;

                        // The ray starts 10 units above the sample and points down, and the hit
                        // height is taken from the triangle's plane at the sample's X-Z position.
                        Plane plane = new Plane(firstPoint, secondPoint, thirdPoint);

                        float distanceOnRay = 0.0f;
                        Ray ray = new Ray(movedPosition + Vector3.up * 10, Vector3.down);

                        plane.Raycast(ray, out distanceOnRay);
				      
                        Vector3 hitPoint = ray.GetPoint(distanceOnRay);

                        // The highest hit over all props and meshes wins, so stacked or
                        // overlapping props yield the top surface.
                        if (found == false || hitPoint.y > highestPoint.y)
                        {
                            highestPoint = hitPoint;

                            found = true;
                        }
                    }
                }
            }
            // raycast end

            if (found)
            {
                pointList.Add(highestPoint);
            }
            else
            {
                // Samples with no surface are dropped, except the two ends, which keep the flat
                // interpolated position so the list always has a first and a last point.
                if (i == 0 || i == NumberOfPoints)
                {
                    Vector3 point = movedPosition;
                    pointList.Add(point); // default value
                }
                else
                    continue;
            }
        
        }

        // Each new point is compared with the last two kept points, and the middle one is removed
        // when both segments point the same way. Because the test uses the already shortened list,
        // a run of collinear points collapses to its ends: A, B, C, D in a line become A, C after
        // C and A, D after D.
        List<Vector3> verifiedList = new List<Vector3>();

        foreach (Vector3 point in pointList)
        {
            verifiedList.Add(point);

            if (verifiedList.Count < 3)
                continue;

            Vector3 mid = verifiedList[verifiedList.Count - 2];
            Vector3 prev = verifiedList[verifiedList.Count - 3];

            Vector3 dirPrev = mid - prev;
            Vector3 dirNew = point - mid;

            float prevLength = dirPrev.magnitude;
            float newLength = dirNew.magnitude;

            // Coincident points give a zero-length segment that cannot be normalised, so such
            // points are kept without a test.
            if (prevLength <= 0.0f || newLength <= 0.0f)
                continue;

            dirPrev /= prevLength;
            dirNew /= newLength;
                
            // if they are almost same dir, remove mid point
            if (Mathf.Approximately(Vector3.Dot(dirPrev, dirNew), 1.0f))
            {
                verifiedList.RemoveAt(verifiedList.Count - 2);
            }
        }

        return verifiedList;
    }
}
