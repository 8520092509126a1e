using System;

// The start: level 0 unless a level number is given; one command a line on standard input, the screen
// printed as text after each.
var game = new Game(args.Length > 0 ? int.Parse(args[0]) : 0);
Console.Write(game.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    Console.Write(game.Command(line));
}
