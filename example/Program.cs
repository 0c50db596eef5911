// The example's start: loads scene 0 (which goes on to scene 1), then carries out one typed command a line.
using System;

public static class Program
{
    public static void Main()
    {
        Console.Write(Commands.Load());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(Commands.Run(line));
        }
    }
}
