/*
 * String key constants for client options.
 */
namespace Shared.DataClass
{
    public class OptionKey
    {
        public const string LoginId = "LoginId";
        public const string Password = "Password";
        public const string ServerUrl = "ServerUrl";
        public const string AssetVersion = "AssetVersion";
        public const string LocalizeIndex = "LocalizeIndex";
        /// <summary>
        /// Several constant names differ from their values; this one maps to "OpeningTutorial".
        /// Changing a value produces a different key string, while renaming a constant leaves the
        /// key unchanged.
        /// </summary>
        public const string OpeningTutorialOptionKey = "OpeningTutorial";
        public const string OpeningTutorialCompletedOptionKey = "OpeningTutorialCompleted";
        public const string ProgressingMissionKey = "ProgressingMission";
        public const string CompletedMissionKey = "CompletedMission";
        public const string MobInfoShownListKey = "MobInfoShownList";
        public const string UseSimpleEffectOnBattle = "UseSimpleEffectOnBattle";
        public const string ShowCardDetailInfo = "ShowCardDetailInfo";
        public const string GachaResultSort = "GachaResultSort";
        public const string InitialInstallCheck = "InitialInstallCheck";
    }
}
