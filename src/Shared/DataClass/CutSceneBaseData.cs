/*
 * Holds only the file name of a cut scene.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CutSceneBaseData
    {
        public string FileName { get; set; }
    }
}
