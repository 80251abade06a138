/*
 * Sets up Windows Forms with visual styles, GDI+ default text rendering and an invariant culture.
 * It then runs the main SkifClient form, opening a project first if a path is passed on the
 * command line.
 */
using System;
using OBLEMEX.Interfaces.Common;
using System.Windows.Forms;
using System.Globalization;

namespace OBLEMEX.Skif
{
    #region Делегаты

    public delegate void InterfaceEventHandler(Project project, IInterface removedInterface);
    public delegate void EncoderRemoveHandler(IEncoder encoder);

    #endregion

    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The invariant culture makes decimal values such as rates and pauses show a dot
            // separator whatever the system locale is.
            Application.CurrentCulture = CultureInfo.InvariantCulture;

            var client = new SkifClient();
            if (args.Length != 0)
            {
                // Only the first argument is used, and it is treated as a project path that is
                // opened before the message loop starts.
                client.OpenProject(args[0]);
            }

            Application.Run(client);
        }
    }
}
