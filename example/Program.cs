// The host: does Unity's part for the game's scripts. It opens the "menu" scene and runs one
// command a line from standard input, until its end or "quit". "LevelsScript" or "LevelsScript2"
// as the argument puts that screen into "levelselection".
Host.Start (args.Length > 0 ? args [0] : "LevelController");
string line;
while ((line = System.Console.ReadLine ()) != null && line.Trim () != "quit")
	Host.Execute (line);
