namespace Shared.DataClass
{
    [JsonSerializable]
    public class TutorialSequence
    {
        public int SeqGroupIndex { get; set; }
        public string SceneType { get; set; }
        public string NoticeUI { get; set; }
        public int OrderNumber { get; set; }
        public string Dialog { get; set; }
    }
}
