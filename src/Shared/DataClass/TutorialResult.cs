/*
 * Tutorial outcomes: Skiped is -1, NotComplete is 0 and Completed is 1.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum TutorialResult
    {
        Skiped = -1,
        NotComplete = 0,
        Completed = 1,
    }
}
