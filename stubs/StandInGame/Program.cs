// Stand-in for a game: writes played.txt (time and arguments) into its own folder, then exits 0.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        var dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
        File.WriteAllText(Path.Combine(dir, "played.txt"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {string.Join(" ", args)}\n");
        return 0;
    }
}
