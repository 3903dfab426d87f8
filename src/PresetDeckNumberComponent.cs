/*
 * Holds one deck-number label reference and also runs in edit mode.
 */
using UnityEngine;
using Shared.DataClass;
using CardData = MasterDataTable.CardData;

[ExecuteInEditMode]
public class PresetDeckNumberComponent : MonoBehaviour {
	public UILabel DeckNumber;
}
