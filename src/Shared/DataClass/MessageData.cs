/*
 * A message between users, carrying sender details, an attached card view and a read flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class MessageData
    {
        public int MessageId { get; set; }
        public long TimeMs { get; set; }
        public string SenderId { get; set; }
        public string SenderNickName { get; set; }
        public ShowCardInfo CardInfo { get; set; }
        public string ReceiverId { get; set; }
        public string Message { get; set; }
        public int Read { get; set; }
        
        /// <summary>
        /// Only the value 1 counts as read; 0 or any other value counts as unread.
        /// </summary>
        public bool IsRead()
        {
            return this.Read == 1;
        }
    }
}
