// The program's start: does the engine's part for the game. It loads the scene, runs 30 frames a
// second and turns the commands read from standard input, one a line, into touches.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

const float Step = 1 / 30f;
const string Usage = "commands: tap X Y, down X Y, move X Y, up X Y (screen pixels, 0 0 at the bottom left of 1000 by 800), wait S, screen";

Scene.Load("playerprefs.txt");
var lines = new BlockingCollection<string>();
new Thread(() =>
{
	string read;
	while ((read = Console.ReadLine()) != null) lines.Add(read);
	lines.CompleteAdding();
}) { IsBackground = true }.Start();

var clock = Stopwatch.StartNew();
int frames = 0, waiting = 0;
string pending = null;
while (true)
{
	string line = pending;
	pending = null;
	if (line == null && waiting > 0) waiting--;
	else if (line == null && !lines.TryTake(out line) && lines.IsCompleted) break;
	string[] word = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Arg(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
	try
	{
		switch (word.Length == 0 ? "" : word[0])
		{
			case "": break;
			// A tap is a touch down in this frame and up at the same point in the next.
			case "tap": Host.Touch(TouchPhase.Began, Arg(1), Arg(2)); pending = "up " + word[1] + " " + word[2]; break;
			case "down": Host.Touch(TouchPhase.Began, Arg(1), Arg(2)); break;
			case "move": Host.Touch(TouchPhase.Moved, Arg(1), Arg(2)); break;
			case "up": Host.Touch(TouchPhase.Ended, Arg(1), Arg(2)); break;
			case "wait": waiting = (int)Math.Round(Arg(1) / Step); break;
			case "screen": Console.WriteLine(Host.Listing()); break;
			default: Console.WriteLine(Usage); break;
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine(Usage);
	}
	Host.Frame(Step);
	int ahead = (int)(++frames * Step * 1000 - clock.ElapsedMilliseconds);
	if (ahead > 0) Thread.Sleep(ahead);
}
