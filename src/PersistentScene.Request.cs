/*
 * Waits on a sent WWW request as a coroutine and turns its reply into either the typed response or
 * a made-up network failure. It then hands that response to the success callback, to the error
 * popup and failure callback, or to the serial-failure handler. While waiting, the coroutine keeps
 * the WWW in _currentWwwList and shows the loading panel. It marks the ServiceRequest done when it
 * finishes, so ServiceRequest.IsProgressing reads false afterwards. SerialRequestFailureCount is
 * shared across requests: transport failures raise it and any parsed reply resets it. The typed
 * overloads at the end only fix the generic parameters and forward.
 */
using System;
using System.Collections;
using Shared;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The reply side of the server requests (RequestToServer builds and sends them): the reply is
/// the JSON text of the service's Response, short keys as its deserializer reads them. B (the
/// BaseErrorCode name) Success goes to the success callback, anything else to the failure one;
/// a request that fails in transport, times out (MaxReqesutWaitSec) or brings back no readable
/// reply fails as NETWORK_UNABLE and counts toward MaxSerialRequestFailureCount.
/// </summary>
public partial class PersistentScene
{
	private IEnumerator RequestToServerCoroutine<T>(ServiceRequest serviceRequest, OnResponseSuccess<T> onResponseSuccess, OnResponseFail<T> onResponseFail, RequestToServerArgs requestToServerArgs) where T : BaseSocketItem.BaseResponse, new()
	{
		WWW www = serviceRequest.Www;
		this._currentWwwList.Add(www);

		// The loading panel is shown unless the caller set HideLoadingPanel, and the same flag
		// decides the hide below, so the show and hide stay paired.
		bool showLoadingPanel = (requestToServerArgs & RequestToServerArgs.HideLoadingPanel) != RequestToServerArgs.HideLoadingPanel;
		if (showLoadingPanel)
		{
			this.ShowLoadingPanel();
		}

		// Stamped before the wait, so the record passed to ProcessBaseResponse carries the time
		// the request started, not the time the reply arrived.
		ClientSideResponse clientResponse = new ClientSideResponse { RequestTime = DateTime.Now };
		float startTime = Time.realtimeSinceStartup;
		// Leaves the wait when the WWW finishes, when the caller disposes the request, or when
		// MaxReqesutWaitSec of real time passes. realtimeSinceStartup ignores Time.timeScale, so a
		// paused game still times out.
		while (!www.isDone && !serviceRequest.IsDone && Time.realtimeSinceStartup - startTime < PersistentScene.MaxReqesutWaitSec)
		{
			yield return null;
		}

		// Hidden before the dispose check so that a dropped request does not leave the panel up.
		if (showLoadingPanel)
		{
			this.HideLoadingPanel();
		}

		// Disposed by its caller: the reply is no longer wanted.
		if (serviceRequest.IsDone)
		{
			// A disposed request calls no callback and counts no failure, because Dispose already
			// set IsDone.
			this._currentWwwList.Remove(www);
			yield break;
		}

		T response = null;
		// A timed-out WWW is not done, so it falls to the else branch and logs "timeout" instead
		// of an error.
		if (www.isDone && string.IsNullOrEmpty(www.error))
		{
			string cookie = PersistentScene.GetCookie(www);
			// A reply without a cookie keeps the previous one in _cookie.
			if (cookie != null)
			{
				this._cookie = cookie;
			}
			// Text that cannot be parsed is treated like a transport failure: response stays null
			// and is made up below.
			if (!JsonDeserializer.ParseJsonObject<T>(www.text, out response))
			{
				response = null;
			}
		}
		else
		{
			DebugWrapper.Log("[Response] failed: " + www.url + " " + (www.isDone ? www.error : "timeout"));
		}
		this.StopRequest(www);

		bool failedInTransport = response == null;
		if (failedInTransport)
		{
			// The made-up reply carries Fail and NETWORK_UNABLE, so the failure path shows the
			// network error through the same MessageKey lookup that server errors use.
			response = new T
			{
				BaseErrorCode = BaseSocketItem.BaseErrorCode.Fail,
				MessageKey = BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE.ToString(),
			};
			// Consecutive transport failures add up here; with a limit of 3, the third failure in
			// a row goes to FailureSerialRequest.
			++this.SerialRequestFailureCount;
		}
		else
		{
			// Any parsed reply resets the count, even one with a server error code, so only an
			// unbroken run of network failures reaches the limit.
			this.SerialRequestFailureCount = 0;
			this.RecentResponseSuccess = DateTime.Now;
			// Mission handling is passed as true unless the caller set HandleMissionManually.
			bool handleMission = (requestToServerArgs & RequestToServerArgs.HandleMissionManually) != RequestToServerArgs.HandleMissionManually;
			// Runs only for parsed replies and before any callback, so the callbacks run after
			// whatever ProcessBaseResponse applied.
			this.ProcessBaseResponse(clientResponse, response, handleMission);
		}

		// The finally marks the request done even if a callback throws.
		try
		{
			if (response.BaseErrorCode == BaseSocketItem.BaseErrorCode.Success)
			{
				if (onResponseSuccess != null)
				{
					onResponseSuccess(response);
				}
			}
			else if (failedInTransport && this.SerialRequestFailureCount >= PersistentScene.MaxSerialRequestFailureCount)
			{
				// Handling of this failure is deferred into FailureSerialRequest's callback
				// instead of running now. Server errors never take this branch, because their
				// parsed reply reset the count.
				this.FailureSerialRequest(() => this.HandleFailedResponse(response, onResponseFail, requestToServerArgs));
			}
			else
			{
				this.HandleFailedResponse(response, onResponseFail, requestToServerArgs);
			}
		}
		finally
		{
			serviceRequest.IsDone = true;
		}
	}

