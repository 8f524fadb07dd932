using System;

namespace PhoenixSimpleLauncher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Registers the link handler before the form opens, so the website link can start the
            // launcher.
            RegisterProtocol.register(System.Windows.Forms.Application.ExecutablePath);
            System.Windows.Forms.Application.Run(new Form1());
        }
    }
}
