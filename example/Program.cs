// The host's part: starts the game at the menu and reads one command a line from standard input
// until the input ends or the game quits.
using System;

public static class Program
{
    public static void Main()
    {
        Player player = new Player(Console.Out);
        string line;
        while (!player.Quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                player.Run(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + e.Message);
            }
        }
    }
}
