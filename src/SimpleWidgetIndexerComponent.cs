using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Names the widgets of a list template so code can find them by name.
/// </summary>
public class SimpleWidgetIndexerComponent : MonoBehaviour
{
    [Serializable]
    public class WidgetIndexer
    {
        public string Name;
        public UIWidget Widget;
    }

    public List<WidgetIndexer> Inderxers = new List<WidgetIndexer>();

    /// <summary>
    /// The first widget of that name and type, or null.
    /// </summary>
    public T GetWidget<T>(string name) where T : UIWidget
    {
        foreach (var indexer in Inderxers)
        {
            if (indexer.Name == name && indexer.Widget is T)
                return (T)indexer.Widget;
        }
        return null;
    }
}
