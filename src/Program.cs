using System;
using System.Windows.Forms;

namespace PrileLix.FatturazioneElettronicaHelper
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso: l'applicazione vive nella tray icon di HelperContext.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HelperContext());
        }
    }
}
