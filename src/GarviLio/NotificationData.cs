/*
 * Holds a notice's title and message text, marked Serializable so Unity can store it.
 */
using System;

namespace GarviLio
{
	[Serializable]
	public class NotificationData
	{
		public string title;

		public string message;
	}
}
