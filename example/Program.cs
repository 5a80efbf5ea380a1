/*
 * Starts the report manager for one application, named by the first argument.
 */
using System;
using System.Windows.Forms;

namespace Sage.Presentation.Reporting.Example
{
    internal static class Program
    {
        /// <summary>
        /// Application used when no name is given.
        /// </summary>
        private const string DefaultApplication = "Example";

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ReportManagerForm(args.Length > 0 ? args[0] : DefaultApplication));
        }
    }
}
