using System;
using System.Collections;

namespace Shared.DataClass
{
    /// <summary>
    /// One step of a speak script. The defaults describe a step that shows no text, allows tips,
    /// always runs and does nothing; the CustomSpeakData subclasses override what they change.
    /// </summary>
    public class SpeakData
    {
        public virtual IEnumerator OnCustomAction(object context)
        {
            yield break;
        }

        public virtual bool NeedShowTips()
        {
            return true;
        }

        public virtual bool IsTextSpeakData()
        {
            return false;
        }

        public virtual bool IsValid(object context)
        {
            return true;
        }

        protected static UnityEngine.Object FindObjectOfType(Type type)
        {
            return UnityEngine.Object.FindObjectOfType(type);
        }
    }
}
