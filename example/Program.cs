using System;
using UnityEngine;

/// <summary>
/// The start: plays the game from commands on standard input, one a line. The first argument names
/// the file that keeps PlayerPrefs, as a phone keeps progress; with none they live in memory.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host();
        host.start(args.Length > 0 ? args[0] : null);
        host.print_status(Console.Out);
        string line;
        while (!Application.quit_requested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { host.command(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            host.print_status(Console.Out);
        }
    }
}
