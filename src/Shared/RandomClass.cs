/// <summary>
/// The client's random source (PersistentScene.Random), handed to the data classes that pick at
/// random. Next(max) and Next(min, max) exclude the upper bound.
/// </summary>
public class RandomClass : System.Random
{
}
