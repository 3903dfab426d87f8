/*
 * Plain holder for a joined user's login ID, nickname and shown card.
 */
using Shared.DataClass;

public class GachaJoinedUser
{
    public string LoginId { set; get; }
    public string NickName { set; get; }

    public ShowCardInfo CardInfo { set; get; }
}
