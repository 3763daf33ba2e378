using UnityEngine;

/// <summary>
/// Starts the game and shows one layout at a time: each controller's object is its layout.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public enum Scenes {
		Splash,
		Menu,
		Playground
	}

	// In the order of Scenes.
	public BaseController[] layouts;

	private BaseController current;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		InputManager.Instance.Init();
		ManagerGoogle.Instance.Init();

		foreach (BaseController layout in layouts)
			layout.gameObject.SetActive(false);

		LayoutTransition(Scenes.Splash);
	}

	void Update()
	{
		InputManager.Instance.Process();
		current.Process();
	}

	/// <summary>
	/// A transition to the layout that is showing builds it again.
	/// </summary>
	public void LayoutTransition(Scenes scene)
	{
		if (current != null)
		{
			current.Release();
			current.gameObject.SetActive(false);
		}

		InputManager.Instance.Release();

		current = layouts[(int)scene];
		current.gameObject.SetActive(true);
		current.Init();
	}
}
