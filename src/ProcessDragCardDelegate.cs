/// <summary>
/// Called while a card of a list is dragged out of it; isFirst on the first call of a drag.
/// </summary>
public delegate void ProcessDragCardDelegate(CardTemplateComponent cardTemplate, bool isFirst);

/// <summary>
/// Called when the drag of a list card ends.
/// </summary>
public delegate void ProcessDragCardEndDelegate(CardTemplateComponent cardTemplate);
