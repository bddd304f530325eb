/*
 * Runs either the template index update, when called as "/u <folder>", or the Windows Forms main
 * window. For the window, it first hooks an assembly resolver that loads missing dependencies from
 * the application folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CrmIntegrationTool
{
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(params string[] args)
        {
            // Example: "/u C:\t" runs the update and returns before the resolver or any UI is set
            // up.
            if (args.Length == 2 && args[0] == "/u")
            {
                CrmTemplateUpdater.Update(args[1]);
                return;
            }

            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var name = args.Name.Split(',')[0] + ".dll";

            // Requests for satellite resource assemblies are answered with this executable's own
            // assembly instead of a file lookup.
            if (!string.IsNullOrEmpty(name) && name.EndsWith(".resources.dll", StringComparison.CurrentCultureIgnoreCase))
            {
                return Assembly.GetExecutingAssembly();
            }

            return Assembly.LoadFile(Path.Combine(Application.StartupPath, name));
        }
    }
}
