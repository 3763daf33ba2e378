/*
 * Plays the puzzle game through scripted frames and touches, then checks the host's screen
 * listing, its log lines and the public state of the game's singletons. Every test begins with
 * Start or Scene.Load and then drives input with Touch and Tap. Those helpers turn world positions
 * into screen points and advance one frame for each touch phase. Tests that need settings kept
 * across launches pass a temporary prefs file to Start and delete it at the end.
 */
using System.IO;
using System.Linq;
using Ralvoro.Google.Billing;
using UnityEngine;
using Xunit;

// Each test loads the example's scene and plays it through the engine stand-in: frames, and touches
// at the screen points of what it shows.
public class GameTests
{
	/// <summary>
	/// Frame length used by every helper, so Frames(0.2f) runs about six frames.
	/// </summary>
	const float Step = 1 / 30f;
	/// <summary>
	/// Exact log line expected each time the rate dialog opens the store page.
	/// </summary>
	const string RateUrl = "url: market://details?id=com.ralvoro.puzzle";

	static void Frames(float seconds)
	{
		// Counts up in whole steps, so the time rounds up to full frames, and zero or a negative
		// time runs no frame.
		for (float t = 0; t < seconds; t += Step) Host.Frame(Step);
	}

	static void Touch(TouchPhase phase, Vector3 world)
	{
		// Only x and y reach the host, so depth is dropped after projection through the main
		// camera.
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		Host.Touch(phase, p.x, p.y);
		// Each phase gets its own frame, so the game sees began and ended in separate updates.
		Host.Frame(Step);
	}

	static void Tap(Vector3 world)
	{
		Touch(TouchPhase.Began, world);
		Touch(TouchPhase.Ended, world);
	}

	static void Tap(string name)
	{
		// GameObject.Find returns null for a name that is not in the scene, and the transform
		// access then throws.
		Tap(GameObject.Find(name).transform.position);
	}

	// Loads the scene and waits past the splash, onto the menu.
	static void Start(string prefsFile = null)
	{
		Scene.Load(prefsFile);
		// The splash test sees the splash at 1.5 s and not at 2.1 s, so 2.5 s lands on the menu.
		Frames(2.5f);
	}

	static string[] Screen()
	{
		// One object per line, in the form "Name at (x, y) shows picture".
		return Host.Listing().Split('\n');
	}

	static bool Shows(string name)
	{
		// Prefix match, so "Bubble" also matches "Bubble(Clone) x".
		return Screen().Any(l => l.StartsWith(name));
	}

	static int Count(string line)
	{
		// Whole-line equality, so partial matches are not counted.
		return Host.log.Count(l => l == line);
	}

	// The pictures that the left board shows, one per piece.
	static string[] LeftBoard()
	{
		// For "pre at (320, 400) shows p1", splitting on '(' and ',' gives "320" at index 1, which
		// is under 500, so "p1" is kept.
		return Screen().Where(l => l.StartsWith("pre") && int.Parse(l.Split('(', ',')[1]) < 500).Select(l => l.Split(' ').Last()).ToArray();
	}

	static void TapPiece()
	{
		Tap(main.Instance.objects1[0, 0].transform.position);
	}

	// Taps each piece of the first picture that sits on the right board, waiting out each move.
	static void Solve()
	{
		// A piece with x above zero sits on the right board. Waiting 0.3 s outlasts the 0.2 s
		// move, so the next tap is not dropped.
		foreach (GameObject piece in main.Instance.objects1)
			if (piece.transform.position.x > 0)
			{
				Tap(piece.transform.position);
				Frames(0.3f);
			}
	}

	[Fact]
	public void StartShowsTheSplashThenTheMenuAndStartsServiceBillingAndBanner()
	{
		// The flag is static and may be left set by an earlier test, so it is cleared to prove
		// this load sets it.
		Billing.s_isInited = false;
		Scene.Load(null);
		Frames(1.5f);
		Assert.True(Shows("SplashLayout"));
		// The whole log is compared, so order matters and any extra line fails the test.
		Assert.Equal(new[] { "android: service registered, game id 47", "android: service started", "store: connected", "ads: banner shown" }, Host.log);
		Assert.True(Billing.s_isInited);
		Frames(0.6f);
		Assert.False(Shows("SplashLayout"));
		Assert.Contains("MenuLayout at (500, 400) shows menu_background", Screen());
	}

