// Runs the started game in a process of its own, as its user does: commands in, what it prints out.
using System.Diagnostics;

static class Host
{
    // The text of each `show`, in order.
    public static string[] Shows(params string[] commands) => Play(commands).Split("== scene ")[1..];

    public static string Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", $"\"{typeof(Program).Assembly.Location}\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var game = Process.Start(start)!;
        game.StandardInput.Write(string.Join("\n", commands));
        game.StandardInput.Close();
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }
}
