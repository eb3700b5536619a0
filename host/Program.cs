using System;
using UnityEngine;

// The game's start: menu choices as arguments; then each line of input holds the keys to hold
// and, last, how many frames to hold them.
public static class Program
{
    public static void Main(string[] args)
    {
        Game.Start(args);
        Engine.Frame();
        Console.WriteLine(Game.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            int frames = int.Parse(words[^1]);
            for (int i = 0; i < frames; i++)
                Engine.Frame(words[..^1]);
            Console.WriteLine(Game.Status());
        }
    }
}
