namespace GameMessage
{
    /// <summary>
    /// The kind of one help page item (HelpContent.Type). eImage items are loaded from their URL;
    /// any other value is shown as text.
    /// </summary>
    public enum eHelpContentType
    {
        eImage = 1,
    }
}
