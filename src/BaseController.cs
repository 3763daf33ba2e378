using UnityEngine;

/// <summary>
/// Controller of a layout: GameManager calls Init when the layout shows, Process each frame while
/// it shows and Release before it hides.
/// </summary>
public class BaseController : MonoBehaviour
{
	public virtual void Init()
	{
	}

	public virtual void Release()
	{
	}

	public virtual void Process()
	{
	}
}
