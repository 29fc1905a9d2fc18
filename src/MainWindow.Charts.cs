/*
 * Plots a borehole's SPT results and stores each plot as PNG bytes in that borehole's data row.
 * Sptchart and Nchart do the same work and differ only in where the borehole comes from: Sptchart
 * reads it from the row selected in bhcombo, and Nchart takes its name and row as arguments. Each
 * filters Dset.SPT to the borehole, copies the fields into a fresh DataTable, and binds line
 * series to it with depth on the Y axis. Blow counts go to sptchart and correction factors to
 * correctionfactorschart. Each chart is then handed to addimagereport, which lifts it out of its
 * host grid, renders it off-screen at 300 dpi, writes the PNG into the named column and puts the
 * chart back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.UI.Xaml.Charts;

namespace NorneVel
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Needs a selected borehole in bhcombo. The series are cleared before that check, so with
        /// no selection both charts are left empty.
        /// </summary>
        public void Sptchart()
        {
            // Clearing first keeps repeated calls from stacking a new set of series on top of the
            // old ones.
            sptchart.Series.Clear();
            correctionfactorschart.Series.Clear();

            DataRowView dview = bhcombo.SelectedItem as DataRowView;
            if (dview == null) return;
            string BH = dview["BH"].ToString();


            // The query is lazy and only runs in the foreach below. The RowState test comes first
            // so that && skips deleted rows before their fields are read, since reading them would
            // throw. Only rows with both N60 and N160 filled in are kept.
            var data = from row in Dset.SPT.AsEnumerable()
                       where row.RowState != DataRowState.Deleted 
                       && row["N60"] != DBNull.Value && row["N160"] != DBNull.Value
                       && row.Field<string>("BH") == BH
                       select new
                       {
                           // Field<T> of a value type cannot take DBNull, so depth, spt, C and Cn
                           // must also be filled in every kept row, or enumeration throws.
                           depth = row.Field<double>("depth"),
                           N = row.Field<int>("spt"),
                           N60 = row.Field<int>("N60"),
                           N160 = row.Field<int>("N160"),
                           C = row.Field<double>("C"),
                           Cn = row.Field<double>("Cn")
                       };


            // Create a new DataTable.

            // Create new DataColumn, set DataType, ColumnName and add to DataTable.
            DataTable table = new DataTable();
            // These column names are the binding paths used by the series below, so renaming one
            // means changing the matching XBindingPath or YBindingPath too.
            table.Columns.Add("depth", typeof(double));
            table.Columns.Add("N", typeof(int));
            table.Columns.Add("N60", typeof(int));
            table.Columns.Add("N160", typeof(int));
            table.Columns.Add("C", typeof(double));
            table.Columns.Add("Cn", typeof(double));


            // Rows keep the query's order, which is Dset.SPT's own row order, and each line series
            // joins its points in that order.
            foreach (var row in data)
            {
                table.Rows.Add(
                    row.depth,
                    row.N,
                    row.N60,
                    row.N160,
                    row.C,
                    row.Cn
                    );
            }



            // Depth is the Y value and the count the X value, so each profile reads down the
            // borehole. The three blow-count series differ only in column, label and marker shape,
            // and all share one table.
            LineSeries nSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N",
                ItemsSource = table,
                XBindingPath = "N",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Ellipse }
            };


            LineSeries n60Series = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N60",
                ItemsSource = table,
                XBindingPath = "N60",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Square }

            };



            LineSeries n160Series = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N160",
                ItemsSource = table,
                XBindingPath = "N160",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Triangle }
            };

            // The order of adding decides which custom palette brush each series gets in
            // addimagereport: N first, N60 second, N160 third.
            sptchart.Series.Add(nSeries);
            sptchart.Series.Add(n60Series);
            sptchart.Series.Add(n160Series);

            // C and Cn are bound to the same table and depth path as the blow counts, so each
            // factor point lines up with the count at that depth.
            LineSeries cSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "C=Ce.Cb.Cs.Cr",
                ItemsSource = table,
                XBindingPath = "C",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Ellipse }
            };


            LineSeries cnSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "Cn",
                ItemsSource = table,
                XBindingPath = "Cn",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Square }
            };


            correctionfactorschart.Series.Add(cSeries);
            correctionfactorschart.Series.Add(cnSeries);

            // The borehole name goes on a second line of each header, so it also appears in the
            // stored images.
            correctionfactorschart.Header = "Correction Factors\n(" + BH + ")";
            sptchart.Header = "SPT Blow Counts\n(" + BH + ")";


            // addimage takes the row from bhcombo's selection, which the early return above has
            // made non-null. 170 by 580 is the image size in device-independent units.
            addimage(bhcombo, sptchartgrid, 170, 580, "SptChart", sptchart);
            addimage(bhcombo, correctionfactorsgrid, 170, 580, "CorrectionFactorsChart", correctionfactorschart);

        }


        /// <summary>
        /// Builds the same charts and images as Sptchart, but the borehole is passed in, so no
        /// combo selection is needed. boreholerow must not be null. BH picks the SPT rows and
        /// boreholerow receives the images, so both should name the same borehole.
        /// </summary>
        public void Nchart(string BH, DataRow boreholerow)
        {
            sptchart.Series.Clear();
            correctionfactorschart.Series.Clear();


            // Same filter and series as in Sptchart. A change to either method needs the same
            // change in the other to keep the two outputs alike.
            var data = from row in Dset.SPT.AsEnumerable()
                       where row.RowState != DataRowState.Deleted
                       && row["N60"] != DBNull.Value && row["N160"] != DBNull.Value
                       && row.Field<string>("BH") == BH
                       select new
                       {
                           depth = row.Field<double>("depth"),
                           N = row.Field<int>("spt"),
                           N60 = row.Field<int>("N60"),
                           N160 = row.Field<int>("N160"),
                           C = row.Field<double>("C"),
                           Cn = row.Field<double>("Cn")
                       };


            // Create a new DataTable.

            // Create new DataColumn, set DataType, ColumnName and add to DataTable.
            DataTable table = new DataTable();
            table.Columns.Add("depth", typeof(double));
            table.Columns.Add("N", typeof(int));
            table.Columns.Add("N60", typeof(int));
            table.Columns.Add("N160", typeof(int));
            table.Columns.Add("C", typeof(double));
            table.Columns.Add("Cn", typeof(double));


            foreach (var row in data)
            {
                table.Rows.Add(
                    row.depth,
                    row.N,
                    row.N60,
                    row.N160,
                    row.C,
                    row.Cn
                    );
            }



            LineSeries nSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N",
                ItemsSource = table,
                XBindingPath = "N",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Ellipse }
            };


            LineSeries n60Series = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N60",
                ItemsSource = table,
                XBindingPath = "N60",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Square }

            };



            LineSeries n160Series = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "SPT N160",
                ItemsSource = table,
                XBindingPath = "N160",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Triangle }
            };

            sptchart.Series.Add(nSeries);
            sptchart.Series.Add(n60Series);
            sptchart.Series.Add(n160Series);

            LineSeries cSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "C=Ce.Cb.Cs.Cr",
                ItemsSource = table,
                XBindingPath = "C",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Ellipse }
            };


            LineSeries cnSeries = new LineSeries()
            {
                ListenPropertyChange = true,
                Label = "Cn",
                ItemsSource = table,
                XBindingPath = "Cn",
                YBindingPath = "depth",
                AdornmentsInfo = new ChartAdornmentInfo() { ShowMarker = true, SymbolStroke = new SolidColorBrush(Colors.Black), SymbolHeight = 5, SymbolWidth = 5, Symbol = ChartSymbol.Square }
            };


            correctionfactorschart.Series.Add(cSeries);
            correctionfactorschart.Series.Add(cnSeries);

            correctionfactorschart.Header = "Correction Factors\n(" + BH + ")";
            sptchart.Header = "SPT Blow Counts\n(" + BH + ")";



            // The SptChart and CorrectionFactorsChart columns must exist in boreholerow and must
            // accept byte[] values.
            addimagereport(boreholerow, sptchartgrid, 170, 580, "SptChart", sptchart);
            addimagereport(boreholerow, correctionfactorsgrid, 170, 580, "CorrectionFactorsChart", correctionfactorschart);

        }

        /// <summary>
        /// Renders chart into row[samplechartcolumnname] as PNG bytes. The chart must be a child of
        /// hostgrid. It is moved into an off-screen white grid of width by height units for
        /// rendering and then added back to hostgrid.
        /// </summary>
        public void addimagereport(DataRow row, System.Windows.Controls.Grid hostgrid, double width, double height, string samplechartcolumnname, SfChart chart)
        {

            // For 170 by 580, scalefactor is 300/96 = 3.125, giving a bitmap of (int)531.25 = 531
            // by (int)1812.5 = 1812 pixels.
            double dpi = 300;
            double scalefactor = dpi / 96;
            // A WPF element can have only one parent, so the chart has to leave hostgrid before it
            // can be added to gridbackground.
            hostgrid.Children.Remove(chart);


            // The white background fills whatever the chart leaves transparent, which would
            // otherwise stay transparent in the Pbgra32 bitmap.
            Grid gridbackground = new Grid() { Background = new SolidColorBrush(Colors.White), Height = height, Width = width };

            ChartLegend legend = new ChartLegend();
            // Palette, colour model and legend are set on the chart itself and stay on it after it
            // returns to hostgrid, so the on-screen chart shows them too. Brushes go to series in
            // order, so N or C is purple, N60 or Cn red, and N160 brown.
            chart.Palette = ChartColorPalette.Custom;
            ChartColorModel model = new ChartColorModel();
            model.CustomBrushes.Add(new SolidColorBrush(Colors.Purple));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.Red));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.Brown));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.DarkGreen));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.Yellow));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.DarkOrchid));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.DarkGoldenrod));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.Orange));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.DarkSalmon));
            model.CustomBrushes.Add(new SolidColorBrush(Colors.DarkCyan));
            chart.ColorModel = model;
            legend.DockPosition = ChartDock.Right;
            legend.LegendPosition = LegendPosition.Inside;
            legend.Orientation = ChartOrientation.Vertical;

            chart.Legend = legend;
            gridbackground.Children.Add(chart);
            // gridbackground is not in any window, so no layout pass reaches it. Without Measure,
            // Arrange and UpdateLayout here, the chart would have no size when rendered.
            gridbackground.Measure(new Size(gridbackground.Width, gridbackground.Height));
            gridbackground.Arrange(new Rect(0, 0, gridbackground.Width, gridbackground.Height));
            gridbackground.UpdateLayout();

            // Width and height are cast after scaling, so fractions of a pixel are dropped.
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)(width * scalefactor), (int)(height * scalefactor), dpi, dpi, PixelFormats.Pbgra32);
            renderTargetBitmap.Render(gridbackground);




            MemoryStream stream = new MemoryStream();

            using (stream)
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                // The encoder already holds a frame from the rendered bitmap when it is passed to
                // chart.Save, which writes into stream.
                chart.Save(stream, encoder);
            }

            // The using block has disposed the stream, but MemoryStream still returns its bytes
            // from ToArray after that.
            byte[] encodedbyte = stream.ToArray();

            // The column must exist in the row's table and accept byte[]. Each call overwrites any
            // image stored there earlier.
            row[samplechartcolumnname] = encodedbyte;

            // Grid.Row and Grid.Column values set on the chart stay with it while it is moved, so
            // it goes back to the same cell of hostgrid.
            gridbackground.Children.Remove(chart);
            hostgrid.Children.Add(chart);


        }
    }

}
