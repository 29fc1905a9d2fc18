/*
 * Shown by App when validation fails, this window offers activation with a license code or a trial
 * evaluation. Both paths call the DNA library with App.ProductKey and show the DNA_Error text on a
 * positive return code. Otherwise they make a new MainWindow the application's main window and
 * close every window not titled "NorneVel", including this one. Activation first deletes the CDM
 * file at the path App configures.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.IO;

namespace NorneVel
{
    /// <summary>
    /// Interaction logic for RegistrationWindow.xaml
    /// </summary>
    public partial class RegistrationWindow : Window
    {
        public RegistrationWindow()
        {
            InitializeComponent();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // The existing CDM file is removed before DNA_Activate, as on LicManager's activation
            // path.
            if (File.Exists(@"C:\Users\Public\Rallafen\NorneVel.CDM"))
            {
                File.Delete(@"C:\Users\Public\Rallafen\NorneVel.CDM");
            }
            int ret = softworkz.DNA.DNA_Activate(App.ProductKey, Licensecode.Text.ToString(), "YOUR_DNA_PASSWORD", "");
            if (ret > 0)
            {
                license_status.Content = "Not successful. (" + softworkz.DNA.DNA_Error(ret) + ")";
            }
            else
            {
                // The new window is shown and made the main window before the others close, so the
                // application keeps an open main window.
                Window win2 = new MainWindow();
                Application.Current.MainWindow = win2;
                win2.Show();
                foreach (Window wnd in Application.Current.Windows)
                {
                    // Every window whose title is not exactly "NorneVel" is closed, including this
                    // one ("Registration").
                    if (wnd.Title != "NorneVel")
                    {
                        wnd.Close();
                    }
                }
            }
        }

        private void btnEvaluation_Click(object sender, RoutedEventArgs e)
        {
            // DNA_EvaluateNow starts a trial for the product key; as with activation, only a
            // positive code counts as failure.
            int ret = softworkz.DNA.DNA_EvaluateNow(App.ProductKey);
            if (ret > 0)
            {
                license_status.Content = "Not successful. (" + softworkz.DNA.DNA_Error(ret) + ")";
            }
            else
            {
                Window win2 = new MainWindow();
                Application.Current.MainWindow = win2;
                win2.Show();
                foreach (Window wnd in Application.Current.Windows)
                {
                    if (wnd.Title != "NorneVel")
                    {
                        wnd.Close();
                    }
                }
            }
        }

        private void website_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://vendor.example/purchase-guide/");
        }
    }
}
