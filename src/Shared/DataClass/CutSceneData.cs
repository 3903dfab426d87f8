/*
 * Links a zone and a client event type to a dialog string.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CutSceneData
    {
        public int Zone { get; set; }
        public ClientEventType EventType { get; set; }
        public string Dialog { get; set; }
    }
}
