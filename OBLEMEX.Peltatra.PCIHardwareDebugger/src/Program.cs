using System;
using System.Windows.Forms;

namespace OBLEMEX.Peltatra.PCIHardwareDebugger
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Debugger());
        }
    }
}
