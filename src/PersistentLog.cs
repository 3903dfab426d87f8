using Shared.Classes;
using Shared.DataClass;

/// <summary>
/// The client's support log: a dump of the session state into the log, and the inquiry mail. There
/// is no mail service here, so SendMail only logs what it would send.
/// </summary>
public class PersistentLog
{
	public static void SendMail(string email, string nickName, int category, string title, string content)
	{
		DebugWrapper.Log("PersistentLog", string.Format("inquiry mail not sent: {0} / {1} / {2} / {3}", email, nickName, category, title), "mail");
	}

	public void Dump(ConfigData configData, AccountInfo accountInfo, string tag)
	{
		DebugWrapper.Log("PersistentLog", string.Format("dump {0}: version {1}, server {2}, login id {3}",
			tag,
			configData != null ? configData.Version : string.Empty,
			PersistentScene.CurrentServerRequestUrl,
			accountInfo != null ? accountInfo.LoginId : string.Empty), "dump");
	}
}
