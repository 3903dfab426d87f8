/*
 * A serializable table row for one avatar skin: its owner, token and item costs, 3D and spine
 * assets, and placement numbers for the avatar select and adventure views. The static spine
 * helpers treat no spine as a base spine and return spine numbers unchanged. ApplyLocalizationData
 * takes only Name from a localized row.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AvatarSkinData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public AvatarType Owner { get; set; }
        public bool BaseAvatar { get; set; }
        public int[] TokenItemNumber { get; set; }
        public int TokenCount { get; set; }
        public int ItemNumber { get; set; }
        public string Character3D { get; set; }
        public string LobbyMotionFileName { get; set; }
        public int PortraitCardNumber { get; set; }
        public int SpineNumber { get; set; }
        public string[] Accessary { get; set; }
        public int AvatarSelectWidth { get; set; }
        public int AvatarSelectHeight { get; set; }
        public int AvatarSelectCenterX { get; set; }
        public int AvatarSelectCenterY { get; set; }
        public float AvatarSelectSpineScale { get; set; }
        public int AvatarSelectSpineCenterX { get; set; }
        public int AvatarSelectSpineCenterY { get; set; }
        public float AdventureSpineScale { get; set; }
        public bool AdventureFlipHorizontal { get; set; }
        public int AdventureSpineCenterX { get; set; }
        public int AdventureSpineCenterY { get; set; }
        public string Icon { get; set; }

        /// <summary>
        /// No spine number is marked as bundled with the client, so every spine is loaded as an
        /// asset.
        /// </summary>
        public static bool IsBaseSpine(int spineNumber)
        {
            return false;
        }

        public static int ConvertBaseSpine(int spineNumber)
        {
            // An identity mapping: the spine number comes back unchanged.
            return spineNumber;
        }

        public void ApplyLocalizationData(AvatarSkinData data)
        {
            // Only Name is localized; every other field keeps its current value.
            Name = data.Name;
        }
    }
}
