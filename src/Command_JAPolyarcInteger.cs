/*
 * Runs a script kept encrypted in the assembly's ScriptCode resources as the Rhino command
 * JAPolyarcInteger. On its first run RunCommand fetches the resource string and passes it to
 * DecryptString, which turns the Base64 ciphertext into UTF-8 text using the class GUID as key and
 * IV. RunCommand then wraps that text in a RunScript macro and caches it in m_script, and later
 * runs reuse the cached macro.
 */
using System;
using System.Resources;
using System.Reflection;

namespace Talsatix_V6
{
      /// <summary>
      /// This GUID also supplies the decryption key, so changing it leaves the stored resource
      /// undecryptable.
      /// </summary>
      [System.Runtime.InteropServices.Guid("e528a1c3-099c-0f30-2745-8c2fa8e8229f")]
      [Rhino.Commands.CommandStyle(Rhino.Commands.Style.ScriptRunner)]
  public class Command_JAPolyarcInteger : Rhino.Commands.Command
  {
    private string m_script;
    public override string EnglishName
    {
      get { return "JAPolyarcInteger"; }
    }
    protected override Rhino.Commands.Result RunCommand(Rhino.RhinoDoc doc, Rhino.Commands.RunMode mode)
    {
      CompilerPlugin.LoadLibraries();
      // Loading happens only while the cache is empty. A missing resource returns Failure without
      // filling the cache, so the next run tries again.
      if (null == m_script)
      {
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ScriptCode", System.Reflection.Assembly.GetExecutingAssembly());
        m_script = rm.GetString("JAPolyarcInteger");

        if (null == m_script)
        {
          Rhino.RhinoApp.WriteLine("The script code for {0} could not be retrieved from the plugin resources.", EnglishName);
          return Rhino.Commands.Result.Failure;
        }

        m_script = DecryptString(m_script);
        m_script = string.Format("-_RunScript ({0})", m_script);
      }

      if (Rhino.RhinoApp.RunScript(m_script, false))
        return Rhino.Commands.Result.Success;

      return Rhino.Commands.Result.Cancel;
    }

    private string DecryptString(string text)
    {
      if (text == null)
        throw new System.ArgumentNullException("text");

      if (text.Length == 0)
        return string.Empty;
      var encrypted = System.Convert.FromBase64String(text);

      var cryptographer = new System.Security.Cryptography.RijndaelManaged();
      cryptographer.KeySize = 128;
      cryptographer.BlockSize = 128;

      Guid id = typeof(Command_JAPolyarcInteger).GUID;
      cryptographer.Key = id.ToByteArray();
      cryptographer.IV = id.ToByteArray();
      cryptographer.Mode = System.Security.Cryptography.CipherMode.CBC;
      cryptographer.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

      var transform = cryptographer.CreateDecryptor();
      var decrypted = transform.TransformFinalBlock(encrypted, 0, encrypted.Length);
      return System.Text.Encoding.UTF8.GetString(decrypted);
    }
  }
}
