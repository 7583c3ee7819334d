using System;
using UnityEngine;

/// <summary>
/// The start: loads Title, then runs the commands read from standard input, one a line, until the
/// input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Application.quitting += () =>
        {
            Console.WriteLine("quit");
            Environment.Exit(0);
        };
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
