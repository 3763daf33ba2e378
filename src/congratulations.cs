/*
 * Pools and plays a celebration effect of confetti and bubbles. CreateConfettiesAndBubbles
 * instantiates both pools inactive under Congratwindow, and Show displays nothing until that has
 * run. Show alternates between raising bubbles from below and scattering confetti above, with
 * random positions and velocities. Update watches one tracked piece and hides everything once it
 * passes a y limit. Objects are deactivated rather than destroyed, so each Show reuses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class congratulations : InputBase
{
    public List<Sprite> ConfetiSprites = new List<Sprite>(); 
    public List<Sprite> BubbleSprites = new List<Sprite>();
    public GameObject Congratwindow;
    [HideInInspector]public List<GameObject> ConfetiMass = new List<GameObject>();
    [HideInInspector]public List<GameObject> BubblesMass = new List<GameObject>(); 

    public static congratulations Instance;

    public GameObject Confeta;
    public GameObject Bubble;
    
    private bool destroyed;
    /// <summary>
    /// Starts false, so the first Show plays bubbles. It flips after each Show, so in Update a true
    /// value means bubbles are live and false means confetti.
    /// </summary>
    private bool iskonfetties;

    /// <summary>
    /// Indexes of the pieces Update watches: maxindex is the highest-starting bubble and minindex
    /// the lowest-starting confetto.
    /// </summary>
    private int maxindex;
    private int minindex;
    private float maxy;
    private float miny;
    /// <summary>
    /// Pool sizes fixed in CreateConfettiesAndBubbles, which Confeti and Bubbles use as their loop
    /// bounds.
    /// </summary>
    private int kilkbubbles;
    private int kilkconfetties;

    public bool getDestroyed()
    {
        return destroyed;
    }

    public void CreateConfettiesAndBubbles()
    {
        // Integer Range excludes its maximum, so each pool holds 200 to 399 objects.
        kilkconfetties = UnityEngine.Random.Range(200, 400);
        for (int i = 0; i < kilkconfetties; i++)
        {
            float x = UnityEngine.Random.Range(-7.5f, 4);
            float y = UnityEngine.Random.Range(4f, 10f);
            int zet = UnityEngine.Random.Range(0, ConfetiSprites.Count);
            GameObject conf = (GameObject)GameObject.Instantiate(Confeta);
            ConfetiMass.Add(conf);
            // ConfetiSprites must not be empty, since Range(0, 0) returns 0, which is out of range
            // for an empty list.
            ConfetiMass[i].GetComponent<SpriteRenderer>().sprite = ConfetiSprites[zet];
            conf.transform.parent = Congratwindow.transform;
            conf.SetActive(false);
        }


        kilkbubbles = UnityEngine.Random.Range(200, 400);
        for (int i = 0; i < kilkbubbles; i++)
        {
            float x = UnityEngine.Random.Range(-6.5f, 7.5f);
            float y = UnityEngine.Random.Range(-15f, -4f);
            int zet = UnityEngine.Random.Range(0, BubbleSprites.Count);
            GameObject bubbl = (GameObject)GameObject.Instantiate(Bubble);
            BubblesMass.Add(bubbl);
            BubblesMass[i].GetComponent<SpriteRenderer>().sprite = BubbleSprites[zet];
            bubbl.transform.parent = Congratwindow.transform;
            Vector2 velocity = new Vector2(UnityEngine.Random.Range(0.1f, 0.8f), UnityEngine.Random.Range(0.1f, 1.5f));
            bubbl.GetComponent<Rigidbody2D>().velocity = -velocity;
            bubbl.GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(-180, 180);
            bubbl.SetActive(false);
        }
    }

    public void Show()
    {
       
            if (iskonfetties)
            {
                Confeti();
            }
            else
            {
                Bubbles();
            }
        

        iskonfetties = !iskonfetties;
    }

    public void Hide()
    {
        
    }

    void Awake()
    {
        Instance = this;
    }

    private void Confeti()
    {
        maxindex = 0;
        maxy = 0;
        minindex = 0;
        // Both extremes start outside the 4..10 spawn band, so the first piece sets both. For
        // example, y values 6, 9 and 4.5 leave maxindex 1 and minindex 2.
        miny = 100;
        destroyed = false;
        for (int i = 0; i < kilkconfetties; i++)
        {
            float x = UnityEngine.Random.Range(-7.5f, 6);
            float y = UnityEngine.Random.Range(4f, 10f);
            Vector3 pos = Vector3.zero;
            pos.x = x;
            pos.y = y;
            if (y > maxy)
            {
                maxindex = i;
                maxy = y;
            }
            if (y < miny)
            {
                minindex = i;
                miny = y;
            }
            ConfetiMass[i].transform.position = pos;        
            ConfetiMass[i].SetActive(true);
            Vector2 velocity = new Vector2(UnityEngine.Random.Range(0.1f, 0.8f), UnityEngine.Random.Range(0.1f, 1.5f));
            ConfetiMass[i].GetComponent<Rigidbody2D>().velocity = velocity;
            ConfetiMass[i].GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(-180, 180);
        }
    }


   private void Bubbles()
    {
        maxindex = 0;
        // Starting at -100, below the -15..-4 band, makes the first bubble the tracked one until a
        // higher bubble replaces it.
        maxy = -100;
        destroyed = false;
        for (int i = 0; i < kilkbubbles; i++)
        {
            float x = UnityEngine.Random.Range(-6.5f, 7.5f);
            float y = UnityEngine.Random.Range(-15f, -4f);
            Vector3 pos = Vector3.zero;
            pos.x = x;
            pos.y = y;
            if (y > maxy)
            {
                maxindex = i;
                maxy = y;
            }
            BubblesMass[i].transform.position = pos;
            BubblesMass[i].SetActive(true);
            Vector2 velocity = new Vector2(UnityEngine.Random.Range(0.1f, 0.8f), UnityEngine.Random.Range(0.1f, 1.5f));
            BubblesMass[i].GetComponent<Rigidbody2D>().velocity = velocity;
            BubblesMass[i].GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(-180, 180);
        }
    }

    /// <summary>
    /// Only deactivates the pooled objects, so they can be shown again. Setting destroyed stops
    /// Update from calling this again and tells PieceControl that nothing is live. The flag starts
    /// false, so PieceControl's first touch calls this even before any Show.
    /// </summary>
    public void Destroy()
    {
        foreach (var b in ConfetiMass)
        {
            b.SetActive(false);
        }
        foreach (var b in BubblesMass)
        {
            b.SetActive(false);
        }
        destroyed = true;
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Because && binds tighter than ||, there are two cases. Either bubbles are live and the
        // tracked bubble is above y 20, or confetti is live and the tracked confetto is below y
        // -20. The Count checks keep the index valid before the pools exist.
        if (iskonfetties && BubblesMass.Count > 0 && !destroyed && BubblesMass[maxindex].transform.position.y > 20 || !iskonfetties && ConfetiMass.Count > 0 && !destroyed  && ConfetiMass[minindex].transform.position.y < -20)
        {
            Destroy();
        }
	}
}
