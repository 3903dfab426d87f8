/*
 * Shows a small on-screen memory readout and, on request, logs a dump of every loaded Unity
 * object, grouped by name and type and compared with the previous dump. While Enabled is true,
 * Update samples GC and profiler counters each frame. OnGUI draws three of those values over a
 * translucent box and adds a Dump button that calls CreateObjectAllocatedInfo. Each dump builds a
 * fresh table and diffs it against the table kept in _objectInfoDictionary, then replaces that
 * table, so the first dump marks every entry as new.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// メモリプロファイラー
/// </summary>
public class MemoryProfilerComponent : MonoBehaviour
{
    /// <summary>
    /// One row of a dump: all objects sharing one name-and-type key, with how many there are and
    /// their summed runtime memory size in bytes.
    /// </summary>
    public class ObjectInfo
    {

        /// <summary>
        /// オブジェクト名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// オブジェクト数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// オブジェクト容量
        /// </summary>
        public int Size { get; set; }
    }



    /// <summary>
    /// Gates sampling in Update and drawing in OnGUI; when false, neither runs, though
    /// CreateObjectAllocatedInfo can still be called directly.
    /// </summary>
    public bool Enabled = false;

    /// <summary>
    /// Gc.GetTotalMemory
    /// </summary>
    public int GcTotalMemory1 = 0;

    /// <summary>
    /// Gc.GetTotalMemory
    /// </summary>
    public int GcTotalMemory2 = 0;

    /// <summary>
    /// Profiler.GetMonoHeapSize
    /// </summary>
    public int MonoHeapSize = 0;

    /// <summary>
    /// Profiler.GetMonoUsedSize
    /// </summary>
    public int MonoUsedSize = 0;

    /// <summary>
    /// Profiler.usedHeapSize
    /// </summary>
    public int UsedHeapSize = 0;

    /// <summary>
    /// Translucent 2x2 texture created in Start and stretched behind the labels in OnGUI.
    /// </summary>
    private Texture2D _emptyTexture = null;

    /// <summary>
    /// Table from the previous dump. CreateObjectAllocatedInfo removes each entry it matches, so
    /// the leftovers are objects that have since disappeared, and then swaps in the new table.
    /// </summary>
    private Dictionary<string, ObjectInfo> _objectInfoDictionary = new Dictionary<string, ObjectInfo>();


    private void Start()
    {
		// The profiler is switched on once at start, whatever the value of Enabled.
		Profiler.enabled = true;

        // Black at alpha 0.7, so the box is 70% opaque.
        var color = new Color(0f, 0f, 0f, 0.7f);

		// All four pixels get the same color, and Apply uploads them so that DrawTexture shows the
		// change.
		_emptyTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		_emptyTexture.SetPixels(new Color[] { color, color, color, color });
		_emptyTexture.Apply();
    }


    private void Update()
    {
        if (Enabled == false)
            return;

        // GetTotalMemory(true) forces a collection before reading, so GcTotalMemory1 is the size
        // after collecting, while GcTotalMemory2, read straight after without collecting, is the
        // plain current count; every long result is cast to int.
        GcTotalMemory1 = (int)System.GC.GetTotalMemory(true);
        GcTotalMemory2 = (int)System.GC.GetTotalMemory(false);
        MonoHeapSize = (int)Profiler.GetMonoHeapSize();
        MonoUsedSize = (int)Profiler.GetMonoUsedSize();
        UsedHeapSize = (int)Profiler.usedHeapSize;
    }


    private void OnGUI()
    {
        if (Enabled == false)
            return;

        // The panel is pinned to the right edge at x = Screen.width - 200, with 20-pixel rows
        // starting at y = 100; on a 1280-wide screen it starts at x = 1080.
        const int labelWidth = 200;
        const int displayHeight = 20;
        int displayWidth = Screen.width - labelWidth;
        const int startY = 100;


        int labelNo = 0;
        // Each call returns the next row's y and advances labelNo, giving 100, 120 and 140 for the
        // labels and 160 for the button, so the calls must stay in drawing order.
        System.Func<int> getY = () => startY + labelNo++ * displayHeight;

        // The caller's tint is saved and white is forced for the box and labels; the tint is
        // restored before the button, so the button keeps it.
        var currColor = GUI.color;
        GUI.color = Color.white;
        // The 60-pixel-tall box covers only the three label rows.
        GUI.DrawTexture(new Rect(displayWidth, startY, labelWidth, 60), _emptyTexture);

        GUI.Label(new Rect(displayWidth, getY(), labelWidth, displayHeight), "MonoHeapSize=" + MonoHeapSize);
        GUI.Label(new Rect(displayWidth, getY(), labelWidth, displayHeight), "MonoUsedSize=" + MonoUsedSize);
        // Only UsedHeapSize is converted to megabytes; the two mono values are shown in raw bytes.
        GUI.Label(new Rect(displayWidth, getY(), labelWidth, displayHeight), "UsedHeapSize=" + GetUsedHeapSizeInMb());

        GUI.color = currColor;


        if(GUI.Button(new Rect(displayWidth, getY(), labelWidth, displayHeight), "Dump"))
        {
            CreateObjectAllocatedInfo();
        }
    }


    /// <summary>
    /// Divides by 1,000,000 and keeps four decimals, so 2,500,000 becomes "2.5000M".
    /// </summary>
    private static string GetSizeInMb(int size)
    {
        return (size / 1000000f).ToString("0.0000") + "M";
    }


    private string GetUsedHeapSizeInMb()
    {
        return GetSizeInMb(UsedHeapSize);
    }



    /// <summary>
    /// Writes three sections to the log: totals by category, the font list and per-key rows. Each
    /// row is marked "*" when seen last time, "+" when new and "-" when gone. It also stores this
    /// dump's table as the baseline for the next call.
    /// </summary>
    public void CreateObjectAllocatedInfo()
    {
        var sb = new StringBuilder();

        var objectInfoDictionary = new Dictionary<string, ObjectInfo>();
        objectInfoDictionary.Clear();

        var uiFonts = new List<UIFont>();

        int totalSize    = 0;
        int textureSize  = 0;
        int audioSize    = 0;
        int animClipSize = 0;
        int meshSize     = 0;

        var allObjects = Resources.FindObjectsOfTypeAll(typeof(Object));
        foreach(var obj in allObjects)
        {
            var type = obj.GetType();

            // The object name and type name are joined, so a Texture2D named "ui" is keyed
            // "ui_Texture2D" and stays separate from a Mesh named "ui".
            var name = obj.name + "_" + type.Name;
            int size = Profiler.GetRuntimeMemorySize(obj);

            totalSize += size;

            // IsAssignableFrom also matches subclasses, so a RenderTexture counts as texture. The
            // else chain puts each object in at most one category, while totalSize still includes
            // everything.
            if(typeof(Texture    ).IsAssignableFrom(type)) textureSize  += size;
            else if(typeof(AudioClip  ).IsAssignableFrom(type)) audioSize    += size;
            else if(typeof(AnimationClip).IsAssignableFrom(type)) animClipSize += size;
            else if(typeof(Mesh       ).IsAssignableFrom(type)) meshSize     += size;

            // An exact type match, so subclasses of UIFont are not listed.
            if(type == typeof(UIFont))
            {
                var uiFont = (UIFont)obj;
                uiFonts.Add(uiFont);
            }

            ObjectInfo objectInfo = null;
            // Objects sharing a key are merged into one row, raising its count and adding to its
            // size.
            if(objectInfoDictionary.TryGetValue(name, out objectInfo))
            {
                objectInfo.Count++;
                objectInfo.Size += size;
            }
            else
            {
                objectInfoDictionary.Add(name, new ObjectInfo{ Name= name, Count= 1, Size= size });
            }
        }


        sb.AppendLine("<Summary>");
        sb.AppendLine("Scene : " + PersistentScene.Static.SceneMoveManager.CurrentSceneType);
        sb.AppendLine("Heap Size : " + GetUsedHeapSizeInMb());
        sb.AppendLine("Object Size : " + GetSizeInMb(totalSize ));
        sb.AppendLine("Texture Size : "  + GetSizeInMb(textureSize ));
        sb.AppendLine("Audio Size : "    + GetSizeInMb(audioSize    ));
        sb.AppendLine("AnimClip Size : " + GetSizeInMb(animClipSize));
        sb.AppendLine("Mesh Size : "     + GetSizeInMb(meshSize     ));

        sb.AppendLine();

        sb.AppendLine("<Fonts>");
        foreach(var uiFont in uiFonts)
        {
            // Unity's bool conversion treats destroyed objects as missing, so a name is read only
            // from a live atlas or texture and is empty otherwise.
            var atlasName   = uiFont.atlas   ? uiFont.atlas  .name : string.Empty;
            var textureName = uiFont.texture ? uiFont.texture.name : string.Empty;
            sb.AppendLine(" font " + "atlas=" + atlasName + " " + "sprite=" + uiFont.spriteName + " " + "tex=" + textureName);
        }

        sb.AppendLine();

        sb.AppendLine("<Objects>");
        var objectInfos = objectInfoDictionary.Values.ToList();
        // Largest rows come first.
        objectInfos.Sort((l, r) => r.Size.CompareTo(l.Size));

        foreach(var objectInfo in objectInfos)
        {
            var name = objectInfo.Name;

            // Each row's share of the total for all objects, to one decimal place: 250,000 bytes
            // out of 1,000,000 prints "25.0".
            var ratio     = (objectInfo.Size * 100f / totalSize).ToString("0.0");
            var ratioText = "(" + ratio + "%)";

            ObjectInfo prevObjectInfo = null;
            // For a key seen last time, the signed change is printed, e.g. 5 before and 3 now
            // gives "cnt=3(-2)", and a zero change prints nothing. The matched key is removed from
            // the old table so that only vanished keys remain there.
            if(_objectInfoDictionary.TryGetValue(name, out prevObjectInfo))
            {
                int  diffCount = objectInfo.Count - prevObjectInfo.Count;
                int  diffSize  = objectInfo.Size  - prevObjectInfo.Size;
                string diffCountText = diffCount != 0 ? (diffCount > 0 ? "(+" : "(") + diffCount + ")" : string.Empty;
                string diffSizeText  = diffSize  != 0 ? (diffSize  > 0 ? "(+" : "(") + diffSize  + ")" : string.Empty;

                sb.AppendLine("* " + name + " cnt=" + objectInfo.Count + diffCountText + " size=" + objectInfo.Size + diffSizeText + " " + ratioText);

                _objectInfoDictionary.Remove(name);
            }
            else
            {
                sb.AppendLine("+ " + name + " cnt=" + objectInfo.Count + " size=" + objectInfo.Size + " " + ratioText);
            }
        }

        // Keys present in the previous dump but not in this one, largest first, with their old
        // count and size.
        var deleteInfos = _objectInfoDictionary.Values.ToList();
        deleteInfos.Sort((l, r) => r.Size.CompareTo(l.Size));

        foreach(var deleteInfo in deleteInfos)
        {
            sb.AppendLine("- " + deleteInfo.Name + " cnt=" + deleteInfo.Count + " size=" + deleteInfo.Size);
        }

        _objectInfoDictionary.Clear();
        // The new table becomes the baseline for the next dump.
        _objectInfoDictionary = objectInfoDictionary;

        DebugWrapper.Log(sb.ToString());
    }
}
