/*
 * Turns the first touch of each frame into calls on InputBase components. After Init has created
 * the focus list, Process sends the touch phase to each listed object that reports itself focused.
 * It then raycasts at the touch point and sends the phase to the hit object only if that object is
 * not focused, so the two paths do not reach the same object in the same state. It also keeps the
 * world-space touch position and its change since the previous Process call, and LockListener
 * pauses all of this.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour
{
	public static InputManager Instance;

	public LayerMask touchInputMask;

	/// <summary>
	/// Null until Init runs, so SetFocus, HasFocusedObjects and Process need Init first. Duplicates
	/// are allowed, and Remove drops only one copy.
	/// </summary>
	private List<InputBase> focused;

	private Vector2 touchPosition;
	private Vector2 prevTouchPosition;
	private Vector2 deltaPosition;

	private bool lockTouchListener;

	void Awake()
	{
		Instance = this;
	}

	public void Init()
	{
		focused = new List<InputBase>();
		lockTouchListener = false;
		touchPosition = new Vector2();
		prevTouchPosition = new Vector2();
		deltaPosition = new Vector2();
	}

	public void Release()
	{
		focused.Clear();
		lockTouchListener = false;
	}

	public void LockListener(bool _lock)
	{
		lockTouchListener = _lock;
	}

	public bool IsListenerLocked()
	{
		return lockTouchListener;
	}

	public Vector2 GetTouchPosition()
	{
		return touchPosition;
	}

	public Vector2 GetDeltaPosition()
	{
		return deltaPosition;
	}

	public bool HasFocusedObjects()
	{
		return (focused.Count > 0);
	}

	public void SetFocus(InputBase _focus)
	{
		focused.Add(_focus);
	}

	public void RemoveFocus (InputBase _focus)
	{
		focused.Remove (_focus);
	}

	public void ClearFocus()
	{
		focused.Clear();
	}

	private void CheckTouch(TouchPhase phase, Vector3 position)
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(position);

		// A raycast with a zero direction acts as a point query for a collider under the world
		// point on the touchInputMask layers.
		RaycastHit2D hit = Physics2D.Raycast(p, Vector2.zero, 20, touchInputMask);
		if (hit.collider != null)
		{
			GameObject touchedObject = hit.transform.gameObject;
			InputBase input = touchedObject.GetComponent<InputBase>();
			
			if (input)
			{
                Touch(input, phase, hit.point);
			}
		}
	}

	private bool Touch(InputBase input, TouchPhase phase, Vector2 point, bool focus = false)
	{
		bool result = false;

		// Only an input whose focus state matches the caller's flag is dispatched. Exactly one
		// handler matches each phase, and both callers ignore the result.
		if (input != null && input.IsFocused () == focus)
		{
            if (phase == TouchPhase.Began)
            {
                result = input.OnTouchDown(point);
            }

			if (phase == TouchPhase.Ended)
			{
                result = input.OnTouchUp(point);
			}

			if (phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
            {
                result = input.OnTouchMove(point);
            }

			if (phase == TouchPhase.Canceled)
			{
                result = input.OnTouchExit(point);
			}
		}

		return result;
	}

	private void FocusedItems()
	{
		// With no touch, phase stays Began and the method does nothing, so focused items only ever
		// receive Moved, Stationary, Ended and Canceled.
		TouchPhase phase = TouchPhase.Began;
		Vector3 position = new Vector3 ();

		if (Input.touchCount > 0)
		{
			Touch theTouch = Input.GetTouch(0);
			phase = theTouch.phase;
			position = theTouch.position;
		}

		position = Camera.main.ScreenToWorldPoint(position);

		if (phase != TouchPhase.Began)
		{
			// Iterates backwards so that a handler calling RemoveFocus on itself does not cause
			// the next entry to be skipped.
			for (int i = focused.Count - 1; i >= 0; --i)
			{
				InputBase input = focused[i];
				Touch(input, phase, position, true);
			}

			return;
		}
	}

	public void Process()
	{
		prevTouchPosition = touchPosition;

		// While locked, touchPosition is not refreshed and deltaPosition keeps whatever value it
		// had before.
		if (lockTouchListener)
		{
			return;
		}

		FocusedItems ();

		if (Input.touchCount > 0)
		{
			Touch theTouch = Input.GetTouch(0);
			CheckTouch(theTouch.phase, theTouch.position);

			touchPosition = Camera.main.ScreenToWorldPoint(theTouch.position);
		}

		// Without a touch, touchPosition is unchanged, so the delta is zero. For example, a
		// previous position of (1,2) and a touch mapped to (3,5) give (2,3).
		deltaPosition = touchPosition - prevTouchPosition;
	}
}
