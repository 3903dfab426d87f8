namespace Shared.DataClass
{
    /// <summary>
    /// The client's random source (PersistentScene.Random), handed to the table classes that pick
    /// entries at random.
    /// </summary>
    public class RandomClass : System.Random
    {
    }
}
