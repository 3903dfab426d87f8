using System.Collections;
using Shared.DataClass;

/// <summary>
/// Handles a client event (PersistentScene.HandleClientEvent runs each listener's coroutine in turn).
/// </summary>
public interface IClientEventListner
{
	IEnumerator OnClientEvent(ClientEventType eventType, IClientEventData eventData, AccountInfo accountInfo);
}
