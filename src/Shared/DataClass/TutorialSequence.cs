/*
 * A tutorial step row holding its group, scene, notice UI, order within the group and dialog text,
 * with static helpers that pack a group and an order into one integer id and unpack it again.
 * Localized data replaces only the dialog.
 */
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

        /// <summary>
        /// A sequence id is the group index times 1000 plus the order number, e.g. 12001 is group
        /// 12, order 1.
        /// </summary>
        public static int ToSequenceId(int groupIndex, int orderNumber = 1)
        {
            return groupIndex * 1000 + orderNumber;
        }

        /// <summary>
        /// Integer division undoes ToSequenceId, so 12001 gives 12. This holds only while order
        /// numbers stay below 1000.
        /// </summary>
        public static int GetGroupIndex(int sequenceId)
        {
            return sequenceId / 1000;
        }

        /// <summary>
        /// The remainder is the order number, so 12001 gives 1.
        /// </summary>
        public static int GetOrderNumber(int sequenceId)
        {
            return sequenceId % 1000;
        }

        public int Id()
        {
            return ToSequenceId(SeqGroupIndex, OrderNumber);
        }

        /// <summary>
        /// Copies only Dialog from the localized row. A null data throws.
        /// </summary>
        public void ApplyLocalizationData(TutorialSequence data)
        {
            Dialog = data.Dialog;
        }
    }
}
