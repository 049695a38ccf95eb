// The example player. It loads the scene named by its argument ("title" when none is given), then
// reads commands from standard input, one a line, and prints what a player would see and hear:
//   tap X Y   taps that screen pixel (1280 x 720, with 0 0 at the bottom left)
//   key NAME  holds Escape, Home or Menu down for one frame
//   wait S    runs S seconds of frames
// PlayerPrefs are kept in prefs.txt in the user's own data folder, under alphabet-quiz.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "title";
        Scenes.Register();
        if (!Player.Scenes.ContainsKey(scene))
        {
            Console.WriteLine("no scene " + scene + ": try title, main or main_bu");
            return 2;
        }
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "alphabet-quiz");
        Directory.CreateDirectory(folder);
        PlayerPrefs.KeepIn(Path.Combine(folder, "prefs.txt"));
        Player.Load(scene);
        Player.Frame();
        int shown = Print(0);
        string line;
        while (!Player.HasQuit && (line = Console.ReadLine()) != null)
        {
            Obey(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            shown = Print(shown);
        }
        return 0;
    }

    private static void Obey(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "tap" && words.Length == 3)
        {
            if (Number(words[1], out float x) && Number(words[2], out float y))
            {
                Player.Tap(x, y);
            }
        }
        else if (words[0] == "key" && words.Length == 2)
        {
            if (Enum.TryParse(words[1], true, out KeyCode key) && Enum.IsDefined(key))
            {
                Player.Press(key);
            }
            else
            {
                Console.WriteLine("no key " + words[1] + ": try Escape, Home or Menu");
            }
        }
        else if (words[0] == "wait" && words.Length == 2)
        {
            if (Number(words[1], out float seconds))
            {
                Player.Run(seconds);
            }
        }
        else
        {
            Console.WriteLine("unknown command: try tap X Y, key NAME or wait S");
        }
    }

    private static bool Number(string word, out float value)
    {
        bool good = float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && float.IsFinite(value);
        if (!good)
        {
            Console.WriteLine("bad number: " + word);
        }
        return good;
    }

    private static int Print(int shown)
    {
        for (; shown < Player.Lines.Count; shown++)
        {
            Console.WriteLine(Player.Lines[shown]);
        }
        return shown;
    }
}
