using UnityEngine;

namespace GarviLio
{
	/// <summary>
	/// Me is the object of type T that woke last.
	/// </summary>
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		protected void Awake()
		{
			MonoSingleton<T>.Me = (T)this;
		}

		public static T Me;
	}
}
