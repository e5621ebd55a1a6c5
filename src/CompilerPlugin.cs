namespace Talsatix_V6
{
  // The plug-in class that Rhino creates once when it loads the .rhp.
  public class CompilerPlugin : Rhino.PlugIns.PlugIn
  {
    // Called by every command before it reads its script. The plug-in has no library scripts,
    // so there is nothing to load.
    public static void LoadLibraries()
    {
    }
  }
}
