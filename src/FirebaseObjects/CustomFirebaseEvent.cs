/*
 * A name and value pair that CustomEventLogger prints as one analytics line.
 */
namespace FirebaseObjects
{
	public class CustomFirebaseEvent
	{
		public CustomFirebaseEvent(string eventName, string eventValue)
		{
			this.eventName = eventName;
			this.eventValue = eventValue;
		}

		public string eventName;

		public string eventValue;
	}
}
