/*
 * Builds a two-picture puzzle: two distinct random sprites are cut into the same grid. Each cell's
 * flag in rozmischennya decides which side shows which piece: either the first picture's piece
 * goes on the left grid and the second's on the right, or the reverse. Init picks the grid size
 * from a per-mode table, creates hidden pieces, randomizes every cell and calls Showpuzzle to
 * place them. ChangePieces flips one cell and animates the swap through GEffects.MoveTo. It
 * reports completion when every cell holds the same value. Awake stores the component in Instance
 * for other scripts to reach.
 */
using System;
using System.IO;
using Random=UnityEngine.Random;
using UnityEngine;
public class main : MonoBehaviour
		{
	 public static main Instance;	
	 
	 [HideInInspector]
	 public int
		countrows,
		countcolumns;
	 public GameObject
		parentobject;
	 public AudioClip
		clipfinish;
	 public Sprite[] gubkas;
	 [HideInInspector]
	 public GameObject
		[,]
		objects1,
		objects2;
	 [HideInInspector]
	 public int
		kilkist_malyunkiv,
		currenspriteindex1,
		currenspriteindex2,
		visota,
		shirina;
	 private float
		dx, 
		dy;
	 /// <summary>
	 /// Per cell, true puts the objects1 piece on the left and the objects2 piece on the right, and
	 /// false swaps them.
	 /// </summary>
	 private bool[,] rozmischennya;
	 /// <summary>
	 /// Top-left origins of the left and right grids in world units; pixel offsets dx and dy are
	 /// divided by 100 when added to them.
	 /// </summary>
	 private float
		x0livo,
		y0oboye,
		x0pravo,
		vidstupvid0x;
	 public GameObject prefab;
	 private bool animating = false;
	 [HideInInspector]
	 public bool firststart=true;
	 [HideInInspector]
	 public int puzzlecounter=0;
	 [HideInInspector]
	 public int modegame=0;
	/// <summary>
	/// Rows and columns per puzzle for modegame 1, indexed by puzzlecounter capped at 15; rozbivka2
	/// and rozbivka3 do the same for modes 2 and 3.
	/// </summary>
	[HideInInspector]
	 public int[,] rozbivka1 = new int[,] 
	 {
	 {1,2},{1,2},{1,3},
	 {1,4}, {1,4},
	 {2,3},{2,3},
	 {2,4},{2,4},{3,4},{3,4},
	 {3,4},{3,4},{3,4},{3,4},{3,4}
	 };
	 [HideInInspector]
	 public int[,] rozbivka2  = new int[,] 
	 {
	 {1,3},{1,4},{2,4},{2,4},{3,4},{3,4},{3,4},{4,4},
	 {4,4},{4,4},
	 {4,5},{4,5},{4,5},{5,5},{5,5},{5,5}
	 };
	 [HideInInspector]
	 public int[,] rozbivka3 = new int[,] 
	 {
	 {3,4},{3,4},{4,4},{4,5},{4,5},{5,5},{5,5},{5,5},{6,10},
	 {6,10},{6,10},
	 {6,10},{6,4},{5,5}
	 ,{5,5},{6,10}
	 };
	 	void Awake()
	{
		Instance=this;
	}
	
	public void ChangePieces(int row, int col) {		
		// The incoming row is mirrored, so a caller's row 0 addresses array row countrows-1.
		rozmischennya[countrows-row-1,col]=!rozmischennya[countrows-row-1,col];
		ShowPieceOfPuzzleByIndexes(countrows-row-1,col);
		if(puzzlecompleted()){
			AudioController.PlaySound(clipfinish,Vector3.zero);
			congratulations.Instance.Show();
		}
		}
	
	private void ShowPieceOfPuzzleByIndexes(int row,int col) {
		GameObject 
		go1,
		go2;
		if(rozmischennya[row,col]) {
	go1=objects1[row,col];
	go2=objects2[row,col];
			} 
			else {
	go1=objects2[row,col];
	go2=objects1[row,col];
			}
			// Both tweens clear the flag in their finish callbacks, so it drops as soon as the
			// first one ends.
			animating=true;
		
			GEffects.MoveTo(go1,0.2f,x0livo+col*dx/100,y0oboye-row*dy/100,0,null,()=>{animating=false;});
		
			

			GEffects.MoveTo(go2,0.2f,x0pravo+col*dx/100,y0oboye-row*dy/100,0,null,()=>{animating=false;});
		}

	    public bool IsAnimating() {
			return animating;
		}

	void Showpuzzle() {
		for(int i=0;i<countrows;i++) {
			for(int j=0;j<countcolumns;j++) {
		GameObject 
		go1,
		go2;
		if(rozmischennya[i,j]) {
	go1=objects1[i,j];
	go2=objects2[i,j];
			} 
			else {
	go1=objects2[i,j];
	go2=objects1[i,j];
			}
		go1.transform.position=new Vector2(x0livo+j*dx/100,y0oboye-i*dy/100);
		go2.transform.position=new Vector2(x0pravo+j*dx/100,y0oboye-i*dy/100);
		go1.GetComponent<SpriteRenderer>().enabled=true;
		go2.GetComponent<SpriteRenderer>().enabled=true;
			}
		}
}



	/// <summary>
	/// True when all cells are true or all are false, so each side shows one whole picture; e.g. a
	/// 2x2 grid of all false leaves decollect true.
	/// </summary>
	public bool puzzlecompleted() {
	bool collect, decollect;
	collect=true;
		decollect=true;
		for(int i=0;i<countrows;i++)
			for(int j=0;j<countcolumns;j++) {
				collect=collect&&rozmischennya[i,j];
				decollect=decollect&&!rozmischennya[i,j];
			}
			return collect||decollect;
	}
	/// <summary>
	/// Walks the current countrows by countcolumns, so it has to run before Init overwrites those
	/// sizes.
	/// </summary>
	public void DestroyObjects() {
		for(int i=0;i<countrows;i++)
			for(int j=0;j<countcolumns;j++) {
				// Release has destroyed them already when Init comes from the menu.
				if(objects1[i,j]) Destroy(objects1[i,j].GetComponent<SpriteRenderer>().sprite);
				if(objects2[i,j]) Destroy(objects2[i,j].GetComponent<SpriteRenderer>().sprite);
				Destroy(objects1[i,j]);
				Destroy(objects2[i,j]);
			}
	}
 	public void Init() {
	 // Cleanup runs only when firststart is false, using the previous grid's sizes.
	 if(!firststart)
	 	DestroyObjects();
 	 animating=false;
	 kilkist_malyunkiv=gubkas.Length;
	 // Example: modegame 1 with puzzlecounter 20 caps t at 15, giving rozbivka1[15], 3 rows by 4
	 // columns; any other modegame keeps the previous sizes.
	 int t=puzzlecounter;
	 if(modegame==1)
	 {
		if(t>15)
			t=15;
	 countrows=rozbivka1[t,0];
	 countcolumns=rozbivka1[t,1];
	 }
	 
	 if(modegame==2)
	 {
		 if(t>15)
			t=15;
			
	 countrows=rozbivka2[t,0];
	 countcolumns=rozbivka2[t,1];
	 }
	 
	 if(modegame==3)
	 {
		 if(t>15)
			t=15;
	 countrows=rozbivka3[t,0];
	 countcolumns=rozbivka3[t,1];
	 }
	 
	// Redraws until the second index differs from the first.
	currenspriteindex1=Random.Range(0,kilkist_malyunkiv);
	do
 	currenspriteindex2=Random.Range(0,kilkist_malyunkiv);
	while(currenspriteindex1==currenspriteindex2);
 	// Cell size in texture pixels, taken from the first sprite and used to cut both; e.g. a
 	// 400-pixel-wide sprite over 4 columns gives dx 100.
 	dx = Mathf.RoundToInt(gubkas[currenspriteindex1].rect.width/countcolumns);
 	dy = Mathf.RoundToInt(gubkas[currenspriteindex1].rect.height/countrows);
 	vidstupvid0x = 0.275f;

 	objects1 = new GameObject[countrows, countcolumns];
 	objects2 = new GameObject[countrows, countcolumns];
 	rozmischennya = new bool[countrows, countcolumns];

 	visota = 600; 
 	shirina = 420;

 	// With dx 100: -0.275 - 4 (integer 420/100) + 0.5 - 0.19 = -3.965, the centre of the left
 	// grid's first column.
 	x0livo =  -vidstupvid0x - shirina / 100 + dx / 200f-0.19f;
 	y0oboye = visota / 100f / 2f - dy / 200f+0.4f;
 	x0pravo = vidstupvid0x + dx / 200;
	
		  
 	for (int i = 0; i < countrows; i++)
 	{
 		for (int j = 0; j < countcolumns; j++)
 		{
			// Texture rows count up from the bottom, so row i is stored at countrows-i-1, making
			// array row 0 the top of the picture.
			objects1[countrows-i-1, j] = Instantiate(prefab) as GameObject;
 			objects2[countrows-i-1, j] = Instantiate(prefab) as GameObject;

 			objects1[countrows-i-1, j].GetComponent<SpriteRenderer>().sprite = Sprite.Create(gubkas[currenspriteindex1].texture, new Rect(j * dx, i * dy, dx, dy), new Vector2(0.5f, 0.5f));
			objects2[countrows-i-1, j].GetComponent<SpriteRenderer>().sprite = Sprite.Create(gubkas[currenspriteindex2].texture, new Rect(j * dx, i * dy, dx, dy), new Vector2(0.5f, 0.5f));
				 
			objects1[countrows-i-1, j].AddComponent<BoxCollider2D>();
			objects2[countrows-i-1, j].AddComponent<BoxCollider2D>();
			
 			// Pieces stay hidden until Showpuzzle positions and enables them.
 			objects1[countrows-i-1, j].GetComponent<SpriteRenderer>().enabled=false;
 			objects2[countrows-i-1, j].GetComponent<SpriteRenderer>().enabled=false;
			
			objects1[countrows-i-1, j].name="pre"+i+"a"+j;
 			objects2[countrows-i-1, j].name="pre"+i+"b"+j;
			
 			objects1[countrows-i-1, j].transform.parent = parentobject.transform;
 			objects2[countrows-i-1, j].transform.parent = parentobject.transform;
			
			// Each cell starts on a random side.
			if (Random.Range(0, 2) == 1)
				rozmischennya[i, j] = true;
			else
					 rozmischennya[i, j] = false;
		 }
	 }
	 // A grid that comes out already solved is discarded and rebuilt; puzzlecounter has not
	 // advanced yet, so the same size is used again.
	 if(puzzlecompleted())
	 {
		DestroyObjects();
		Init();
		return;
	 }
	 // Advances only for a grid that is actually shown, selecting the next size for the next Init.
	 puzzlecounter++;	 
	 Showpuzzle();
	 
 }}
