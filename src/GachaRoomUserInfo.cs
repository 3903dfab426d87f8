/*
 * Plain public-field holder for a room user's login id, nickname and card.
 */
using UnityEngine;
using Shared.DataClass;

public class GachaRoomUserInfo
{
	public string LoginId;
	public string NickName;
	public ShowCardInfo CardInfo;
}