	/// <summary>
	/// The error popup (unless HideErrorPanel: the caller shows its own), then the failure callback.
	/// </summary>
	private void HandleFailedResponse<T>(T response, OnResponseFail<T> onResponseFail, RequestToServerArgs requestToServerArgs) where T : BaseSocketItem.BaseResponse
	{
		// The popup text comes from MessageKey and MessageArg through
		// UtilityLocalize.GetErrorMessage, and the popup shows before the failure callback runs.
		if ((requestToServerArgs & RequestToServerArgs.HideErrorPanel) != RequestToServerArgs.HideErrorPanel)
		{
			this.ShowErrorPopup(UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg));
		}
		if (onResponseFail != null)
		{
			onResponseFail(response);
		}
	}

	// RequestToServer for the services whose callers pass untyped callbacks (a lambda or null), from
	// which the generic method can't infer the response type: each names its own.

	public static ServiceRequest RequestToServer(Shared.RegisterAccount.Request request, OnResponseSuccess<Shared.RegisterAccount.Response> onResponseSuccess = null, OnResponseFail<Shared.RegisterAccount.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.DailyCheck.Request request, OnResponseSuccess<Shared.DailyCheck.Response> onResponseSuccess = null, OnResponseFail<Shared.DailyCheck.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.DailyCheck.Request, Shared.DailyCheck.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.ReceiveNewUserCard.Request request, OnResponseSuccess<Shared.ReceiveNewUserCard.Response> onResponseSuccess = null, OnResponseFail<Shared.ReceiveNewUserCard.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.ReceiveNewUserCard.Request, Shared.ReceiveNewUserCard.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.AccelEggInfo.Request request, OnResponseSuccess<Shared.AccelEggInfo.Response> onResponseSuccess = null, OnResponseFail<Shared.AccelEggInfo.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.AccelEggInfo.Request, Shared.AccelEggInfo.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.AccelEgg.Request request, OnResponseSuccess<Shared.AccelEgg.Response> onResponseSuccess = null, OnResponseFail<Shared.AccelEgg.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.AccelEgg.Request, Shared.AccelEgg.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.ItemUse.Request request, OnResponseSuccess<Shared.ItemUse.Response> onResponseSuccess = null, OnResponseFail<Shared.ItemUse.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.ItemUse.Request, Shared.ItemUse.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.CheatZone.Request request, OnResponseSuccess<Shared.CheatZone.Response> onResponseSuccess = null, OnResponseFail<Shared.CheatZone.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.CheatZone.Request, Shared.CheatZone.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.CheatSummonMonster.Request request, OnResponseSuccess<Shared.CheatSummonMonster.Response> onResponseSuccess = null, OnResponseFail<Shared.CheatSummonMonster.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.CheatSummonMonster.Request, Shared.CheatSummonMonster.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.CheatEndlessArea.Request request, OnResponseSuccess<Shared.CheatEndlessArea.Response> onResponseSuccess = null, OnResponseFail<Shared.CheatEndlessArea.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.CheatEndlessArea.Request, Shared.CheatEndlessArea.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}

	public static ServiceRequest RequestToServer(Shared.CheatBooster.Request request, OnResponseSuccess<Shared.CheatBooster.Response> onResponseSuccess = null, OnResponseFail<Shared.CheatBooster.Response> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
	{
		return RequestToServer<Shared.CheatBooster.Request, Shared.CheatBooster.Response>(request, onResponseSuccess, onResponseFail, requestToServerArgs);
	}
}
