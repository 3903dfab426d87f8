using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// Hands out one shared CardTemplate (the card picture's material) per size, card and evolution,
/// and frees a template, unloading its bundle, once no card has shown it for a while.
/// </summary>
public class CardTemplateCounterManager
{
	private const float ReleaseDelaySec = 5f;

	private class Entry
	{
		public CardTemplate Template;

		public float LastVisibleTime;
	}

	private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

	public CardTemplate AllocCardTemplate(CardMaterialSizeType sizeType, int cardImageIndex, CardEvolutionLevel evolutionLevel)
	{
		string key = sizeType + "/" + cardImageIndex + "/" + evolutionLevel;
		Entry entry;
		if (!_entries.TryGetValue(key, out entry))
		{
			entry = new Entry
			{
				Template = new CardTemplate
				{
					SizeType = sizeType,
					AssetbundleName = PersistentScene.GetCardAssetbundleName(sizeType, cardImageIndex, evolutionLevel),
					Material = PersistentScene.Static.CreateCardMaterial(sizeType, cardImageIndex, evolutionLevel),
				},
			};
			_entries.Add(key, entry);
		}
		entry.LastVisibleTime = Time.time;
		return entry.Template;
	}

	/// <summary>
	/// A card showing the template reports it each frame it is on screen.
	/// </summary>
	public void Notify(CardTemplate cardTemplate, bool isVisible)
	{
		if (!isVisible)
		{
			return;
		}
		foreach (Entry entry in _entries.Values)
		{
			if (entry.Template == cardTemplate)
			{
				entry.LastVisibleTime = Time.time;
				return;
			}
		}
	}

	public void Update()
	{
		List<string> released = null;
		foreach (KeyValuePair<string, Entry> pair in _entries)
		{
			if (Time.time - pair.Value.LastVisibleTime < ReleaseDelaySec)
			{
				continue;
			}
			if (released == null)
			{
				released = new List<string>();
			}
			released.Add(pair.Key);
		}
		if (released == null)
		{
			return;
		}
		foreach (string key in released)
		{
			CardTemplate template = _entries[key].Template;
			_entries.Remove(key);
			template.Material = null;
			PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(template.AssetbundleName, false, false);
		}
	}
}
