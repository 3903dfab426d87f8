/// <summary>
/// A material card put into a synthesize, as the by-product count reads it.
/// </summary>
public class CraftUniqueSaleInfo
{
    public int CardLevel { get; set; }
    public bool Joker { get; set; }
}
