/*
 * Starts the application: the constructor registers component license keys, then at startup
 * dna.dll beside the executable is hashed with SHA-1 and the uppercase hex digest is compared to a
 * stored value, with a mismatch calling Shutdown. The licensing library is then pointed at a fixed
 * CDM file path and ProductKey is validated. A positive result opens RegistrationWindow. Otherwise
 * MainWindow becomes the main window and every other window whose title is not "NorneVel" is
 * closed. ProductKey is shared with LicManager and RegistrationWindow.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace NorneVel
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Expected SHA-1 digest of dna.dll as 40 uppercase hex characters, compared with the
        /// string built in Application_Startup.
        /// </summary>
        private static string unshSHA1 = "6AA5591C56186B378654D717890E7A7EF57E2E06";
        public static string ProductKey = "YOUR_DNA_PRODUCT_KEY";

        public App()
        {
            Stimulsoft.Base.StiLicense.Key = "YOUR_STIMULSOFT_LICENSE_KEY";
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            FileStream fs = new FileStream(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\dna.dll", FileMode.Open, FileAccess.Read);
            SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();
            byte[] hashValue = SHA1.ComputeHash(fs);
            fs.Close();
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hashValue)
            {
                // Each byte becomes two hex digits, uppercased so the result can match the stored
                // digest; for example, byte 0x0a gives "0A".
                sb.Append(b.ToString("x2").ToUpper());
            }
            if (sb.ToString() != unshSHA1)
            {
                Application.Current.Shutdown();
            }
            string newpath = @"C:\Users\Public\Rallafen\NorneVel.CDM";
            // The path is encoded with the system default code page and decoded as UTF-8 before
            // being set as the CDMPathName property.
            byte[] utf8Bytes = System.Text.Encoding.Default.GetBytes(newpath);
            string str = System.Text.Encoding.UTF8.GetString(utf8Bytes);
            softworkz.DNA.DNA_SetProperties("CDMPathName", str);

            // A positive return from DNA_Validate means not licensed and leads to registration;
            // zero or below goes straight to the main window.
            if (softworkz.DNA.DNA_Validate(ProductKey) > 0)
            {
                RegistrationWindow secondwindow = new RegistrationWindow();
                secondwindow.Show();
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
    }
}
