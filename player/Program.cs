// The start: loads the scene named on the command line (Home by default) and plays the commands
// read from standard input, one a line, until the input ends or the game quits.
using System;

var player = new Player(args.Length > 0 ? args[0] : "Home");
string line;
while (player.Running && (line = Console.ReadLine()) != null)
    player.Execute(line);
player.Stop();
