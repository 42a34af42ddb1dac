namespace StreamEcosystems
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        ///   The program's start: the main window with the model at its defaults.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new StartForm());
        }
    }
}
