using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// One Q-rare synthesize recipe (CraftUniqueInfoScript row): the card it makes, its price, what
/// each of the three material cards must have, and the items it takes (item number to count).
/// </summary>
public class CraftUniqueData
{
    public CraftUniqueData(CraftUniqueRawData rawData)
    {
        Index = rawData.Index;
        CardNumber = rawData.CardNumber;
        Price = rawData.Price;
        BaseCardInfo = new CraftUniqueDataSub(rawData.BaseCardSkill, rawData.BaseCardLevel);
        SubCardInfo = new CraftUniqueDataSub(rawData.SubCardSkill, rawData.SubCardLevel);
        NormalCardInfo = new CraftUniqueDataSub(rawData.NormalCardSkill, rawData.NormalCardLevel);

        Material = new Dictionary<int, int>();
        if (rawData.MaterialItem != null && rawData.MaterialCount != null)
        {
            // Items and counts pair up by position; an item without a count is left out.
            for (int i = 0; i < rawData.MaterialItem.Length && i < rawData.MaterialCount.Length; i++)
            {
                Material[rawData.MaterialItem[i]] = rawData.MaterialCount[i];
            }
        }
    }

    public int Index { get; private set; }
    public int CardNumber { get; private set; }
    public long Price { get; private set; }
    public CraftUniqueDataSub BaseCardInfo { get; private set; }
    public CraftUniqueDataSub SubCardInfo { get; private set; }
    public CraftUniqueDataSub NormalCardInfo { get; private set; }
    public Dictionary<int, int> Material { get; private set; }
}
