using UnityEngine;

/// <summary>
/// One request sent to the server: its WWW, and whether its reply has been handled.
/// </summary>
public class ServiceRequest
{
	public WWW Www { get; set; }

	/// <summary>
	/// Set once the reply (or the failure) has been handed to the callbacks, or the request was dropped.
	/// </summary>
	public bool IsDone { get; set; }

	/// <summary>
	/// A null request (one dropped before sending) is not in progress.
	/// </summary>
	public static bool IsProgressing(ServiceRequest serviceRequest)
	{
		return serviceRequest != null && !serviceRequest.IsDone;
	}

	/// <summary>
	/// Drops the request: its reply is no longer waited for or handled.
	/// </summary>
	public void Dispose()
	{
		IsDone = true;
		if (PersistentScene.Static != null)
		{
			PersistentScene.Static.StopRequest(Www);
		}
	}
}
