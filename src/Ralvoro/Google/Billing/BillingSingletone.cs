using UnityEngine;

namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// On first use makes a GameObject named after T that holds a T, and returns that T after.
	/// </summary>
	public class BillingSingletone<T> where T : MonoBehaviour
	{
		private static T s_instance;

		public static T instance
		{
			get
			{
				if (s_instance == null)
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return s_instance;
			}
		}
	}
}
