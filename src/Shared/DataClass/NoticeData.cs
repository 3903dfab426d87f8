/*
 * Popup notice record with a status, a display window, a repeat count and an interval.
 */
namespace Shared.DataClass
{
    using System;
    using Shared.Helper;

    [JsonSerializable]
    public class NoticeData
    {
        public enum NoticeType
        {
            Popup
        }

        public enum NoticeStatus
        {
            Pending,
            Done,
            Deleted,
        }

        public int Seq { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public NoticeType Type { get; set; }
        public string WriterLogin { get; set; }
        public NoticeStatus Status { get; set; }

        public long FromMs { get; set; }
        public long ToMs { get; set; }
        public long CreatedMs { get; set; }
        public long NoticeMs { get; set; }
        public int RepeatTimes { get; set; }
        public int Interval { get; set; }

        /// <summary>
        /// Returns every NoticeType member, which is Popup alone.
        /// </summary>
        public static NoticeType[] GetAllNoticeTypes()
        {
            return new NoticeType[] { NoticeType.Popup };
        }
    }
}
