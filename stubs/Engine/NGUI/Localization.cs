// Stand-in for the NGUI UI kit: Localization (key = value text, answers lookups), UILocalize and UITextList.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInst;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	// The one Localization, made on first use.
	public static Localization instance
	{
		get
		{
			if (mInst == null)
			{
				mInst = FindObjectOfType<Localization>();
				if (mInst == null) mInst = new GameObject("_Localization").AddComponent<Localization>();
			}
			return mInst;
		}
	}

	// Reads "key = value" lines ("\n" in a value is a line break); a key already held takes the new value.
	public void Load(string language, string content)
	{
		foreach (string raw in content.Split('\n'))
		{
			string line = raw.Trim();
			int eq = line.IndexOf('=');
			if (line.Length == 0 || line.StartsWith("//") || eq < 1) continue;
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}

	// The text for key, or key itself when there is none.
	public string Get(string key)
	{
		string val;
		return key != null && mDictionary.TryGetValue(key, out val) ? val : key;
	}

	public static string Localize(string key)
	{
		return instance.Get(key);
	}
}

// Puts the localized text of key on the label of its object when enabled.
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.Localize(key);
	}
}

public class UITextList : MonoBehaviour
{
	List<string> mLines = new List<string>();

	public void Add(string text)
	{
		mLines.Add(text);
	}
}
