/*
 * Each input line is split on spaces and dispatched by its first word. Tap, wait and move drive
 * Host, show prints Host's text screen, and anything else prints the usage.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game at scene 0 and reads typed commands until the input ends.
public static class Program
{
    const string Usage = "commands: tap NAME, wait SECONDS, move NAME X Y Z, show";

    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Every word after the first is parsed up front, with NaN marking a word that is not a
            // number, so the branches below only check for NaN.
            float[] numbers = words.Skip(1).Select(Number).ToArray();
            if (words.Length == 0) continue;
            // The rest of the line, spaces included, is the button name, so names such as Main
            // Camera work.
            if (words[0] == "tap" && words.Length > 1) Host.Tap(string.Join(" ", words.Skip(1)));
            else if (words[0] == "wait" && words.Length == 2 && !float.IsNaN(numbers[0])) Host.Run(numbers[0]);
            else if (words[0] == "move" && words.Length > 4 && numbers.Skip(words.Length - 4).All(n => !float.IsNaN(n)))
                Host.Move(string.Join(" ", words.Skip(1).Take(words.Length - 4)), new Vector3(numbers[^3], numbers[^2], numbers[^1]));
            else if (words[0] == "show") Console.Write(Host.Show());
            else Console.WriteLine("Unknown command \"" + line.Trim() + "\"; " + Usage);
        }
    }

    static float Number(string word)
    {
        float value;
        // The invariant culture makes "1.5" parse the same way under any locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : float.NaN;
    }
}
