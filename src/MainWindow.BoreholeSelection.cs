/*
 * When a borehole row is picked, calls Sptchart, names it on the analyse button and stores it in
 * the dataset's first General row; clearing the selection empties both charts instead.
 */
namespace NorneVel
{
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// MainWindow class containing logic for data binding and event handling.
    /// </summary>
    public partial class MainWindow : Window
    {
        private void bhcombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // On no selection, the label and stored borehole keep their previous values.
            if (!(bhcombo.SelectedItem is DataRowView selectedRow))
            {
                sptchart.Series.Clear();
                correctionfactorschart.Series.Clear();
                return;
            }

            var bh = selectedRow["BH"].ToString();

            Sptchart();

            analysebutton.Label = $"Analyze {bh}";
            // Requires General to hold at least one row, or indexing row zero throws.
            Dset.General.Rows[0]["selectedbh"] = bh;

        }

    }
}
