using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens over game time, run as coroutines of the GEffects object that the scene holds.
/// </summary>
public class GEffects : MonoBehaviour
{
	public static GEffects Instance;

	void Awake()
	{
		Instance = this;
	}

	public static void MoveTo(GameObject target, float time, float x, float y, float z, Callback onStart, Callback onFinish)
	{
		Instance.StartCoroutine(Instance.Tween(target, TRANSITION_TYPE.POSITION, time, new Vector3(x, y, z), onStart, onFinish));
	}

	IEnumerator Tween(GameObject target, TRANSITION_TYPE type, float time, Vector3 to, Callback onStart, Callback onFinish)
	{
		Vector3 from = target.transform.position;

		if (onStart != null)
			onStart();

		for (float t = 0; t < time; t += Time.deltaTime)
		{
			if (type == TRANSITION_TYPE.POSITION)
				target.transform.position = from + (to - from) * (t / time);
			yield return null;
		}

		target.transform.position = to;

		if (onFinish != null)
			onFinish();
	}
}
