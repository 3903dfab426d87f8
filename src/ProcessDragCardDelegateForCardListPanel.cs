/// <summary>
/// Told while the card list itself is dragged (ForCardListPanel) and when its move ends.
/// </summary>
public delegate void ProcessDragCardDelegateForCardListPanel();

public delegate void ProcessDragCardEndDelegateForCardListPanel();
