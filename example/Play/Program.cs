using System;

/// <summary>
/// Plays the game in the console: one command a line on standard input, the screen after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Player player = new Player(Environment.TickCount);
        Console.Write(player.Screen());
        string line;
        while (!player.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(player.Run(line));
        }
    }
}