	[Fact]
	public void FirstMenuVisitPlaysLoopingMusicAndPreparesEffectsAndEachVisitShowsAnAd()
	{
		Start();
		Assert.True(congratulations.Instance.ConfetiMass.Count >= 200 && congratulations.Instance.BubblesMass.Count >= 200);
		Tap("Play");
		Tap("Menu");
		Assert.Equal(1, Count("play: menu_music (loop)"));
		// One full-screen ad for each menu visit: one at start and one on return.
		Assert.Equal(2, Count("ads: full-screen ad shown"));
	}

	[Theory]
	[InlineData("Play", 1, 2)]
	[InlineData("Play2", 1, 3)]
	[InlineData("Play3", 3, 4)]
	public void PlayOpensTheModesFirstGridOfTwoPicturesScrambled(string button, int rows, int columns)
	{
		Start();
		Tap(button);
		Assert.Equal(new[] { rows, columns }, new[] { main.Instance.countrows, main.Instance.countcolumns });
		Assert.Equal(rows * columns, LeftBoard().Length);
		Assert.Equal(2, LeftBoard().Distinct().Count());
	}

	[Fact]
	public void TapSwapsThePieceAndItsPairInAFifthOfASecondAndTapsDuringTheMoveAreIgnored()
	{
		Start();
		Tap("Play3");
		main game = main.Instance;
		// The second piece is the first piece's pair, and the third is an unrelated piece that
		// must not move.
		GameObject piece = game.objects1[0, 0], pair = game.objects2[0, 0], other = game.objects1[1, 1];
		Vector3 from = piece.transform.position, to = pair.transform.position, still = other.transform.position;
		Tap(from);
		Assert.True(game.IsAnimating());
		// This tap falls during the move and must be ignored.
		Tap(still);
		Frames(0.2f);
		Assert.False(game.IsAnimating());
		Assert.Equal(new[] { to, from, still }, new[] { piece.transform.position, pair.transform.position, other.transform.position });
		Assert.Equal(1, Count("sound: tap"));
	}

	[Fact]
	public void SolvedBoardsPlayTheFinishSoundAndAlternateBubblesAndConfettiThatEndByThemselvesOrOnTheNextTap()
	{
		Start();
		Tap("Play");
		Solve();
		Assert.Equal(1, Count("sound: finish"));
		Assert.True(Shows("Bubble(Clone) x"));
		Frames(4);
		Assert.False(Shows("Bubble"));
		TapPiece();
		Solve();
		Assert.True(Shows("Confeta(Clone) x"));
		Frames(4);
		Assert.False(Shows("Confeta"));
		TapPiece();
		Solve();
		Assert.True(Shows("Bubble(Clone) x"));
		TapPiece();
		Assert.False(Shows("Bubble"));
	}

	[Fact]
	public void TapOnASolvedBoardBuildsTheModesNextLevel()
	{
		Start();
		Tap("Play2");
		Solve();
		TapPiece();
		Assert.Equal(new[] { 1, 4, 2 }, new[] { main.Instance.countrows, main.Instance.countcolumns, main.Instance.puzzlecounter });
		Assert.Equal(2, LeftBoard().Distinct().Count());
	}

	[Fact]
	public void LevelsTakeTheirModesSizesThePastLevel15TheLastRowAndNeverStartSolved()
	{
		Start();
		Tap("Play");
		main game = main.Instance;
		// Each case is {mode, level, rows, columns}; for example, mode 1 at level 20 expects 3 by
		// 4.
		int[][] cases = { new[] { 1, 3, 1, 4 }, new[] { 1, 20, 3, 4 }, new[] { 2, 7, 4, 4 }, new[] { 2, 20, 5, 5 }, new[] { 3, 12, 6, 4 }, new[] { 3, 20, 6, 10 } };
		foreach (int[] c in cases)
		{
			game.modegame = c[0];
			game.puzzlecounter = c[1];
			game.Init();
			Assert.Equal(new[] { c[2], c[3] }, new[] { game.countrows, game.countcolumns });
		}
		// Thirty rebuilds of the same level check that the shuffle never leaves a board already
		// solved.
		for (int i = 0; i < 30; i++)
		{
			game.modegame = 1;
			game.puzzlecounter = 0;
			game.Init();
			Assert.False(game.puzzlecompleted());
		}
	}

	[Fact]
	public void AboutOneNextLevelInTenAsksForARating()
	{
		Start();
		Tap("Play");
		int asked = 0;
		for (int level = 0; level < 100; level++)
		{
			Solve();
			TapPiece();
			if (!RateMeDialog.Instance.IsEnabled()) continue;
			asked++;
			// Dismissing the dialog keeps it from blocking the next level.
			Tap("NoRate");
		}
		Assert.InRange(asked, 1, 30);
	}

