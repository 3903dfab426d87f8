using UnityEngine;

/// <summary>
/// A card's enhance cells: one cell per enhance the card can take, lit for each one done.
/// </summary>
public class CardBindCell : MonoBehaviour
{
    public GameObject[] Cells;
    public GameObject[] EnabledCells;

    public void SetEnableCells(int enableCount, int maxCount)
    {
        for (int i = 0; i < Cells.Length; i++)
        {
            UIHelper.EnableGameObject(Cells[i], i < maxCount);
        }
        for (int i = 0; i < EnabledCells.Length; i++)
        {
            UIHelper.EnableGameObject(EnabledCells[i], i < enableCount && i < maxCount);
        }
    }
}
