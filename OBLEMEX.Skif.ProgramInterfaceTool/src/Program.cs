/*
 * Starts the WinForms message loop with the programming form and runs until the form closes.
 */
using System;
using System.Windows.Forms;

namespace OBLEMEX.Skif.ProgramInterfaceTool
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The parameterless constructor leaves every setting editable, and args is not read.
            Application.Run(new ProgramInterface());
        }
    }
}
