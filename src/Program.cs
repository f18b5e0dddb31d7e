using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ITHit.WebDAV.Server.Wizard5_8_3741_10;

namespace SetITHitWebDAVServerLicense
{
    /// <summary>
    /// Set ITHit WebDAV Server License command line tool.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Application entry point.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        [STAThread]
        static int Main(string[] args)
        {
            // Returns 1 with no arguments or an unrecognised one.
            if (args.Length < 1)
            {
                return 1;
            }

            if (0 == string.CompareOrdinal(args[0], "license"))
            {
                //Show the registration wizard for customer to register license.
                try
                {
                    // To make registration wizard available from any folder
                    AppDomain.CurrentDomain.AssemblyResolve += currentDomain_AssemblyResolve;
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    RunRegWizard();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return 1;
                }
                // Returns 0 once the wizard is closed; when it throws, the error is shown in the
                // message box and 1 is returned.
                return 0;
            }

            return 1;
        }

        private static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Matches any wizard assembly name regardless of version, and always loads the
            // unversioned wizard DLL from this tool's folder.
            if (args.Name.StartsWith("ITHit.WebDAV.Server.Wizard", StringComparison.InvariantCultureIgnoreCase))
            {
                return Assembly.LoadFrom(
                    Path.Combine(
                        Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().EscapedCodeBase).LocalPath),
                        "ITHit.WebDAV.Server.Wizard.dll"));
            }
            // Returning null lets other handlers or the normal probe failure handle every other
            // assembly.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunRegWizard()
        {
            // Kept in its own method so the JIT resolves the wizard assembly only when this runs,
            // after the AssemblyResolve handler is attached.
            WebDavWizard.RegistrationRun();
        }
    }
}
