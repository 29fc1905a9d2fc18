using Microsoft.Win32;
using Stimulsoft.Report;
using Syncfusion.UI.Xaml.Charts;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace NorneVel
{
    public partial class MainWindow : Window
    {
        public bool istrial;
        bool isconfirmed;

        public MainWindow()
        {
            InitializeComponent();
            DataContext = Dset;
            // A view of its own, so that the grid's new-row placeholder stays out of bhcombo.
            boreholegrid.ItemsSource = new DataView(Dset.Boreholes);
        }

        public Brush BtnHighlightBrush
        {
            get { return BHDel.Background; }
            set { BHDel.Background = value; }
        }

        public Brush BtnLayerHighlightBrush
        {
            get { return Layerdel.Background; }
            set { Layerdel.Background = value; }
        }

        /// <summary>
        /// Stores the chart's PNG in the given column of the borehole selected in the combo box.
        /// </summary>
        public void addimage(ComboBox combo, Grid hostgrid, double width, double height, string samplechartcolumnname, SfChart chart)
        {
            addimagereport(((DataRowView)combo.SelectedItem).Row, hostgrid, width, height, samplechartcolumnname, chart);
        }

        /// <summary>
        /// Shows the report whose template is embedded under the given name, with Dset as its data.
        /// </summary>
        public void reportviewer(string name)
        {
            StiReport report = new StiReport();
            report.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
            report.RegData(Dset);
            report.ShowWithWpf();
        }

        private void open_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                Dset.Clear();
                Dset.ReadXml(openFileDialog.FileName);
                filename = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Writes the project as Window_Closing does, asking for a file name while there is none.
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            if (filename == "")
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                if (saveFileDialog.ShowDialog() != true)
                {
                    return;
                }
                filename = saveFileDialog.FileName;
            }
            XmlTextWriter writer = new XmlTextWriter(new FileStream(filename, FileMode.Create), Encoding.Unicode);
            Dset.WriteXml(writer);
            writer.Close();
        }
    }
}
