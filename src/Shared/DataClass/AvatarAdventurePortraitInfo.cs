/*
 * A serializable portrait sequence for an avatar in an adventure event: the parallel Face and
 * DurationMs arrays, keyed by event and avatar type.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AvatarAdventurePortraitInfo
    {
        public AvatarAdventureEventType EventName { get; set; }
        public AvatarType AvatarName { get; set; }
        public string[] Face { get; set; }
        public int[] DurationMs { get; set; }

        public static string BuildKey(AvatarAdventureEventType eventType, AvatarType avatarType)
        {
            // Formats both enums into the pattern "event:avatar", joined with a colon.
            return string.Format("{0}:{1}", eventType, avatarType);
        }

        /// <summary>
        /// An index outside Face gives null; a face without a duration gives 0.
        /// </summary>
        public string GetFaceName(int index, out int durationMs)
        {
            // Each array is bounds-checked on its own, so a Face entry beyond the end of
            // DurationMs still comes back, with duration 0.
            durationMs = (DurationMs != null && index >= 0 && index < DurationMs.Length) ? DurationMs[index] : 0;
            return (Face != null && index >= 0 && index < Face.Length) ? Face[index] : null;
        }
    }
}
