/*
 * Runs one command twice through the host against the built Plugin.rhp, captures the console, and
 * checks that both runs printed the same RunScript macro holding a Sub of the command's name and
 * reported Success.
 */
using System;
using System.IO;
using Xunit;

public class CommandTests
{
  // The host loads the built plug-in and runs the command twice, as the README's start command does.
  [Theory]
  [InlineData("JAPolyarcInteger")]
  [InlineData("JAPolyarcRadius")]
  [InlineData("JARectangleOnSrfSU")]
  [InlineData("JARotateToCamera")]
  [InlineData("JASelIntersection")]
  [InlineData("JAWall")]
  [InlineData("JAWallPlan")]
  public void CommandHandsItsScriptToRhino(string name)
  {
    var output = new StringWriter();
    TextWriter console = Console.Out;
    // Host and RunScript write to Console, so swapping Console.Out captures everything.
    Console.SetOut(output);
    try
    {
      Rhino.Host.Main(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugin.rhp"), name, name });
    }
    finally
    {
      Console.SetOut(console);
    }

    // Two successful runs split into three pieces: macro, macro, then an empty tail.
    string[] runs = output.ToString().Split(new[] { name + ": Success" + Environment.NewLine }, StringSplitOptions.None);
    Assert.Equal(new[] { runs[0], runs[0], "" }, runs);
    Assert.StartsWith("-_RunScript (", runs[0]);
    Assert.Contains("Sub " + name + "\n", runs[0]);
    // The line break comes from Console.WriteLine in RunScript.
    Assert.EndsWith(")" + Environment.NewLine, runs[0]);
  }
}
