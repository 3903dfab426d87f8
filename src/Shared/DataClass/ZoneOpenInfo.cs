/*
 * The level a zone type needs to open and the message shown while it is disabled. Localization
 * replaces only that message.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ZoneOpenInfo
    {
        public int Level { get; set; }
        public ZoneSubType ZoneType { get; set; }
        public string DisableMessage { get; set; }

        public void ApplyLocalizationData(ZoneOpenInfo data)
        {
            DisableMessage = data.DisableMessage;
        }
    }
}
