using System;

/// <summary>
/// Starts the game and reads one command a line from standard input until its end or "quit":
/// a button's method name (or Object.Method), Field=text, wait S, or drag X Y.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Host.Start();
        Console.WriteLine(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            Host.Run(line.Trim());
            Console.WriteLine(Host.Screen());
        }
    }
}
