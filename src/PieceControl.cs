/*
 * Touch target for a puzzle piece. While the board animates, touches are ignored. Otherwise it
 * hides any live celebration effect. If the puzzle is complete, it returns to the playground; if
 * not, it passes its grid cell to main.Instance.ChangePieces. In both cases it then plays a click
 * sound.
 */
using UnityEngine;


public class PieceControl : InputBase
{
    public GameObject self;

    public static PieceControl Instance;

	public AudioClip clip;

    void Start()
    {

    }
    
    void Update()
    {

    }

	public override bool OnTouchDown (Vector2 point)
	{

	    if (main.Instance.IsAnimating())
	    {
           return false;
	    }

	    if (!congratulations.Instance.getDestroyed())
	    {
            congratulations.Instance.Destroy();
	    }

        int y;
        // Grid coordinates are single digits at index 3 and 5 of the object's name. For example, a
        // name whose fourth and sixth characters are 2 and 4 gives x=2, y=4. A name shorter than
        // six characters, or a non-digit at either index, throws.
        int x = System.Int32.Parse(self.name.Substring(3, 1));
        y = System.Int32.Parse(self.name.Substring(5, 1));

        if (main.Instance.puzzlecompleted())
        {
            // Integer Range(0, 10) excludes 10, so the rating prompt has a one-in-ten chance.
            if (Random.Range(0, 10) == 5){
                RateMeDialog.Instance.AskRate();
            }
            
            GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground);
        }
        else
        {
            main.Instance.ChangePieces(x, y);
        }

		AudioController.PlaySound(clip, new Vector3 ());

        return true;
	}

    public void Awake()
    {
        Instance = this;
    }
}
