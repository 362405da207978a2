/*
 * At startup, exactly one command-line argument creates a main window and passes that argument to
 * FileLoad between FileDelete and aktualiesieren; any other argument count only constructs the
 * window.
 */
using System;
using System.Windows;

namespace WpfApplication1 {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        void Application_Startup(object sender, StartupEventArgs e) {
            // Zero arguments, or two or more, take the else branch.
            if (e.Args.Length == 1) {
                WPF_Excel_Reader_Writer.MainWindow window = new WPF_Excel_Reader_Writer.MainWindow();
                window.FileDelete();
                window.FileLoad(e.Args[0]);
                window.aktualiesieren();
            }
            else {
                // Only this branch reports constructor exceptions in a message box.
                try {
                    WPF_Excel_Reader_Writer.MainWindow mainWindow = new WPF_Excel_Reader_Writer.MainWindow();
                }
                catch (Exception ex) {
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
        }

    }
}
