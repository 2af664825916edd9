/*
 * Starts the WPF application with Window1.xaml as its first window.
 */
using System;
using System.Windows;

namespace RadGridViewWpf_2009_Q1SP11
{
    public class App : Application
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
        }

        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static void Main()
        {
            RadGridViewWpf_2009_Q1SP11.App app = new RadGridViewWpf_2009_Q1SP11.App();
            // StartupUri must be set before Run, which opens that window when the application
            // starts.
            app.InitializeComponent();
            app.Run();
        }
    }
}
