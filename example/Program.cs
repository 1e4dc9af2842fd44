// The start: builds the game's scene, then reads typed actions from standard input, one a line,
// and prints what the screen shows after each. The save goes to the folder given as the first
// argument, else to the current folder.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        GameScene.Load();
        Console.WriteLine(GameScene.Show());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                Console.WriteLine(GameScene.Act(line));
        }
    }
}
