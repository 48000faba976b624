// Does the player's part for the stand-in engine: typed commands become frames, taps, holds and drags.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Runner
{
	readonly TextWriter output;
	string lastLine;

	public Runner(TextWriter output)
	{
		this.output = output;
		// repeated lines print once, as Unity's console collapses them
		Engine.Logged += line => { if (line != lastLine) output.WriteLine(line); lastLine = line; };
	}

	// false once the game has ended
	public bool Execute(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		output.WriteLine("> " + line.Trim());
		lastLine = null;
		switch (w[0])
		{
			case "wait": Engine.Run(F(w[1])); break;
			case "tap":
				if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) Tap(F(w[1]), F(w[2]));
				else Tap(string.Join(" ", w.Skip(1)));
				break;
			case "hold":
				Engine.Press(w.Length > 3 ? F(w[2]) : Screen.width / 2, w.Length > 3 ? F(w[3]) : Screen.height / 2);
				Engine.Run(F(w[1]));
				Engine.Release();
				Engine.Frame();
				break;
			case "drag":
				float x = F(w[1]), y = F(w[2]), dx = F(w[3]), dy = F(w[4]);
				Engine.Press(x, y);
				Engine.Frame();
				for (int i = 1; i <= 10; i++) { Engine.Move(x + dx * i / 10, y + dy * i / 10); Engine.Frame(); }
				Engine.Release();
				Engine.Frame();
				break;
			case "show": Show(); break;
			case "seed": Engine.Seed(int.Parse(w[1])); break;
			case "quit": return false;
			default: output.WriteLine("commands: wait S, tap X Y, tap NAME, hold S [X Y], drag X Y DX DY, show, seed N, quit"); break;
		}
		return !Engine.Quitted;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Tap(float x, float y)
	{
		Engine.Press(x, y);
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	// a GUI control of the last frame by text or style name, else an object that can be touched
	public void Tap(string name)
	{
		GuiControl c = Engine.Controls.LastOrDefault(g => g.text == name || g.style == name);
		if (c != null) { Tap(c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2); return; }
		GameObject go = GameObject.Find(name);
		if (go == null || go.GetComponent<Collider2D>() == null) { output.WriteLine("nothing named " + name); return; }
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Tap(p.x, Screen.height - p.y);
	}

	void Show()
	{
		output.WriteLine("level " + Engine.LevelName);
		foreach (GuiControl c in Engine.Controls)
			output.WriteLine("  " + (c.text != "" ? c.text.Replace("\n", " / ") : "[" + c.style + "]") + " " + c.rect);
		// what the level's pointer can touch
		if (GameObject.Find("pointer") == null) return;
		foreach (GameObject go in Engine.Objects.Where(o => o.name != "pointer" && o.GetComponent<Collider2D>() != null && o.transform.localScale.x != 0))
		{
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			output.WriteLine("  object " + go.name + " (" + (int)p.x + "," + (int)(Screen.height - p.y) + ")");
		}
	}
}
