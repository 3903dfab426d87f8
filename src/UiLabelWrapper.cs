/// <summary>
/// Label helpers. AutoFontType names which localized font (PersistentScene.LocalFont or
/// LocalFontSub) a label switches to.
/// </summary>
public class UiLabelWrapper
{
    public enum AutoFontType
    {
        Main,
        Sub,
    }
}
