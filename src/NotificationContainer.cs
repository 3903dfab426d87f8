using System;
using System.Collections.Generic;
using Shared.PushNotification;

/// <summary>
/// The push notifications received while playing, queued until a popup slot shows them.
/// </summary>
public class NotificationContainer
{
	public class QueuedNotification
	{
		public PushType Type { get; set; }

		public string Value { get; set; }

		/// <summary>
		/// Real time (seconds since start) when it was queued.
		/// </summary>
		public float ReceivedTime { get; set; }

		public bool Showed { get; set; }
	}

	private readonly List<QueuedNotification> _queue = new List<QueuedNotification>();

	private float _currentTime;

	public void AddToQueue(PushType type, string value)
	{
		lock (_queue)
		{
			_queue.Add(new QueuedNotification { Type = type, Value = value, ReceivedTime = _currentTime });
		}
	}

	/// <summary>
	/// A type name that is no PushType is dropped.
	/// </summary>
	public void AddToQueue(string type, string value)
	{
		PushType pushType;
		if (Enum.TryParse(type, true, out pushType))
		{
			AddToQueue(pushType, value);
		}
	}

	/// <summary>
	/// Keeps the clock the queue stamps new notifications with (PersistentScene, every frame).
	/// </summary>
	public void UpdateNotifyTimeValid(float currentTime)
	{
		_currentTime = currentTime;
	}

	/// <summary>
	/// The oldest notification not shown yet, now marked shown; null when there is none.
	/// </summary>
	public QueuedNotification GetNotificationNotShowed(float currentTime)
	{
		lock (_queue)
		{
			QueuedNotification notification = _queue.Find(queued => !queued.Showed);
			if (notification != null)
			{
				notification.Showed = true;
			}
			return notification;
		}
	}

	/// <summary>
	/// Forgets the notifications already shown.
	/// </summary>
	public void RefreshNotification()
	{
		lock (_queue)
		{
			_queue.RemoveAll(queued => queued.Showed);
		}
	}
}
