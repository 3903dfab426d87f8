/*
 * Empty type marked JsonSerializable; it declares no properties or fields.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class DeviceToken
    {
    }
}