	[Fact]
	public void SoundsAndMusicTogglesHoldAcrossLaunchesAndTheButtonsFollow()
	{
		string prefs = Path.GetTempFileName();
		Start(prefs);
		Tap("Music");
		Tap("Sounds");
		// Turning music off stops the menu music exactly once.
		Assert.Equal(1, Count("stop: menu_music"));
		Start(prefs);
		Assert.Contains("Sounds at (120, 70) shows button_sounds_off", Screen());
		Assert.Contains("Music at (360, 70) shows button_music_off", Screen());
		Tap("Music");
		Tap("Play");
		Assert.Equal(1, Count("play: menu_music (loop)"));
		Assert.Equal(0, Count("sound: click"));
		File.Delete(prefs);
	}

	[Fact]
	public void MenuButtonGoesBackToTheMenuResettingTheLevelAndHidingTheEffects()
	{
		Start();
		Tap("Play");
		Solve();
		Tap("Menu");
		Assert.True(Shows("MenuLayout"));
		Assert.False(Shows("Bubble") || Shows("pre"));
		Assert.Equal(0, main.Instance.puzzlecounter);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilTheStoreAnswersPurchasedAndThenAdsStayOff()
	{
		string prefs = Path.GetTempFileName();
		Start(prefs);
		Tap("Purchase");
		Assert.Equal(1, Count("store: purchase admob canceled, unpaid"));
		Assert.True(Shows("Purchase"));
		// This static flag makes the store answer purchased. It is reset in finally so other tests
		// still see a cancel.
		com.ralvoro.billing.Billing.answerPurchased = true;
		try
		{
			// Buying a different product must leave ads enabled.
			BillingSingletone<BillingListener>.instance.purchase("coins");
			Assert.Equal(0, PlayerPrefs.GetInt("AdmobDisabled"));
			Tap("Purchase");
		}
		finally
		{
			com.ralvoro.billing.Billing.answerPurchased = false;
		}
		Assert.Equal(1, PlayerPrefs.GetInt("AdmobDisabled"));
		Assert.Equal(1, Count("ads: banner hidden"));
		Assert.False(Shows("Purchase"));
		// Only the admob product may log a consume.
		ManagerGoogle.Consume("other");
		ManagerGoogle.Consume("admob");
		Assert.Equal(new[] { "store: consume admob" }, Host.log.Where(l => l.StartsWith("store: consume")));
		Assert.False(BillingSingletone<BillingListener>.instance.s_inventory.IsProductPurchased("admob"));
		Start(prefs);
		Assert.Equal(0, Count("ads: banner shown") + Count("ads: full-screen ad shown"));
		File.Delete(prefs);
	}

	[Fact]
	public void RateNowOpensTheStorePageAndNeverAsksAgainWhileNoRateAndGoToRateKeepAsking()
	{
		Start();
		RateMeDialog rate = RateMeDialog.Instance;
		rate.AskRate();
		Tap("NoRate");
		Assert.False(Shows("RateDialog"));
		rate.AskRate();
		// GoToRate still leaves the dialog asking next time.
		rate.GoToRate();
		rate.AskRate();
		Assert.True(Shows("RateDialog"));
		Tap("RateNow");
		// Two store openings are expected in total: one from GoToRate and one from RateNow.
		Assert.Equal(2, Count(RateUrl));
		rate.AskRate();
		Assert.False(Shows("RateDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("need_ask"));
	}

	[Fact]
	public void ButtonsPressOnDownFireOnUpCancelWhenSlidOffAndALockedListenerDropsTouches()
	{
		Start();
		Vector3 play = GameObject.Find("Play").transform.position, off = new Vector3(3, 3, 0);
		Touch(TouchPhase.Began, play);
		Assert.Contains("Play at (500, 520) shows button_play_pressed", Screen());
		// Sliding off before release cancels the press without firing the button.
		Touch(TouchPhase.Moved, off);
		Touch(TouchPhase.Ended, off);
		Assert.Contains("Play at (500, 520) shows button_play", Screen());
		Assert.True(Shows("MenuLayout"));
		Touch(TouchPhase.Began, play);
		Touch(TouchPhase.Moved, off);
		// Sliding back onto the button before release lets it fire.
		Touch(TouchPhase.Moved, play);
		Touch(TouchPhase.Ended, play);
		Assert.True(Shows("PlaygroundLayout"));
		// While the listener is locked, touches are dropped, so Menu does nothing.
		InputManager.Instance.LockListener(true);
		Tap("Menu");
		Assert.True(Shows("PlaygroundLayout"));
		InputManager.Instance.LockListener(false);
		Tap("Menu");
		Assert.True(Shows("MenuLayout"));
	}
}
