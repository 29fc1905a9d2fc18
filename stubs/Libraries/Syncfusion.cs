// Stand-in for the Syncfusion WPF controls (ButtonAdv, DoubleTextBox, IntegerTextBox, SfChart) and
// Syncfusion.Licensing, which no registry here serves. The chart draws no series: it shows its
// header and saves what it is given.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Charts")]

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// Records nothing and ignores the key, where Syncfusion's provider registers it for its
        /// licence check.
        /// </summary>
        public static void RegisterLicense(string key)
        {
        }
    }
}

namespace Syncfusion.Windows.Tools.Controls
{
    public enum SizeMode { Normal, Small, Large }

    public class ButtonAdv : Button
    {
        public string Label
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public SizeMode SizeMode { get; set; }
    }
}

namespace Syncfusion.Windows.Shared
{
    /// <summary>
    /// A text box whose Value follows the typed text and the text the Value.
    /// </summary>
    public abstract class NumberTextBox<T> : TextBox where T : struct
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(NumberTextBox<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public event PropertyChangedCallback ValueChanged;

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected abstract T? Parse(string text);

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumberTextBox<T> box = (NumberTextBox<T>)d;
            if (!Equals(box.Parse(box.Text), e.NewValue))
            {
                box.Text = Convert.ToString(e.NewValue);
            }
            // The bound source takes the new value before the handlers read it.
            BindingOperations.GetBindingExpression(box, ValueProperty)?.UpdateSource();
            box.ValueChanged?.Invoke(d, e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            SetCurrentValue(ValueProperty, Parse(Text));
        }
    }

    public class DoubleTextBox : NumberTextBox<double>
    {
        protected override double? Parse(string text)
        {
            return double.TryParse(text, out double value) ? value : (double?)null;
        }
    }

    public class IntegerTextBox : NumberTextBox<long>
    {
        protected override long? Parse(string text)
        {
            return long.TryParse(text, out long value) ? value : (long?)null;
        }
    }
}

namespace Syncfusion.UI.Xaml.Charts
{
    public enum ChartSymbol { Ellipse, Square, Triangle }
    public enum ChartColorPalette { Custom }
    public enum ChartDock { Right }
    public enum LegendPosition { Inside }
    public enum ChartOrientation { Vertical }

    /// <summary>
    /// Series are kept but never plotted, unlike Syncfusion's SfChart, which draws them.
    /// </summary>
    public class SfChart : HeaderedContentControl
    {
        public ObservableCollection<LineSeries> Series { get; } = new ObservableCollection<LineSeries>();

        public ChartColorPalette Palette { get; set; }

        public ChartColorModel ColorModel { get; set; }

        public ChartLegend Legend { get; set; }

        /// <summary>
        /// Writes the encoder, which the caller has filled, to the stream.
        /// </summary>
        public void Save(Stream stream, BitmapEncoder encoder)
        {
            encoder.Save(stream);
        }
    }

    public class LineSeries
    {
        public bool ListenPropertyChange { get; set; }
        public string Label { get; set; }
        public object ItemsSource { get; set; }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        public ChartAdornmentInfo AdornmentsInfo { get; set; }
    }

    public class ChartAdornmentInfo
    {
        public bool ShowMarker { get; set; }
        public Brush SymbolStroke { get; set; }
        public double SymbolHeight { get; set; }
        public double SymbolWidth { get; set; }
        public ChartSymbol Symbol { get; set; }
    }

    public class ChartColorModel
    {
        public Collection<Brush> CustomBrushes { get; } = new Collection<Brush>();
    }

    public class ChartLegend
    {
        public ChartDock DockPosition { get; set; }
        public LegendPosition LegendPosition { get; set; }
        public ChartOrientation Orientation { get; set; }
    }
}
