/*
 * Button handlers that clear data for the borehole named in bhbox: one removes its row from
 * BoreholeDatasource, one overwrites its SPT values with 8888, and one deletes its layer rows. The
 * SPT and layer handlers then pass that borehole's SPT rows to ReCalMc.
 */
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Media;
namespace NorneVel
{
    public partial class MainWindow : Window
    {
        public static string filename = "";
        private void BHDel_Click(object sender, RoutedEventArgs e)
        {
            if (bhbox.Text == "")
            {
                MessageBox.Show("borehole no is empty!");
                return;
            }

            // Matches the first row whose trimmed BH text equals bhbox.Text, which itself is not
            // trimmed.
            this.BoreholeDatasource.Remove(
                this.BoreholeDatasource.Where(a =>
                     a["BH"].ToString().Trim() == bhbox.Text
                     ).FirstOrDefault());
            bhbox.Text = "";
            BtnHighlightBrush = Brushes.Gainsboro;
        }
       
            private void sptcountDel_Click(object sender, RoutedEventArgs e)
            {
                // Doubling single quotes keeps a borehole name with an apostrophe valid inside the
                // DataTable filter string.
                foreach (DataRow row in Dset.SPT.Select("BH ='"+bhbox.Text.Replace("'", "''")+"'"))
                {
                    foreach (DataColumn column in Dset.SPT.Columns)
                        if (column.ColumnName != "depth" && column.ColumnName != "BH")
                        {
                            // Every SPT column except depth and BH is overwritten with 8888 in
                            // the rows of the borehole named in bhbox, the same rows that
                            // ReCalMc recalculates.
                            row[column] = 8888;
                            ReCalMc(Dset.SPT.Select("BH ='"+bhbox.Text.Replace("'", "''")+"'"));
                        }
                }

                // The edit boxes show the same 8888 marker written into the rows.
                sptNbox.Text = "8888";
                sptdepthbox.Text = "8888";
            }

            private void Layerdel_Click(object sender, RoutedEventArgs e)
            {
                // Unlike BHDel_Click, an empty box does nothing here, with no message.
                if (!string.IsNullOrEmpty(bhbox.Text))
                {
                    var rs = Dset.Layers.Select("BH ='"+bhbox.Text.Replace("'", "''")+"'");
                    foreach (var t in rs)
                    {
                        // In ADO.NET, Delete marks an existing row as deleted, while a newly added
                        // row is removed at once.
                        t.Delete();
                    }

                    layerlist.UpdateLayout();
                    ReCalMc(Dset.SPT.Select("BH ='" + bhbox.Text.Replace("'", "''") + "'"));
                    BtnLayerHighlightBrush = Brushes.Gainsboro;
                }
            }
    }
}
