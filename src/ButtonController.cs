/*
 * Turns touch input into button actions: a touch shows the pressed sprite and takes input focus,
 * and a release inside the collider plays the click sound and runs the action chosen by type.
 * Radio buttons keep is_enabled matched to the music or sound setting and pick between two sprite
 * pairs. Sprites 0 and 1 are the up and down images, and radio buttons also use 2 and 3 for the
 * off state.
 */
using UnityEngine;

public class ButtonController : InputBase
{

    public enum Button {
        Sounds,
        Music,
        Play,
        Play2,
        Play3,
        Settings,
        Pause,
        Resume,
        Menu,
        Restart,
		Purchase,
		RateNow,
		NoRate
    }

    /// <summary>
    /// Chooses which action OnButtonPress runs.
    /// </summary>
    public Button               type;
	public Sprite[]             sprites;
	/// <summary>
	/// When true, is_enabled selects the on or off sprite pair.
	/// </summary>
	public bool                 radio;
    public AudioClip            click_sound;
    public bool                 is_enabled = true;
	private SpriteRenderer		button_renderer;

    /// <summary>
    /// The renderer is cached here so that Init, called from Start or from other code, can set a
    /// sprite straight away.
    /// </summary>
    void Awake ()
    {
		button_renderer  = this.gameObject.GetComponent <SpriteRenderer>();
	}

	void Start ()
	{
		Init ();	
	}

	public void Init ()
	{
		if (radio)
		{
			// Only Music and Sounds read a stored setting; other radio types keep is_enabled as it
			// was set.
			if (type == Button.Music)	SwitchRadio (AudioController.IsMusicEnabled());
			if (type == Button.Sounds)	SwitchRadio (AudioController.IsSoundsEnabled());
		}
		ButtonUp ();
	}

	public void SetButtonState (bool enable)
	{
		is_enabled = enable;
		ButtonUp ();
	}

	void SwitchRadio (bool enable)
	{
		is_enabled = enable;
	}

	public void SoundsButton()
	{
		// The setting is read back after toggling, so the sprite shows the stored value.
		AudioController.EnableSounds (!AudioController.IsSoundsEnabled ());
		SetButtonState(AudioController.IsSoundsEnabled());
	}

	public void MusicButton()
	{
		AudioController.EnableMusic (!AudioController.IsMusicEnabled ());
		SetButtonState(AudioController.IsMusicEnabled());
	}

	public void PlayButton(int mode)
	{
        // The mode is 1, 2 or 3, coming from the Play, Play2 and Play3 cases.
        main.Instance.modegame=mode;
		GameManager.Instance.LayoutTransition (GameManager.Scenes.Playground);
	}

	public void SettingsButton()
	{

	}

	public void MenuButton()
	{
		// The congratulations object is destroyed only if it still exists, and puzzlecounter is
		// reset before going to the menu.
		if(!congratulations.Instance.getDestroyed()){
					congratulations.Instance.Destroy();
				}
		main.Instance.puzzlecounter=0;
		GameManager.Instance.LayoutTransition (GameManager.Scenes.Menu);
	}

	public void PauseButton()
	{

	}

	public void ResumeButton()
	{

	}

	public void RestartButton()
	{

	}

	public void RateNowButton()
	{
		RateMeDialog.Instance.RateNow();
	}

	public void NoRateButton()
	{
		RateMeDialog.Instance.RateLater();
	}

	public void PurchaseButton()
	{
		ManagerGoogle.Purchase("admob");
	}

	public void OnButtonPress ()
	{
		//Feedback Sound Effect
		if (click_sound != null)
	        AudioController.PlaySound(click_sound, default(Vector3));
	    else
	        print("WARNING: Click sound is not attached to button '" + gameObject.name + "'");
		
		switch (type)
		{
			case Button.Sounds:
				SoundsButton();
			break;
			
			case Button.Music:
				MusicButton();
			break;

			case Button.Play:
				PlayButton(1);
			break;

			case Button.Play2:
				PlayButton(2);
			break;

			case Button.Play3:
				PlayButton(3);
			break;
			
			case Button.Settings:
				SettingsButton();
			break;
			
			case Button.Menu:
				MenuButton();
			break;
			
			case Button.Pause:
				PauseButton();
			break;
			
			case Button.Resume:
				ResumeButton();
			break;
			
			case Button.Restart:
				RestartButton();
			break;

			case Button.Purchase:
				PurchaseButton();
			break;

			case Button.RateNow:
				RateNowButton();
			break;
			
			case Button.NoRate:
				NoRateButton();
			break;
		}
	}
	
	public void ButtonDown ()
	{
		// For example, a radio button with is_enabled false shows sprites[3] while pressed and
		// sprites[2] once released.
		if (radio)
			button_renderer.sprite = is_enabled ? sprites[1] : sprites[3];
		else
			button_renderer.sprite = sprites[1];
	}
	
	public void ButtonUp ()
	{
		if (radio)
			button_renderer.sprite = is_enabled ? sprites[0] : sprites[2];
		else
			button_renderer.sprite = sprites[0];
	}
	
	///////////
	//Inputs///
	///////////
	
	public override bool OnTouchDown (Vector2 point)
	{
		// Holding focus lets OnTouchMove and OnTouchUp keep tracking this button after the finger
		// leaves it.
		focus = true;
		InputManager.Instance.SetFocus (GetComponent <InputBase>());
		
		ButtonDown ();		
		return true;
	}
	
	public override bool OnTouchUp (Vector2 point)
	{
		if (focus)
		{
			focus = false;
			InputManager.Instance.RemoveFocus(GetComponent <InputBase>());
			ButtonUp ();
			// The action runs only if the finger is released inside the collider, so dragging off
			// cancels the press.
			if (gameObject.collider2D.OverlapPoint (point))	OnButtonPress();
		}
		return true;	
	}
	
	public override bool OnTouchMove (Vector2 point)
	{
		if (focus)		
		{
			// Moving back inside shows the pressed sprite again while focus is held.
			if (gameObject.collider2D.OverlapPoint (point))
				ButtonDown ();
			else
				ButtonUp ();
		}
		return true;
	}
	
	public override bool OnTouchExit (Vector2 point)
	{
		focus = false;
		InputManager.Instance.RemoveFocus(GetComponent <InputBase>());
		ButtonUp ();
		return true;
	}
}
