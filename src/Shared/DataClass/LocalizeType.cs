namespace Shared.DataClass
{
    /// <summary>
    /// Values of the saved LocalizeIndex option, an int.
    /// </summary>
    public class LocalizeType
    {
        public const int KO_KR = 0;
        public const int EN_US = 1;
    }
}
