using System;
using System.IO;
using UnityEngine;

// The start: level 0 unless a level number is given; one command a line on standard input, the screen
// printed as text after each.
// The stored values (the levels reached) are kept between runs in the user's application data folder.
string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Game");
Directory.CreateDirectory(folder);
PlayerPrefs.file = Path.Combine(folder, "PlayerPrefs.txt");
var game = new Game(args.Length > 0 ? int.Parse(args[0]) : 0);
Console.Write(game.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    Console.Write(game.Command(line));
}
