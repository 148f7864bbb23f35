/*
 * Starts the WPF application on an STA thread, setting MainWindow.xaml as the startup window
 * before Run begins the message loop.
 */
using System;
using System.Windows;

namespace ColorsGame
{
    /// <summary>
    /// Entry point for the application.
    /// </summary>
    public class App : Application
    {
        public void InitializeComponent()
        {
            StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
        }

        [STAThread]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
