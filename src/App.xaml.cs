/*
 * Reports any exception left unhandled on the UI dispatcher in a message box with its stack trace,
 * then ends the program with exit code -1.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Editor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.DispatcherUnhandledException += this.App_DispatcherUnhandledException;
        }

        void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            MessageBox.Show("程序异常." + Environment.NewLine + e.Exception.Message + "\n" + e.Exception.StackTrace);
            // Marking it handled prevents WPF's default process termination, leaving Shutdown to
            // end the program.
            e.Handled = true;
            Shutdown(-1);
        }
    }
}
