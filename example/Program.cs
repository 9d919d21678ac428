using System;

// dotnet run --project example [PREFS-FILE]: plays the game from commands on standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        new Host(Console.In, Console.Out, args.Length > 0 ? args[0] : "playerprefs.txt").Run();
    }
}
