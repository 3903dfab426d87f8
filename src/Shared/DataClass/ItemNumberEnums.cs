namespace Shared.DataClass
{
    /// <summary>
    /// Item numbers counted in the item list. Ticket numbers equal their ItemIconEnum values (see
    /// ItemData.IsTicket).
    /// </summary>
    public enum Item
    {
        CubeTicket = (int)ItemIconEnum.TicketGacha,
    }

    /// <summary>
    /// The item that pays for a world boss attack before cash does.
    /// </summary>
    public enum ItemGroupType
    {
        Cash = (int)ItemIconEnum.TicketWBoss,
    }
}
