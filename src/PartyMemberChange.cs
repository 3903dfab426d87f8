/*
 * Records ChangedSlotIndex only; its Process ends at once without showing anything.
 */
using System.Collections;

public class PartyMemberChange : PartyBattleLogProcessor
{
    public int ChangedSlotIndex;

    public override IEnumerator Process()
    {
        yield break;
    }
}
