/*
 * Defines the contract that turns a parsed token context into one speak data object.
 */
using Shared.DataClass;

namespace Shared.DataManager
{
    public abstract class SpeakDataFactory
    {
        public abstract SpeakData CreateSpeakData(SpeakDataContext context);
    }
}
