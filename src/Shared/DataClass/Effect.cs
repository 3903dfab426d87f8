/*
 * Effect playback modes and where an effect is placed.
 */
namespace Shared.DataClass
{
    public enum FxPlayType
    {
        None,
        Once,
        On,
        Off
    }

    public enum FxPosition
    {
        None,
        Portrait,
        Global
    }
}
