/*
 * Window code that builds its XAML-defined layout on construction and closes itself when the
 * cancel handler runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using System.Windows.Interop;
using System.Windows.Threading;


namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Interaction logic for Form4.xaml
    /// </summary>
    public partial class Form4 : Window
    {


        public Form4()
        {
            InitializeComponent();
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // With no DialogResult set, a caller that used ShowDialog receives false.
            this.Close();
        }

    }
}
