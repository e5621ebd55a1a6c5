// A stand-in for Rhino, the CAD system that hosts the plug-in: the RhinoCommon types that the
// plug-in uses, and a small host that loads the .rhp and runs the commands named on its command
// line. RunScript prints the macro it is handed and runs no RhinoScript.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Rhino
{
  public class RhinoDoc
  {
  }

  public static class RhinoApp
  {
    public static void WriteLine(string format, object arg0)
    {
      Console.WriteLine(format, arg0);
    }

    public static bool RunScript(string script, bool echo)
    {
      Console.WriteLine(script);
      return true;
    }
  }

  public static class Host
  {
    // Usage: RhinoCommon.exe <plug-in.rhp> <command name>...
    public static void Main(string[] args)
    {
      Type[] types = Assembly.LoadFrom(args[0]).GetTypes().Where(t => !t.IsAbstract).ToArray();
      foreach (Type type in types.Where(t => typeof(PlugIns.PlugIn).IsAssignableFrom(t)))
        Activator.CreateInstance(type);
      var commands = new Dictionary<string, Commands.Command>();
      foreach (Type type in types.Where(t => typeof(Commands.Command).IsAssignableFrom(t)))
      {
        var command = (Commands.Command)Activator.CreateInstance(type);
        commands[command.EnglishName] = command;
      }

      var doc = new RhinoDoc();
      foreach (string name in args.Skip(1))
      {
        Commands.Command command;
        if (commands.TryGetValue(name, out command))
          Console.WriteLine("{0}: {1}", name, command.RunCommand(doc, Commands.RunMode.Interactive));
        else
          Console.WriteLine("{0}: Unknown command", name);
      }
    }
  }
}

namespace Rhino.PlugIns
{
  public abstract class PlugIn
  {
  }
}

namespace Rhino.Commands
{
  public enum Result { Success, Cancel, Failure }

  public enum RunMode { Interactive }

  public enum Style { ScriptRunner }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class CommandStyleAttribute : Attribute
  {
    public CommandStyleAttribute(Style styles)
    {
    }
  }

  public abstract class Command
  {
    public abstract string EnglishName { get; }

    protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);
  }
}
