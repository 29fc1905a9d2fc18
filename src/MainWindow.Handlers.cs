/*
 * Event handlers for the main window: exporting the selected borehole's layer or SPT rows to a new
 * Excel workbook, adding and clearing that borehole's child rows, storing combo selections,
 * opening reports, help and the updater, and asking whether to save on close. Several handlers
 * start from the DataRowView selected in bhcombo and reach its rows in Dset through named
 * DataRelations such as FK_Boreholes_Layers and FK_Boreholes_SPT. Both Excel exports follow the
 * same steps: headers from a grid, one sheet row per child row, then FormatAsTable over the filled
 * block. The selection handlers write into row 0 of Dset.General, so that table needs at least one
 * row.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace NorneVel
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds the layer sheet: headers come from the first five layerlist columns, and each
        /// child layer row goes on its own sheet row starting at row 2.
        /// </summary>
        private void layertableexcelsave_Click(object sender, RoutedEventArgs e)
        {
            if (!(bhcombo.SelectedItem is DataRowView BHView))
            {
                MessageBox.Show("Please select a borehole");
                return;
            }
            string bhname = BHView["BH"].ToString();
            // Checks that the Excel COM class is registered before any interop object is created,
            // so a machine without Excel gets a message instead of a COM failure.
            if (Type.GetTypeFromProgID("Excel.Application") == null)
            {
                MessageBox.Show("Excel is not installed on your device");
                return;
            }
            SaveFileDialog saveFileDialogue = new SaveFileDialog
            {
                FileName = bhname + " Layers table"
            };
            // If the dialog is cancelled, nothing is created or saved.
            if (saveFileDialogue.ShowDialog() == true)
            {
                Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
                Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet = null;
                // Excel is shown, so the workbook stays open on screen after SaveAs.
                xlApp.Visible = true;
                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.Sheets["Sheet1"];
                // This assignment replaces the one above, so the sheet that gets renamed and
                // filled is the new workbook's active sheet.
                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.ActiveSheet;
                xlWorkSheet.Name = "Layers Table";
                // Excel cells are 1-based and grid columns are 0-based, hence n - 1; the five
                // headers match the five fields written below.
                for (int n = 1; n < 6; n++)
                {
                    xlWorkSheet.Cells[1, n] = layerlist.Columns[n - 1].Header;
                }
                DataRow[] layerrows = BHView.Row.GetChildRows("FK_Boreholes_Layers");
                for (int n = 0; n < layerrows.Length; n++)
                {
                    xlWorkSheet.Cells[n + 2, 1] = layerrows[n]["thickness"].ToString();
                    xlWorkSheet.Cells[n + 2, 2] = layerrows[n]["weight"].ToString();
                    // A type of 0 is written as Coarse and 1 as Fine; any other value leaves
                    // column C empty. The cast needs the field to hold an int.
                    if ((int)layerrows[n]["type"] == 0)
                    {
                        xlWorkSheet.Cells[n + 2, 3] = "Coarse";
                    }
                    else if ((int)layerrows[n]["type"] == 1)
                    {
                        xlWorkSheet.Cells[n + 2, 3] = "Fine";
                    }
                    xlWorkSheet.Cells[n + 2, 4] = layerrows[n]["ocr"].ToString();
                    xlWorkSheet.Cells[n + 2, 5] = layerrows[n]["cu"].ToString();
                }
                // The range covers the header plus every data row; for example, 3 layers give
                // A1:E4, and no layers give just the header row A1:E1.
                Microsoft.Office.Interop.Excel.Range tablerange = xlWorkSheet.get_Range("A1", "E" + (layerrows.Length + 1).ToString());
                // The fixed name Table1 works because each export goes into a fresh workbook with
                // no other tables.
                FormatAsTable(tablerange, "Table1", "TableStyleMedium15");
                // Saves under the chosen path with exclusive access; all other optional arguments
                // are left as Type.Missing.
                xlWorkBook.SaveAs(saveFileDialogue.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
        }

        /// <summary>
        /// Turns the range into an Excel table whose first row is taken as headers (xlYes), names
        /// it, and then applies the style by looking the table up under that name, so TableName
        /// must be unique in the workbook.
        /// </summary>
        public void FormatAsTable(Microsoft.Office.Interop.Excel.Range SourceRange, string TableName, String TableStyleName)
        {
            Microsoft.Office.Interop.Excel.ListObject list = (SourceRange.Worksheet).ListObjects.Add(Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcRange, SourceRange, Type.Missing, Microsoft.Office.Interop.Excel.XlYesNoGuess.xlYes, Type.Missing);
            list.Name = TableName;
            SourceRange.Select();

            (SourceRange.Worksheet).ListObjects[TableName].TableStyle = TableStyleName;
        }

        private void newsptlistrow_Click(object sender, RoutedEventArgs e)
        {
            if (!(bhcombo.SelectedItem is DataRowView BHView))
            {
                MessageBox.Show("Please select a borehole");
                return;
            }
            string bhname = BHView["BH"].ToString();
            // The row is built from the schema of the relation's child table, and setting BH to
            // the selected borehole's name makes it one of that borehole's child SPT rows.
            DataRow sptnewrow = BHView.Row.Table.ChildRelations["FK_Boreholes_SPT"].ChildTable.NewRow();
            sptnewrow["BH"] = bhname;
            Dset.SPT.Rows.Add(sptnewrow);
        }

        private void newlayerlistrow_Click(object sender, RoutedEventArgs e)
        {
            if (!(bhcombo.SelectedItem is DataRowView BHView))
            {
                MessageBox.Show("Please select a borehole");
                return;
            }
            string bhname = BHView["BH"].ToString();
            // Same pattern as the SPT row: setting BH ties the new layer row to the selected
            // borehole through FK_Boreholes_Layers.
            DataRow layernewrow = BHView.Row.Table.ChildRelations["FK_Boreholes_Layers"].ChildTable.NewRow();
            layernewrow["BH"] = bhname;
            Dset.Layers.Rows.Add(layernewrow);
        }

        private void dellayertable_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, this one returns with no message when no borehole is
            // selected.
            if (!(bhcombo.SelectedItem is DataRowView BHView))
            {
                return;
            }
            DataRow dataRow = BHView.Row;
            DataRow[] layerrows = dataRow.GetChildRows("FK_Boreholes_Layers");
            DataRow[] parrows = dataRow.GetChildRows("Boreholes_Parameters");
            DataRow[] correlationsrows = dataRow.GetChildRows("FK_Boreholes_Correlations");
            // The three child arrays are captured before any Delete, so rows being marked deleted
            // or removed do not disturb these loops.
            for (int n = layerrows.Length - 1; n >= 0; n--)
            {
                layerrows[n].Delete();
            }
            for (int n = parrows.Length - 1; n >= 0; n--)
            {
                parrows[n].Delete();
            }
            for (int n = correlationsrows.Length - 1; n >= 0; n--)
            {
                correlationsrows[n].Delete();
            }
            // Both charts and their headers are cleared because they were drawn from the data just
            // deleted.
            sptchart.Series.Clear();
            correctionfactorschart.Series.Clear();
            sptchart.Header = "";
            correctionfactorschart.Header = "";
        }

        private void exportsptlist_Click(object sender, RoutedEventArgs e)
        {
            if (!(bhcombo.SelectedItem is DataRowView BHView))
            {
                MessageBox.Show("Please select a borehole");
                return;
            }
            string bhname = BHView["BH"].ToString();
            if (Type.GetTypeFromProgID("Excel.Application") == null)
            {
                MessageBox.Show("Excel is not installed on your device");
                return;
            }
            SaveFileDialog saveFileDialogue = new SaveFileDialog
            {
                FileName = bhname + " SPT table"
            };
            if (saveFileDialogue.ShowDialog() == true)
            {
                Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
                Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet = null;
                xlApp.Visible = true;
                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.Sheets["Sheet1"];
                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.ActiveSheet;
                xlWorkSheet.Name = "SPT Table";
                // Six SPT headers match the six fields written for each row below, giving range A1
                // to F(n + 1).
                for (int n = 1; n < 7; n++)
                {
                    xlWorkSheet.Cells[1, n] = spttable.Columns[n - 1].Header;
                }
                DataRow[] sptrows = BHView.Row.GetChildRows("FK_Boreholes_SPT");
                for (int n = 0; n < sptrows.Length; n++)
                {
                    xlWorkSheet.Cells[n + 2, 1] = sptrows[n]["depth"].ToString();
                    xlWorkSheet.Cells[n + 2, 2] = sptrows[n]["spt"].ToString();
                    xlWorkSheet.Cells[n + 2, 3] = sptrows[n]["C"].ToString();
                    xlWorkSheet.Cells[n + 2, 4] = sptrows[n]["Cn"].ToString();
                    xlWorkSheet.Cells[n + 2, 5] = sptrows[n]["N60"].ToString();
                    xlWorkSheet.Cells[n + 2, 6] = sptrows[n]["N160"].ToString();
                }
                Microsoft.Office.Interop.Excel.Range tablerange = xlWorkSheet.get_Range("A1", "F" + (sptrows.Length + 1).ToString());
                FormatAsTable(tablerange, "Table1", "TableStyleMedium15");
                xlWorkBook.SaveAs(saveFileDialogue.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
        }

        /// <summary>
        /// Recomputes through spt() and then clears both charts, so old plots are not left showing
        /// for the new depth until charts are plotted again.
        /// </summary>
        private void sptdepthbox_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            spt();
            sptchart.Series.Clear();
            correctionfactorschart.Series.Clear();
        }

        /// <summary>
        /// Same as the depth handler: a new N value triggers spt() and clears both charts.
        /// </summary>
        private void sptNbox_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            spt();
            sptchart.Series.Clear();
            correctionfactorschart.Series.Clear();
        }

        private void Plotcharts_Click(object sender, RoutedEventArgs e)
        {
            Sptchart();
        }

        /// <summary>
        /// Stores the chosen depth in General row 0; the cast needs the depth field to hold a
        /// double.
        /// </summary>
        private void selecteddepthcombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(selecteddepthcombo.SelectedItem is DataRowView selectedview))
            {
                return;
            }
            double selecteddepth = (double)selectedview["depth"];
            Dset.General.Rows[0]["selecteddepth"] = selecteddepth;
        }

        /// <summary>
        /// Stores the chosen parameter name as text in General row 0.
        /// </summary>
        private void Parametercombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(Parametercombo.SelectedItem is DataRowView selectedview))
            {
                return;
            }
            string selectedparameter = selectedview["parameter"].ToString();
            Dset.General.Rows[0]["selectedparameter"] = selectedparameter;
        }

        private void equationsreport_Click(object sender, RoutedEventArgs e)
        {
            reportviewer("NorneVel.Reports.Equations.mrt");
        }

        /// <summary>
        /// Calls Nchart for every borehole row, not only the selected one, then Sptchart, and then
        /// opens the report.
        /// </summary>
        private void BHReport_Click(object sender, RoutedEventArgs e)
        {
            foreach (DataRow dataRow in Dset.Boreholes.Rows)
            {
                string bhname = dataRow["BH"].ToString();
                Nchart(bhname, dataRow);
            }

            Sptchart();

            reportviewer("NorneVel.Reports.BHReport.mrt");
        }

        private void Licmanager_Click(object sender, RoutedEventArgs e)
        {
            LicManager licmanager = new LicManager();
            licmanager.Show();
        }

        /// <summary>
        /// Asks about saving only when a file name is set and the save button is enabled; otherwise
        /// the app shuts down at once. isconfirmed keeps a later Closing from asking again once Yes
        /// or No was chosen.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (filename != "" && save.IsEnabled)
            {
                if (!isconfirmed)
                {
                    MessageBoxResult Result = MessageBox.Show("Would you like to save on exitting?", "Exiting NorneVel", MessageBoxButton.YesNoCancel);
                    if (Result == MessageBoxResult.Yes)
                    {
                        // Writes the whole dataset as UTF-16 XML to filename, and FileMode.Create
                        // overwrites any existing file.
                        XmlTextWriter writer = new XmlTextWriter(new FileStream(filename, FileMode.Create), Encoding.Unicode);
                        Dset.WriteXml(writer);
                        writer.Close();
                        Application.Current.Shutdown();
                    }
                    else if (Result == MessageBoxResult.No)
                    {
                        Application.Current.Shutdown();
                    }
                    else if (Result == MessageBoxResult.Cancel)
                    {
                        // Choosing Cancel keeps the window open, and a later close asks again.
                        e.Cancel = true;
                    }
                    // Yes or No sets the flag; Cancel leaves it false.
                    isconfirmed = Result != MessageBoxResult.Cancel;
                }
            }
            else
            {
               Application.Current.Shutdown();
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help file from the application folder through its shell file association.
            Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorneVel.chm"));
        }


        private void updates_Click(object sender, RoutedEventArgs e)
        {
            // Runs the updater with /checknow; Close only releases this Process handle and neither
            // waits for the updater nor stops it.
            Process updater = Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.exe"),"/checknow");
            updater.Close();
        }
    }
}
