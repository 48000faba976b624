// Host for the stand-in engine: starts the game at Splash and reads commands from standard input.
using System;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
Levels.Register();
Runner runner = new Runner(Console.Out);
Engine.Start("Splash");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null && runner.Execute(line)) { }
