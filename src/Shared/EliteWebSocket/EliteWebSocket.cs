/*
 * A single serializable class, not a request or response subclass, carrying a LoginId and
 * TargetLoginId, a battle hash and id, and an EliteRequestType.
 */
using System;
using Shared.DataClass;

namespace Shared.EliteWebSocket
{
    [Serializable, JsonSerializable]
    public class EliteWebSocket
    {
        public EliteWebSocket() : base()
        {
        }

        public string LoginId { get; set; }

        public string TargetLoginId { get; set; }

        public string BattleHashId { get; set; }

        public long BattleId { get; set; }

        public EliteRequestType Type { get; set; }
    }
}
