using UnityEngine;

/// <summary>
/// Marks a label whose font follows the localization: the main or the sub local font
/// (PersistentScene.LocalFont / LocalFontSub).
/// </summary>
public class LocalizeFontSwitcher : MonoBehaviour
{
	public UiLabelWrapper.AutoFontType FontType;
}
