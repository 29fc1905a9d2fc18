/*
 * Shows and manages this computer's license through the DNA calls, using App.ProductKey. On load
 * it runs DNA_Validate2 and shuts the app down on a positive result. It then fills in the
 * activation and expiry dates and switches between TRIAL and FULL layouts according to the
 * EVAL_CODE parameter. A result of -1 reveals the validate-now button and the validation window.
 * Activation deletes the CDM file before calling DNA_Activate. Deactivation asks for confirmation
 * and exits on success. Two buttons open vendor web pages.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace NorneVel
{
    /// <summary>
    /// Interaction logic for LicManager.xaml
    /// </summary>
    public partial class LicManager : Window
    {
        public LicManager()
        {
            InitializeComponent();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // This is the same path App sets as CDMPathName, and it is deleted before activating;
            // File.Delete is attempted only when the file exists.
            if (System.IO.File.Exists(@"C:\Users\Public\Rallafen\NorneVel.CDM"))
            {
                System.IO.File.Delete(@"C:\Users\Public\Rallafen\NorneVel.CDM");
            }
            int ret = softworkz.DNA.DNA_Activate(App.ProductKey, Licensecode.Text.ToString(), "YOUR_DNA_PASSWORD", "");
            // Positive return codes are failures and are shown with the text from DNA_Error; zero
            // or below counts as success.
            if (ret > 0)
            {
                license_status.Content = "Not successful. (" + softworkz.DNA.DNA_Error(ret) + ")";
            }
            else
            {
                liccode.Visibility = Visibility.Hidden;
                Licensecode.Visibility = Visibility.Hidden;
                warningmessage.Text = "Everything is fine!";
                lictype.Content = "FULL";
                // After a successful activation, both dates are read back from the library's
                // parameters.
                licactdate.Content = softworkz.DNA.DNA_Param("SERVER_ACTIVATION_DATE");
                licexpdate.Content = softworkz.DNA.DNA_Param("EXPIRY_DATE");

                btnActivate.IsEnabled = false;
                Licensecode.IsEnabled = false;

                MainWindow win2 = new MainWindow();
                win2.istrial = false;

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            int ret = softworkz.DNA.DNA_Validate2(App.ProductKey);
            if (ret > 0)
            {
                Application.Current.Shutdown();
                return;
            }
            licactdate.Content = softworkz.DNA.DNA_Param("SERVER_ACTIVATION_DATE");
            licexpdate.Content = softworkz.DNA.DNA_Param("EXPIRY_DATE");

            // An EVAL_CODE of "1" marks a trial, so the license-code entry stays usable and
            // deactivation is hidden. Any other value hides the code entry and disables
            // activation.
            if (softworkz.DNA.DNA_Param("EVAL_CODE") == "1")
            {
                lictype.Content = "TRIAL";
                Deactivate.Visibility = Visibility.Hidden;
            }
            else
            {
                btnActivate.IsEnabled = false;
                lictype.Content = "FULL";
                liccode.Visibility = Visibility.Hidden;
                Licensecode.Visibility = Visibility.Hidden;
            }

            // Because -1 is not positive, it passes the shutdown check above; here it signals that
            // an online validation is due, with the window taken from the VALIDATION_WARNING and
            // VALIDATION_LIMIT parameters.
            if (ret == -1)
            {
                validatenow.Visibility = Visibility.Visible;
                warningmessage.Text = "A mandatory online validation is required whithin " + softworkz.DNA.DNA_Param("VALIDATION_WARNING") + " to " + softworkz.DNA.DNA_Param("VALIDATION_LIMIT");
            }
            else
            {
                validatenow.Visibility = Visibility.Hidden;
                warningmessage.Text = "Everything is fine!";
            }

        }

        private void validatenow_Click(object sender, RoutedEventArgs e)
        {
            // Runs DNA_Validate5, then rebuilds the warning from the same two parameters whatever
            // the call returned.
            softworkz.DNA.DNA_Validate5(App.ProductKey);
            warningmessage.Text = "A mandatory online validation is required whithin " + softworkz.DNA.DNA_Param("VALIDATION_WARNING") + " to " + softworkz.DNA.DNA_Param("VALIDATION_LIMIT");
        }

        private void Deactivate_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult boxresult = MessageBox.Show("Deactivating will remove current computer's license and exit program. You may need to reactivate again.\nONLY TWO REACTIVATIONS ARE ALLOWED IN 30 DAYS.\nAre you sure?", "Deactivating current computer's license", MessageBoxButton.YesNo);
            // Only an explicit Yes continues; No, or closing the box, leaves the license
            // unchanged.
            if (boxresult != MessageBoxResult.Yes) return;
            int ret = softworkz.DNA.DNA_Deactivate(App.ProductKey, "YOUR_DNA_PASSWORD");
            // Failure shows the DNA_Error text; success exits the application, as the confirmation
            // dialog warned.
            if (ret > 0)
            {
                license_status.Content = "Not successful. (" + softworkz.DNA.DNA_Error(ret) + ")";
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        private void websiteopen_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://vendor.example");
        }

        private void purchaseguideopen_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://vendor.example/purchase-guide/");
        }
    }
}
