// Stand-in for the game's server: the tutorial's handler and the tutorial groups an account has
// finished.
using System.Collections.Generic;
using Shared.BaseSocketItem;
using Shared.Tutorial.CompleteTutorial;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>Tutorial group index and its result (TutorialResult), as CompleteTutorial reported them.</summary>
		public Dictionary<int, int> TutorialClears = new Dictionary<int, int>();
	}

	public static class StoryHandlers
	{
		[Handler]
		public static Response CompleteTutorial(Request request, Session session)
		{
			var response = new Response();
			Account account = session.Account;
			if (account == null)
			{
				response.BaseErrorCode = BaseErrorCode.Fail;
				response.MessageKey = ErrorMessageKey.SESSION_EXPIRED.ToString();
			}
			else if (account.TutorialClears.ContainsKey(request.SeqGroupIndex))
			{
				response.ErrorCode = ErrorCode.AlreadyCompleted;
			}
			else
			{
				account.TutorialClears.Add(request.SeqGroupIndex, request.TutorialResult);
			}
			return response;
		}
	}
}
