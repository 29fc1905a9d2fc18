/*
 * Runs the SPT correlation analysis for the borehole selected in bhcombo when the analyse button
 * is clicked. The handler first reads that borehole's settings from the selected DataRowView and
 * deletes its earlier Correlations and Parameters child rows. It then walks its SPT child rows
 * and, for each test with an N160 value, appends Parameters heading rows and one Correlations row
 * per formula; the bearing-capacity rows average blow counts over depth windows taken from the
 * whole SPT table and call the BC* and SBC* helpers. Afterwards every live Correlations row gets
 * its TeX formula rendered to PNG bytes, and the settings are written back to the row and the text
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WpfMath;
namespace NorneVel
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// All work runs inside this click handler, so the window stays busy until every test has
        /// been turned into rows and every formula has been rendered. Rows go into the Parameters
        /// and Correlations tables of Dset, and each row carries the borehole name and the test
        /// depth so it can be matched back to its test.
        /// </summary>
        private void analysebutton_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor is set before any work starts. It is reset to Arrow on the
            // empty-selection path and again after the rendering loop, just before Sptchart is
            // called.
            Mouse.OverrideCursor = Cursors.Wait;
            // spt() runs before the selection is checked, so it is called on every click, even
            // when no borehole is selected.
            spt();
            // These starting values are replaced by the selected row's own values further down,
            // and nothing reads them when nothing is selected, so they never reach a result.
            double B = 0.5;
            double waterLevel = 0;
            double FS = 3;
            double S = 25;
            double rodlengthabove = 0;
            int bhenergy = 60;
            // The as cast yields null when nothing is selected or when the item is not a
            // DataRowView; that is the only case that skips the analysis, and it just restores the
            // cursor.
            DataRowView drv = (bhcombo.SelectedItem as DataRowView);
            if (drv == null) { Mouse.OverrideCursor = Cursors.Arrow; }
            else
            {
                // The borehole name is used both to tag every new row and to filter the whole SPT
                // table inside the depth-window queries below.
                string BH = drv["BH"].ToString();
                B = Convert.ToDouble(drv["B"]);
                waterLevel = Convert.ToDouble(drv["waterlevel"]);
                FS = (double)drv["FS"];
                S = (double)drv["S"];
                bhenergy = (int)drv["bhenergy"];
                rodlengthabove = Convert.ToDouble(drv["rodlengthabove"]);
                // The underlying DataRow is needed because child rows are reached through named
                // relations, which the DataRowView does not expose directly.
                DataRow bhrow = drv.Row;
                // The SPT children are captured as an array before any row is added or deleted, so
                // the loop below works on this borehole's tests as they stand at this moment.
                DataRow[] spttestsrows = bhrow.GetChildRows("FK_Boreholes_SPT");
                // Earlier results for this borehole are removed so that running the analysis again
                // does not stack a second copy of every correlation.
                DataRow[] correlationsrows = bhrow.GetChildRows("FK_Boreholes_Correlations");
                // The array is a snapshot, so deleting while walking it skips nothing. Delete
                // removes a row that is still in the Added state from the table at once, while a
                // row loaded earlier stays in the table marked Deleted until changes are accepted.
                for (int i = correlationsrows.Length - 1; i >= 0; i--)
                {
                    // Rows left in the Deleted state still sit in Dset.Correlations.Rows, which is
                    // why the rendering loop at the end checks RowState before reading any field.
                    correlationsrows[i].Delete();
                }
                // This relation name has no FK_ prefix, unlike the other two; GetChildRows throws
                // if the dataset has no relation by the given name.
                DataRow[] parametersrows = bhrow.GetChildRows("Boreholes_Parameters");
                for (int i = parametersrows.Length - 1; i >= 0; i--)
                {
                    parametersrows[i].Delete();
                }

                // Each pass produces the rows for one test depth. New rows are added to Dset while
                // the loop runs, but the loop iterates the snapshot array, so the additions do not
                // disturb it.
                foreach (DataRow row in spttestsrows)
                {
                    // Only tests with N160 set are analysed. The spt and N60 columns are then
                    // unboxed straight to int, so on these rows they must be filled as well, or
                    // the cast throws.
                    if (row["N160"] != DBNull.Value)
                    {
                        double depth = Convert.ToDouble(row["depth"]);
                        double sigmav = Convert.ToDouble(row["sigmav"]);
                        string type = row["type"].ToString();
                        // The three factors convert kPa to psi, ksf and kg/cm2. For sigmav = 100
                        // kPa this gives 14.50 psi, 2.09 ksf and 1.02 kg/cm2, and each Cn formula
                        // below picks the unit its note names.
                        double sigmavpsi = sigmav * 0.145037738;
                        double sigmavksf = sigmav * 0.0208854922;
                        double sigmavkgcm2 = sigmav * 0.0101972;
                        // ocr and cu are only read by the Coarse relative-density formulas, but
                        // they are converted for every test, so a DBNull in either column throws
                        // even for Fine tests.
                        double ocr = Convert.ToDouble(row["ocr"]);
                        double cu = Convert.ToDouble(row["cu"]);
                        // The three blow counts are unboxed as int and widened to double, so every
                        // formula below works in floating point; n is the uncorrected count, n60
                        // and n160 the corrected ones.
                        double n = (int)row["spt"];
                        double n60 = (int)row["N60"];
                        double n160 = (int)row["N160"];
                        // The two headings built with NewRow are added for every analysed test,
                        // whatever its type; the Coarse and Fine branches add further headings for
                        // their own parameters.
                        DataRow parameterrow1 = Dset.Parameters.NewRow();
                        parameterrow1["BH"] = BH;
                        parameterrow1["parameter"] = "Overburden correction factor (Cn)";
                        parameterrow1["depth"] = depth;
                        Dset.Parameters.Rows.Add(parameterrow1);
                        // The parameter text must match, character for character, the parameter
                        // text of the Correlations rows for the same depth, because the two tables
                        // only share BH, depth and this string.
                        DataRow parameterrow2 = Dset.Parameters.NewRow();
                        parameterrow2["BH"] = BH;
                        parameterrow2["parameter"] = "Allowable Bearing Capacity (kPa)";
                        parameterrow2["depth"] = depth;
                        Dset.Parameters.Rows.Add(parameterrow2);
                        // The comparison is exact and case sensitive. A type other than Coarse or
                        // Fine still gets the Cn and bearing-capacity rows, but no headings or
                        // rows for the soil-specific parameters.
                        if (type == "Coarse")
                        {
                            // This Rows.Add overload fills columns by position, so the values must
                            // follow the Parameters column order BH, parameter, depth.
                            Dset.Parameters.Rows.Add(BH, "Relative Density (Dr) (%)", depth);
                            Dset.Parameters.Rows.Add(BH, "Friction Angle (Phi) (deg)", depth);
                            Dset.Parameters.Rows.Add(BH, "Elastic Modulus (Es) (MPa)", depth);
                            Dset.Parameters.Rows.Add(BH, "Shear Wave Velocity (Vs) (m/s)", depth);
                            Dset.Parameters.Rows.Add(BH, "Shear Modulus (Gmax) (MPa)", depth);
                        }
                        else if (type == "Fine")
                        {
                            Dset.Parameters.Rows.Add(BH, "Undrained Shear Strength (su) (kPa)", depth);
                            Dset.Parameters.Rows.Add(BH, "Unconfined Compressive Strength (qu) (kPa)", depth);
                            Dset.Parameters.Rows.Add(BH, "Pressuremeter Modulus (Ep) (kg/cm2)", depth);
                            // This heading text is the same string the Fine Vs correlation rows
                            // use further down, which is what ties those rows to it.
                            Dset.Parameters.Rows.Add(BH, "Elastic Modulus (Vs) (m/s)", depth);
                            Dset.Parameters.Rows.Add(BH, "Shear Modulus (Gmax) (MPa)", depth);
                        }

                        // Each Correlations row carries a note, a reference, a TeX formula string
                        // that is rendered to a picture at the end, and a numeric value.
                        DataRow correlationrow1 = Dset.Correlations.NewRow();
                        correlationrow1["BH"] = BH;
                        correlationrow1["depth"] = depth;
                        correlationrow1["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow1["note"] = "Unit of effective stress psi\nEffective stress (psi) = " + sigmavpsi.ToString("N2");
                        correlationrow1["reference"] = "Gibbs & Holtz (1959)";
                        correlationrow1["formula"] = @"Cn = \frac{50}{(10+{\sigma }'_{V0})}";
                        // For sigmav = 100 kPa the stress is 14.50 psi, so 50 / 24.50 = 2.04,
                        // which the clamp cuts to 1.7; at 400 kPa (58.0 psi) the result is 50 /
                        // 68.0 = 0.735 and passes unchanged.
                        double correlationrow1Value = 50 / (10 + sigmavpsi);
                        // Every Cn value below is held between 0.4 and 1.7 in the same way. A NaN
                        // result fails both comparisons and is stored as NaN.
                        if (correlationrow1Value < 0.4) { correlationrow1Value = 0.4; } else if (correlationrow1Value > 1.7) { correlationrow1Value = 1.7; }
                        correlationrow1["value"] = correlationrow1Value;
                        Dset.Correlations.Rows.Add(correlationrow1);

                        DataRow correlationrow2 = Dset.Correlations.NewRow();
                        correlationrow2["BH"] = BH;
                        correlationrow2["depth"] = depth;
                        correlationrow2["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow2["note"] = "Unit of effective stress in ksf\nEffective stress (ksf) = " + sigmavksf.ToString("N2");
                        correlationrow2["reference"] = "Bazaraa (1967)";
                        correlationrow2["formula"] = @"({\sigma }'_{V0} \leq 1.5)\Rightarrow Cn=(\frac{4}{1+2{\sigma }'_{V0}}),({\sigma }'_{V0} >  1.5)\Rightarrow Cn= (\frac{4}{3.25+0.5{\sigma }'_{V0}})";
                        // The ksf stress picks one of two formulas at 1.5 ksf, roughly 72 kPa. A
                        // NaN stress fails both tests, so no value is written and the column keeps
                        // its default.
                        if (sigmavksf <= 1.5)
                        {
                            // At 1.0 ksf this gives 4 / 3 = 1.33; at zero stress it gives 4, which
                            // is cut to 1.7.
                            double correlationrow2Value = 4 / (1 + 2 * sigmavksf);
                            if (correlationrow2Value < 0.4) { correlationrow2Value = 0.4; } else if (correlationrow2Value > 1.7) { correlationrow2Value = 1.7; }
                            correlationrow2["value"] = correlationrow2Value;
                        }
                        else if (sigmavksf > 1.5)
                        {
                            // For sigmav = 100 kPa (2.09 ksf): 4 / (3.25 + 1.04) = 0.93.
                            double correlationrow2Value = 4 / (3.25 + 0.5 * sigmavksf);
                            if (correlationrow2Value < 0.4) { correlationrow2Value = 0.4; } else if (correlationrow2Value > 1.7) { correlationrow2Value = 1.7; }
                            correlationrow2["value"] = correlationrow2Value;
                        }
                        Dset.Correlations.Rows.Add(correlationrow2);

                        DataRow correlationrow3 = Dset.Correlations.NewRow();
                        correlationrow3["BH"] = BH;
                        correlationrow3["depth"] = depth;
                        correlationrow3["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow3["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow3["reference"] = "Peck et al. (1974)";
                        correlationrow3["formula"] = @"Cn = 0.77 log_{10}\left ( \frac{20}{{\sigma }'_{V0}} \right )";
                        // For 1.02 kg/cm2: 0.77 × log10(19.61) = 0.995. At zero stress the
                        // quotient is Infinity and so is the log, which the clamp turns into 1.7.
                        double correlationrow3Value = 0.77 * Math.Log10(20 / sigmavkgcm2);
                        if (correlationrow3Value < 0.4) { correlationrow3Value = 0.4; } else if (correlationrow3Value > 1.7) { correlationrow3Value = 1.7; }
                        correlationrow3["value"] = correlationrow3Value;
                        Dset.Correlations.Rows.Add(correlationrow3);

                        DataRow correlationrow4 = Dset.Correlations.NewRow();
                        correlationrow4["BH"] = BH;
                        correlationrow4["depth"] = depth;
                        correlationrow4["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow4["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow4["reference"] = "Seed (1976)";
                        correlationrow4["formula"] = @"Cn = 1-1.25 log_{10}({\sigma }'_{V0})";
                        // For 1.02 kg/cm2: 1 − 1.25 × 0.0086 = 0.989. At zero stress log10 is
                        // −Infinity, so the result is +Infinity and is clamped to 1.7.
                        double correlationrow4Value = 1 - 1.25 * Math.Log10(sigmavkgcm2);
                        if (correlationrow4Value < 0.4) { correlationrow4Value = 0.4; } else if (correlationrow4Value > 1.7) { correlationrow4Value = 1.7; }
                        correlationrow4["value"] = correlationrow4Value;
                        Dset.Correlations.Rows.Add(correlationrow4);

                        DataRow correlationrow5 = Dset.Correlations.NewRow();
                        correlationrow5["BH"] = BH;
                        correlationrow5["depth"] = depth;
                        correlationrow5["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow5["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow5["reference"] = "Tokimatsu &Yoshimi (1983)";
                        correlationrow5["formula"] = @"Cn = \frac{1.7}{(0.7+{\sigma }'_{V0})}";
                        // For 1.02 kg/cm2: 1.7 / 1.72 = 0.988; the value can only reach the 1.7
                        // cap when the stress is at or below zero.
                        double correlationrow5Value = 1.7 / (0.7 + sigmavkgcm2);
                        if (correlationrow5Value < 0.4) { correlationrow5Value = 0.4; } else if (correlationrow5Value > 1.7) { correlationrow5Value = 1.7; }
                        correlationrow5["value"] = correlationrow5Value;
                        Dset.Correlations.Rows.Add(correlationrow5);

                        DataRow correlationrow6 = Dset.Correlations.NewRow();
                        correlationrow6["BH"] = BH;
                        correlationrow6["depth"] = depth;
                        correlationrow6["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow6["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow6["reference"] = "Liao & Whitman (1986)";
                        correlationrow6["formula"] = @"Cn = (\frac{1}{{\sigma }'_{V0}})^{0.5}";
                        // For 1.02 kg/cm2: (1 / 1.02)^0.5 = 0.990. At zero stress 1 / 0 is
                        // Infinity, which the clamp reduces to 1.7.
                        double correlationrow6Value = Math.Pow(1 / sigmavkgcm2, 0.5);
                        if (correlationrow6Value < 0.4) { correlationrow6Value = 0.4; } else if (correlationrow6Value > 1.7) { correlationrow6Value = 1.7; }
                        correlationrow6["value"] = correlationrow6Value;
                        Dset.Correlations.Rows.Add(correlationrow6);

                        DataRow correlationrow7 = Dset.Correlations.NewRow();
                        correlationrow7["BH"] = BH;
                        correlationrow7["depth"] = depth;
                        correlationrow7["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow7["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow7["reference"] = "Skempton (1986)";
                        correlationrow7["formula"] = @"Cn = (\frac{2}{1+{\sigma }'_{V0}})(NC Medium Loose Fine Sands)";
                        // For 1.02 kg/cm2: 2 / 2.02 = 0.990. Rows 7 to 9 share one reference and
                        // differ only in the soil case written into the formula label.
                        double correlationrow7Value = 2 / (1 + sigmavkgcm2);
                        if (correlationrow7Value < 0.4) { correlationrow7Value = 0.4; } else if (correlationrow7Value > 1.7) { correlationrow7Value = 1.7; }
                        correlationrow7["value"] = correlationrow7Value;
                        Dset.Correlations.Rows.Add(correlationrow7);

                        DataRow correlationrow8 = Dset.Correlations.NewRow();
                        correlationrow8["BH"] = BH;
                        correlationrow8["depth"] = depth;
                        correlationrow8["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow8["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow8["reference"] = "Skempton (1986)";
                        correlationrow8["formula"] = @"Cn = (\frac{3}{2+{\sigma }'_{V0}})(NC Dense Coarse Sand)";
                        // For 1.02 kg/cm2: 3 / 3.02 = 0.993, so this version reaches 0.4 only at a
                        // much higher stress than the 2 / (1 + σ) form above.
                        double correlationrow8Value = 3 / (2 + sigmavkgcm2);
                        if (correlationrow8Value < 0.4) { correlationrow8Value = 0.4; } else if (correlationrow8Value > 1.7) { correlationrow8Value = 1.7; }
                        correlationrow8["value"] = correlationrow8Value;
                        Dset.Correlations.Rows.Add(correlationrow8);

                        DataRow correlationrow9 = Dset.Correlations.NewRow();
                        correlationrow9["BH"] = BH;
                        correlationrow9["depth"] = depth;
                        correlationrow9["parameter"] = "Overburden correction factor (Cn)";
                        correlationrow9["note"] = "Unit of effective stress in kg/cm2\nEffective stress (kg/cm2) = " + sigmavkgcm2.ToString("N2");
                        correlationrow9["reference"] = "Skempton (1986)";
                        correlationrow9["formula"] = @"Cn = (\frac{1.7}{0.7+{\sigma }'_{V0}})(OC Fine Sands)";
                        // This is the same expression as the Tokimatsu & Yoshimi row above, so
                        // both rows always carry equal values.
                        double correlationrow9Value = 1.7 / (0.7 + sigmavkgcm2);
                        if (correlationrow9Value < 0.4) { correlationrow9Value = 0.4; } else if (correlationrow9Value > 1.7) { correlationrow9Value = 1.7; }
                        correlationrow9["value"] = correlationrow9Value;
                        Dset.Correlations.Rows.Add(correlationrow9);

                        // The bearing-capacity rows below combine values from this test with
                        // averages over nearby tests of the same borehole, each taken over its own
                        // depth window.
                        DataRow correlationrow9_0 = Dset.Correlations.NewRow();
                        correlationrow9_0["BH"] = BH;
                        correlationrow9_0["depth"] = depth;
                        correlationrow9_0["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_0["reference"] = "Teng (1969)";
                        correlationrow9_0["formula"] = @"Qa(kPa) = 0.1570464(2N^{2}BR_{w}+6(100+N^{2})D_{f}R'_{w})/FS";
                        // The averaging window runs from the test depth down to depth + B within
                        // the same borehole. Deleted rows and tests without N60 are excluded
                        // because reading their fields throws. The current test itself falls
                        // inside the window.
                        var spttestsInDepth9_0 = Dset.SPT.AsEnumerable().Where(r1 => r1.RowState != DataRowState.Deleted && r1.BH == BH && r1["N60"] != DBNull.Value && r1.depth >= depth && r1.depth <= depth + B).Select(r1 => new { N60 = r1.N60 });
                        // These two accumulators build an average of N60 × Rw over every test
                        // found in the window.
                        double n60mul9_0 = 0;
                        int n60count9_0 = 0;
                        foreach (var r1 in spttestsInDepth9_0)
                        {
                            // rwTeng is computed from the current test's sigmav, not from the
                            // window row, so every N60 in the window is scaled by the same factor.
                            // For sigmav = 100 kPa: 350 / 170 = 2.06, cut to 1.7; for 300 kPa: 350
                            // / 370 = 0.946.
                            double rwTeng = 350 / (sigmav + 70);
                            if (rwTeng < 0.4) { rwTeng = 0.4; } else if (rwTeng > 1.7) { rwTeng = 1.7; }
                            n60count9_0 += 1;
                            n60mul9_0 += r1.N60 * rwTeng;
                        }
                        int n60ave9_0 = 0;
                        // The window is empty only when none of its tests has N60; the current
                        // test's own N60 times the same factor is then used instead.
                        if (n60count9_0 == 0)
                        {
                            double rwTeng = 350 / (sigmav + 70);
                            if (rwTeng < 0.4) { rwTeng = 0.4; } else if (rwTeng > 1.7) { rwTeng = 1.7; }
                            n60ave9_0 = Convert.ToInt32(n60 * rwTeng);
                        }
                        else
                        {
                            // Convert.ToInt32 rounds to the nearest integer, with halves going to
                            // the even neighbour. With Rw = 0.946 and window counts of 10 and 14:
                            // (9.46 + 13.24) / 2 = 11.35, giving 11.
                            n60ave9_0 = Convert.ToInt32(n60mul9_0 / n60count9_0);
                        }
                        // Only list entries 0, 2 and 3 are read: entry 0 becomes the value, and
                        // entries 2 and 3 are shown in the note as Rw and R'w.
                        List<double> allowableBearingCapacitiTengResults = BCTeng(FS, B, n60ave9_0, waterLevel, depth);
                        double correlationrow9_0Value = allowableBearingCapacitiTengResults[0];
                        // The note records FS, B, the averaged N and the two water factors, so a
                        // reader can trace how the value was reached.
                        correlationrow9_0["note"] = @"Based on shear failure criteria (FS = " + FS.ToString() + " ) " + "\nN = Average corrected spt blow count (Gibbz and Holtz 1948) to 1B depth below footing " + "\nB(m) = " + B.ToString("N2") + "\nN = " + n60ave9_0.ToString() + "\nRw = " + allowableBearingCapacitiTengResults[2].ToString("N2") + "\nR'w = " + allowableBearingCapacitiTengResults[3].ToString("N2");
                        correlationrow9_0["value"] = correlationrow9_0Value;
                        Dset.Correlations.Rows.Add(correlationrow9_0);

                        DataRow correlationrow9_1 = Dset.Correlations.NewRow();
                        correlationrow9_1["BH"] = BH;
                        correlationrow9_1["depth"] = depth;
                        correlationrow9_1["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_1["reference"] = "Meyerhof Method";
                        correlationrow9_1["formula"] = @"Qa(kPa) = 314.0928(NB/10(C_{w1}+C_{w2}D_{f}/B))/FS";
                        // Meyerhof uses the uncorrected spt count over a deeper window of 1.5B;
                        // with B = 0.5 m at a depth of 3 m it takes tests from 3.0 to 3.75 m. Rows
                        // with a null depth or spt are skipped before their typed fields are read.
                        var spttestsInDepth9_1 = Dset.SPT.AsEnumerable().Where(r1 => r1.RowState != DataRowState.Deleted && r1.BH == BH && r1["depth"] != DBNull.Value && r1["spt"] != DBNull.Value && r1.depth >= depth && r1.depth <= depth + 1.5 * B).Select(r1 => new { N = r1.spt });
                        double nmul9_1 = 0;
                        int ncount9_1 = 0;
                        foreach (var r1 in spttestsInDepth9_1)
                        {
                            ncount9_1 += 1;
                            nmul9_1 += r1.N;
                        }
                        int nave9_1 = 0;
                        // With no test in the window the current test's uncorrected count n is
                        // used. Otherwise the plain mean is rounded the same way as for Teng, so
                        // counts of 12 and 15 give 13.5, rounded to 14.
                        if (ncount9_1 == 0) { nave9_1 = Convert.ToInt32(n); }
                        else { nave9_1 = Convert.ToInt32(nmul9_1 / ncount9_1); }
                        // Entry 0 of the returned list is the value, and entries 1 and 2 appear in
                        // the note as CW1 and CW2.
                        List<double> allowablebearingcapacitymeyerhoffresults = BCMeyerhof(FS, B, nave9_1, waterLevel, depth);
                        double correlationrow9_1Value = allowablebearingcapacitymeyerhoffresults[0];
                        correlationrow9_1["note"] = @"Based on shear failure criteria (FS = " + FS.ToString() + " ) " + "\nB(m) = " + B.ToString("N2") + "\nN = Average uncorrected spt blow count to 1.5B depth below footing " + "\nN = " + nave9_1.ToString() + "\nCW1 = " + allowablebearingcapacitymeyerhoffresults[1].ToString("N2") + "\nCW2 = " + allowablebearingcapacitymeyerhoffresults[2].ToString("N2");
                        correlationrow9_1["value"] = correlationrow9_1Value;
                        Dset.Correlations.Rows.Add(correlationrow9_1);

                        DataRow correlationrow9_2 = Dset.Correlations.NewRow();
                        correlationrow9_2["BH"] = BH;
                        correlationrow9_2["depth"] = depth;
                        correlationrow9_2["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_2["note"] = @"Based on shear failure criteria (FS = " + FS.ToString() + ")";
                        correlationrow9_2["reference"] = "General Terzaghi formula";
                        correlationrow9_2["formula"] = @"Qa(kPa) = (\overline{q}N_{q}+0.5B \gamma N_{\gamma})/FS";
                        // The Terzaghi row uses this test's own N160, rounded, with no depth
                        // window. The last argument is the stress-to-depth ratio, so 100 kPa at 5
                        // m passes 20; at depth 0 the double division gives Infinity or NaN
                        // instead of throwing.
                        List<double> allowablebearingcapacityterzaghiresults = BCTerzaghi(FS, B, Convert.ToInt32(n160), sigmav, sigmav / depth);
                        double correlationrow9_2Value = allowablebearingcapacityterzaghiresults[0];
                        // This note replaces the one assigned a few lines up, adding the friction
                        // angle and the Nq and Nγ factors taken from list entries 1 to 3.
                        correlationrow9_2["note"] = @"Based on shear failure criteria (FS = " + FS.ToString() + " ) " + "\nB(m) = " + B.ToString("N2") + "\nFriction angle (Hatanaka and Uchida 1996) = " + allowablebearingcapacityterzaghiresults[1].ToString("N2") + "\nNq (Bowels 1986) = " + allowablebearingcapacityterzaghiresults[2].ToString("N2") + "\nNγ (Hansen 1970) = " + allowablebearingcapacityterzaghiresults[3].ToString("N2");
                        correlationrow9_2["value"] = correlationrow9_2Value;
                        Dset.Correlations.Rows.Add(correlationrow9_2);

                        DataRow correlationrow9_3 = Dset.Correlations.NewRow();
                        correlationrow9_3["BH"] = BH;
                        correlationrow9_3["depth"] = depth;
                        correlationrow9_3["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_3["reference"] = "Terzaghi and Peck (1948)";
                        correlationrow9_3["formula"] = @"(B <= 1.22)\Rightarrow Qa(kPa) = 0.4713 \frac{NS_{e}}{C_{w}C_{d}} , (B > 1.22)\Rightarrow Qa(kPa) = 0.3142 \frac{NS_{e}}{C_{w}C_{d}}\left( \frac{3.28B+1}{3.28B} \right)^{2}";
                        // This window runs from the test depth to depth + B and averages
                        // uncorrected spt values. The resulting nave9_3 feeds the Terzaghi and
                        // Peck row and is reused unchanged by the Modified Meyerhof and
                        // Anagnostopoulos rows.
                        var spttestsInDepth9_3 = Dset.SPT.AsEnumerable().Where(r1 => r1.RowState != DataRowState.Deleted && r1.BH == BH && r1["depth"] != DBNull.Value && r1["spt"] != DBNull.Value && r1.depth >= depth && r1.depth <= depth + B).Select(r1 => new { N = r1.spt });
                        double nmul9_3 = 0;
                        int ncount9_3 = 0;
                        foreach (var r1 in spttestsInDepth9_3)
                        {
                            ncount9_3 += 1;
                            nmul9_3 += r1.N;
                        }
                        int nave9_3 = 0;
                        if (ncount9_3 == 0) { nave9_3 = Convert.ToInt32(n); }
                        else { nave9_3 = Convert.ToInt32(nmul9_3 / ncount9_3); }
                        // The settlement-based methods receive the allowable settlement S instead
                        // of FS. Entry 0 is the value, and entries 1 and 2 are the Cw and Cd shown
                        // in the note.
                        List<double> sbctpresults = BCTerzaghiPeck(S, B, nave9_3, waterLevel, depth);
                        double correlationrow9_3Value = sbctpresults[0];
                        correlationrow9_3["note"] = @"Based on allowable settlement (" + S.ToString("N2") + "mm) " + "\nB(m) = " + B.ToString("N2") + "\nN = Average uncorrected spt blow count to 1B depth below footing " + "\nN = " + nave9_3.ToString() + "\nCw = " + sbctpresults[1].ToString("N2") + "\nCd = " + sbctpresults[2].ToString("N2");
                        correlationrow9_3["value"] = correlationrow9_3Value;
                        Dset.Correlations.Rows.Add(correlationrow9_3);

                        DataRow correlationrow9_4 = Dset.Correlations.NewRow();
                        correlationrow9_4["BH"] = BH;
                        correlationrow9_4["depth"] = depth;
                        correlationrow9_4["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_4["reference"] = "Modified Meyerhof (1965)";
                        correlationrow9_4["formula"] = @"(B <= 1.22)\Rightarrow Qa(kPa) = 0.9426 NS_{e}C_{d} , (B > 1.22)\Rightarrow Qa(kPa) = 0.6283 NS_{e}C_{d}\left( \frac{3.28B+1}{3.28B} \right)^{2}";
                        // The same averaged N as the Terzaghi and Peck row is passed here, so both
                        // settlement methods work from the same blow count. Entry 1 is the Cd
                        // shown in the note.
                        List<double> sbcmmresults = SBCModifiedMeyerhof(S, B, nave9_3, depth);
                        double correlationrow9_4Value = sbcmmresults[0];
                        correlationrow9_4["note"] = @"Based on allowable settlement (" + S.ToString("N2") + "mm) " + "\nB(m) = " + B.ToString("N2") + "\nN = Average uncorrected spt blow count to 1B depth below footing " + "\nN = " + nave9_3.ToString() + "\nCd = " + sbcmmresults[1].ToString("N2");
                        correlationrow9_4["value"] = correlationrow9_4Value;
                        Dset.Correlations.Rows.Add(correlationrow9_4);

                        DataRow correlationrow9_5 = Dset.Correlations.NewRow();
                        correlationrow9_5["BH"] = BH;
                        correlationrow9_5["depth"] = depth;
                        correlationrow9_5["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_5["reference"] = "Anagnostopoulos et al. (1991)";
                        correlationrow9_5["formula"] = @"Qa(kPa) = \left( \frac{SN^{1.2}}{2.37B^{0.7}} \right)^{1/0.87}";
                        // The helper returns a single double rather than a list, so the note only
                        // repeats its inputs.
                        double correlationrow9_5Value = SBCAnagnostopoulos(S, B, nave9_3);
                        correlationrow9_5["note"] = @"Based on allowable settlement (" + S.ToString("N2") + "mm) " + "\nB(m) = " + B.ToString("N2") + "\nN = Average uncorrected spt blow count to 1B depth below footing " + "\nN = " + nave9_3.ToString();
                        correlationrow9_5["value"] = correlationrow9_5Value;
                        Dset.Correlations.Rows.Add(correlationrow9_5);

                        DataRow correlationrow9_6 = Dset.Correlations.NewRow();
                        correlationrow9_6["BH"] = BH;
                        correlationrow9_6["depth"] = depth;
                        correlationrow9_6["parameter"] = "Allowable Bearing Capacity (kPa)";
                        correlationrow9_6["reference"] = "Burland and Burbidge (1985)";
                        correlationrow9_6["formula"] = @"Qa(kPa) = \frac{SN^{1.4}}{1.706B^{0.7}}";
                        // The window depth is 1.4 × 0.3 × (B / 0.3)^0.75. For B = 0.5 m:
                        // (1.667)^0.75 = 1.467, giving 0.616 m; for B = 1 m it gives 1.036 m.
                        double burlandBr = 1.4 * Math.Pow(B / 0.3, 0.75) * 0.3;
                        // This average uses N160, unlike the other settlement methods, so tests
                        // without N160 are left out of it.
                        var spttestsInDepth9_6 = Dset.SPT.AsEnumerable().Where(r1 => r1.RowState != DataRowState.Deleted && r1.BH == BH && r1["N160"] != DBNull.Value && r1.depth >= depth && r1.depth <= (depth + burlandBr)).Select(r1 => new { N = r1.N160 });
                        double nmul9_6 = 0;
                        int ncount9_6 = 0;
                        foreach (var r1 in spttestsInDepth9_6)
                        {
                            ncount9_6 += 1;
                            nmul9_6 += r1.N;
                        }
                        int nave9_6 = 0;
                        // When the window holds no test with N160, the uncorrected count n is used
                        // in place of an N160 average.
                        if (ncount9_6 == 0) { nave9_6 = Convert.ToInt32(n); }
                        else { nave9_6 = Convert.ToInt32(nmul9_6 / ncount9_6); }
                        // The rounded average and the inputs S and B are all the helper receives;
                        // the note explains the window depth used.
                        double correlationrow9_6Value = SBCburland(S, B, nave9_6);
                        correlationrow9_6["note"] = @"Based on allowable settlement (" + S.ToString("N2") + "mm) " + "\nB(m) = " + B.ToString("N2") + "\nN = Average corrected spt blow count to 1.4*Br*(B/Br)^0.75 depth below footing " + "\nBr = 0.3m\nN = " + nave9_6.ToString();
                        correlationrow9_6["value"] = correlationrow9_6Value;
                        Dset.Correlations.Rows.Add(correlationrow9_6);

                        // The Coarse rows are written positionally in the Correlations column
                        // order BH, depth, parameter, note, reference, formula, value, and the
                        // parameter text must match a heading added above.
                        if (type == "Coarse")
                        {
                            // For n = 20, OCR = 1 and 14.50 psi: (20 + 10.4 − 3.2 − 3.48) / 0.0045
                            // = 5271, whose root 72.6 gives 8.6 + 60.3 = 68.9. A negative inner
                            // sum makes the root NaN, which passes the 0–100 clamp unchanged.
                            double value = 8.6 + 0.83 * Math.Pow((((n + 10.4 - 3.2 * ocr - 0.24 * sigmavpsi) / 0.0045)), 0.5);
                            if (value < 0) { value = 0; } else if (value > 100) { value = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Fine sand \neffective stress in psi = " + sigmavpsi.ToString("N2") + "\nOCR = " + ocr.ToString("N2"), "Marcuson & Beiganousky (1977a)",
                                @"Dr = 8.6+0.83\left ( (N+10.4-3.2OCR-0.24{\sigma }'_{V0})/0.0045 \right )^{0.5}", value);
                            // For n = 20, OCR = 1, 14.50 psi and cu = 2: 4440 + 2311 − 711 − 768.5
                            // − 200 = 5071.5, root 71.2, so Dr = 12.2 + 53.4 = 65.6.
                            double value1 = 12.2 + 0.75 * Math.Pow((222 * n + 2311 - 711 * ocr - 53 * sigmavpsi - 50 * cu * cu), 0.5);
                            if (value1 < 0) { value1 = 0; } else if (value1 > 100) { value1 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Coarse sand \neffective stress in psi = " + sigmavpsi.ToString("N2") + "\nOCR = " + ocr.ToString("N2") + "Cu = " + cu.ToString("N2"), "Marcuson & Beiganousky (1977b)",
                                @"Dr=12.2+0.75(222N+2311-711OCR-53{\sigma }'_{V0}-50Cu^{2})^{0.5}", value1);
                            // This form has no OCR term; for n = 20, 14.50 psi and cu = 2 the sum
                            // is 4440 + 1600 − 768.5 − 200 = 5071.5, giving 11.7 + 0.76 × 71.2 =
                            // 65.8.
                            double value2 = 11.7 + 0.76 * Math.Pow((222 * n + 1600 - 53 * sigmavpsi - 50 * cu * cu), 0.5);
                            if (value2 < 0) { value2 = 0; } else if (value2 > 100) { value2 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "NC\neffective stress in psi = " + sigmavpsi.ToString("N2") + "\nCu = " + cu.ToString("N2"), "Marcuson (1978)",
                                @"Dr=11.7+0.76(222N+1600-53{\sigma }'_{V0}-50Cu^{2})^{0.5}", value2);
                            // For n = 20: 11.8 + 44.1 × 1.301 = 69.2. With n = 0 log10 returns
                            // −Infinity, which the clamp raises to 0.
                            double value3 = 11.8 + 44.1 * Math.Log10(n);
                            if (value3 < 0) { value3 = 0; } else if (value3 > 100) { value3 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "",
                                "Borowczyk & Frankowski (1981)",
                                @"Dr=100(0.118+0.44logN)", value3);
                            // The note reports 10 * sigmavkgcm2 as the stress in tons/m2, the same
                            // scaling used inside the power term.
                            double value4 = 100 * Math.Pow(n, 0.5) / (4.188 + 0.639 * Math.Pow(10 * sigmavkgcm2, 0.606));
                            if (value4 < 0) { value4 = 0; } else if (value4 > 100) { value4 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Effective stress in tons/m2 = " + (10 * sigmavkgcm2).ToString("N2"), "Borowczyk & Frankowski (1981)",
                                @"Dr=100 \frac{(N)^{0.5}}{4.188+0.639({\sigma }'_{V0})^{0.606}}", value4);
                            // The Cn of Tokimatsu & Yoshimi is applied inline to the raw count.
                            // For n = 20 at 1.02 kg/cm2: 1.7 × 20 / 1.72 = 19.77, root 4.45, so Dr
                            // = 71.1.
                            double value5 = 16 * Math.Pow(1.7 * n / (0.7 + sigmavkgcm2), 0.5);
                            if (value5 < 0) { value5 = 0; } else if (value5 > 100) { value5 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Clean sands\nEffective stress in kg/cm2 = " + sigmavkgcm2.ToString("N2"), "Tokimatsu & Yoshimi (1983)",
                                @"Dr=16(N_{1})^{0.5}, Cn = \frac{1.7}{0.7+{\sigma }'_{V0}}", value5);
                            // The floor of this clamp is 35, matching the Dr > 35 note. For N160 =
                            // 15: (15 / 60)^0.5 = 0.5, giving 50; N160 = 6 gives 31.6, raised to
                            // 35.
                            double value6 = 100 * Math.Pow(n160 / 60, 0.5);
                            if (value6 < 35) { value6 = 35; } else if (value6 > 100) { value6 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Dr > 35", "Skempton (1986)",
                                @"Dr=100((N_{1})60/60)^{0.5}", value6);
                            // The stress used here is held inside 0.5–1.5 kg/cm2, and the note
                            // reports this clamped stress rather than the measured one.
                            double sigmavkgcm2marcuson1978 = sigmavkgcm2;
                            if (sigmavkgcm2marcuson1978 < 0.5) { sigmavkgcm2marcuson1978 = 0.5; } else if (sigmavkgcm2marcuson1978 > 1.5) { sigmavkgcm2marcuson1978 = 1.5; }
                            // For n = 20 at 1.02 kg/cm2: 20 / 39.44 = 0.507, root 0.712, so Dr =
                            // 71.2; the result is then kept between 40 and 90.
                            double value7 = 100 * Math.Pow(n / (17 + 22 * sigmavkgcm2marcuson1978), 0.5);
                            if (value7 < 40) { value7 = 40; } else if (value7 > 90) { value7 = 90; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "0.5< Effective stress <1.5 kg/cm2, 40<Dr<90" + "Effective stress in kg/cm2 = " + sigmavkgcm2marcuson1978.ToString("N2"), "Skempton (1986)",
                                @"Dr=100(N/(17+22{\sigma }'_{V0}))^{0.5}", value7);
                            // For n = 20 and sigmav = 100 kPa: 20^0.57 = 5.52 and 100^−0.14 =
                            // 0.525, so Dr = 22 × 5.52 × 0.525 = 63.7. The next three rows change
                            // only the coefficient and exponents.
                            double value8 = 22 * Math.Pow(n, 0.57) * Math.Pow(sigmav, -0.14);
                            if (value8 < 0) { value8 = 0; } else if (value8 > 100) { value8 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Fine Sand\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Dr=22(N)^{0.57}*({\sigma }'_{V0})^{-0.14}", value8);
                            double value9 = 18 * Math.Pow(n, 0.57) * Math.Pow(sigmav, -0.14);
                            if (value9 < 0) { value9 = 0; } else if (value9 > 100) { value9 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Gravel Content 25%\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Dr=18(N)^{0.57}*({\sigma }'_{V0})^{-0.14}", value9);
                            double value10 = 25 * Math.Pow(n, 0.44) * Math.Pow(sigmav, -0.13);
                            if (value10 < 0) { value10 = 0; } else if (value10 > 100) { value10 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Gravel Content 50%\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Dr=25(N)^{0.44}*({\sigma }'_{V0})^{-0.13}", value10);
                            double value11 = 25 * Math.Pow(n, 0.46) * Math.Pow(sigmav, -0.12);
                            if (value11 < 0) { value11 = 0; } else if (value11 > 100) { value11 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "All soils\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Dr=25(N)^{0.46}*({\sigma }'_{V0})^{-0.12}", value11);
                            // This is the same expression as the Skempton row above but clamped at
                            // 0 instead of 35. Its clamped value is reused as Dr in the Duncan
                            // friction-angle rows.
                            double value12 = 100 * Math.Pow(n160 / 60, 0.5);
                            if (value12 < 0) { value12 = 0; } else if (value12 > 100) { value12 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)",
                                "Normally consolidated, unaged sands", "Kulhawy & Mayne (1990)",
                                @"Dr=100((N_{1})60/60)^{0.5}", value12);
                            double value14 = 0;
                            // N1 normalises n to 98 kPa. For n = 10 at 98 kPa, N1 = 10 and Dr =
                            // 1.55 × 10 + 40 = 55.5; for n = 30, N1 = 30 and Dr = 83.0. If N1 is
                            // NaN it fails both tests and Dr stays 0.
                            double N160inJAPAN = n * Math.Pow(98 / sigmav, 0.5);
                            if (N160inJAPAN >= 0 & N160inJAPAN <= 25) { value14 = 1.55 * N160inJAPAN + 40; }
                            else if (N160inJAPAN > 25) { value14 = 0.84 * N160inJAPAN + 57.8; }
                            if (value14 < 0) { value14 = 0; } else if (value14 > 100) { value14 = 100; }
                            Dset.Correlations.Rows.Add(BH, depth, "Relative Density (Dr) (%)", "N1 = N(98/σ')0.5 ,σ' in kPa = " + sigmav.ToString("N2"), "Hatanaka & Feng (2006)",
                                @"0\leq N1\leq 25\Rightarrow Dr=1.55N1+40, 25< N1< 50\Rightarrow Dr=0.84N1+57.8", value14);
                            // Every friction angle below is held between 0 and 45 degrees. For n =
                            // 20: 200 / 35 + 27 = 32.7.
                            double value15 = 10d * n / 35 + 27;
                            if (value15 < 0) { value15 = 0; } else if (value15 > 45) { value15 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Meyerhof (1956)",
                                @"{\phi }' = (10N)/35+27^{\circ}", value15);
                            double value16 = Math.Pow(20 * n, 0.5) + 15;
                            if (value16 < 0) { value16 = 0; } else if (value16 > 45) { value16 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Kishida (1967)",
                                @"{\phi }' = (20N)^{0.5}+27^{\circ}", value16);
                            double value17 = 3.5 * Math.Pow(n, 0.5) + 20;
                            if (value17 < 0) { value17 = 0; } else if (value17 > 45) { value17 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Muromachi et al. (1974)",
                                @"{\phi }' = 3.5(N)^{0.5}+20^{\circ}", value17);
                            // Dividing by sigmav / 1000 expresses the stress in MN/m2 as in the
                            // note. For n = 10 at 100 kPa: (10 / 0.1)^0.5 = 10, so the angle is
                            // 36.9.
                            double value18 = Math.Pow(n * 1000 / sigmav, 0.5) + 26.9;
                            if (value18 < 0) { value18 = 0; } else if (value18 > 45) { value18 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "Effective stress in MN/m2 = " + (sigmav / 1000).ToString("N2"), "Muromachi et al. (1974)",
                                @"{\phi }' = (N / {\sigma }'_{V0})^{0.5}+26.9^{\circ}", value18);
                            double value19 = Math.Pow(15 * n, 0.5) + 15;
                            if (value19 < 0) { value19 = 0; } else if (value19 > 45) { value19 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Shioi & Fukui (1982)",
                                @"{\phi }' = (15N)^{0.5}+15^{\circ}", value19);
                            double value20 = Math.Pow(15.4 * n160, 0.5) + 20;
                            if (value20 < 0) { value20 = 0; } else if (value20 > 45) { value20 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Kulhawy & Mayne (1990)",
                                @"{\phi }' = (15.4(N_{1})_{60})^{0.5}+20^{\circ}", value20);
                            double value21 = Math.Pow(12 * n, 0.5) + 23.7;
                            if (value21 < 0) { value21 = 0; } else if (value21 > 45) { value21 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Bergado et al. (1993)",
                                @"{\phi }' = (12N)^{0.5}+23.7^{\circ}", value21);
                            double value22 = 3.5 * Math.Pow(n160, 0.5) + 22.3;
                            if (value22 < 0) { value22 = 0; } else if (value22 > 45) { value22 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)",
                                "", "Hatanaka & Uchida (1996)",
                                @"{\phi }' = 3.5((N_{1})_{60})^{0.5}+22.3^{\circ}", value22);
                            // Dr here is the clamped Kulhawy & Mayne value, so it already lies
                            // within 0–100.
                            double DrKM1990 = value12;
                            // For Dr = 50 at 100 kPa the log term is zero, giving 44 + 5 = 49, cut
                            // to 45. The sand rows then give 39 and 44; at 200 kPa the first sand
                            // row drops to 39 − 4 × 0.301 = 37.8.
                            double value23 = 44 + 10 * DrKM1990 / 100 - (7 + 2 * DrKM1990 / 100) * Math.Log10(sigmav / 100);
                            if (value23 < 0) { value23 = 0; } else if (value23 > 45) { value23 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Gravel, Cu>4\nDr based on Kulhawy & Mayne(1990) = " + DrKM1990.ToString("N2") + "\nEffective stress in kPa = " + sigmav.ToString("N2"), "Duncan (2004)",
                                @"{\phi }' = 44+(10Dr)/100-(7+2Dr/100)*Log({\sigma }'_{V0}/100)", value23);
                            double value24 = 34 + 10 * DrKM1990 / 100 - (3 + 2 * DrKM1990 / 100) * Math.Log10(sigmav / 100);
                            if (value24 < 0) { value24 = 0; } else if (value24 > 45) { value24 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Sand, Cu<6\nDr based on Kulhawy & Mayne(1990) = " + DrKM1990.ToString("N2") + "\nEffective stress in kPa = " + sigmav.ToString("N2"), "Duncan (2004)",
                                @"{\phi }' = 34+(10Dr)/100-(3+2Dr/100)*Log({\sigma }'_{V0}/100)", value24);
                            double value25 = 39 + 10 * DrKM1990 / 100 - (3 + 2 * DrKM1990 / 100) * Math.Log10(sigmav / 100);
                            if (value25 < 0) { value25 = 0; } else if (value25 > 45) { value25 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Sand, Cu>6\nDr based on Kulhawy & Mayne(1990) = " + DrKM1990.ToString("N2") + "\nEffective stress in kPa = " + sigmav.ToString("N2"), "Duncan (2004)",
                                @"{\phi }' = 39+(10Dr)/100-(3+2Dr/100)*Log({\sigma }'_{V0}/100)", value25);
                            // Math.Atan returns radians and the 180 / π factor turns the product
                            // into degrees. For N60 = 15 at 100 kPa: atan(3 − 0.68) = 66.7°, times
                            // 0.383 = 25.5.
                            double value26 = 0.383 * Math.Atan(20 * n60 / sigmav - 0.68) * 180 / Math.PI;
                            if (value26 < 0) { value26 = 0; } else if (value26 > 45) { value26 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Loose sand\nEffective stress in kPa = " + sigmav.ToString("N2"), "Hettiarachchi & Brown (2009)",
                                @"{\phi }' = 0.383tan^{-1}((0.2N60)/({\sigma }'_{V0}/100)-0.68)*180/\pi ", value26);
                            // The dense-sand row doubles the stress-normalised term and uses 0.17
                            // in place of 0.68.
                            double value27 = 0.383 * Math.Atan(40 * n60 / sigmav - 0.17) * 180 / Math.PI;
                            if (value27 < 0) { value27 = 0; } else if (value27 > 45) { value27 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Dense sand\nEffective stress in kPa = " + sigmav.ToString("N2"), "Hettiarachchi & Brown (2009)",
                                @"{\phi }' = 0.383tan^{-1}((0.2N60)/((0.5{\sigma }'_{V0})/100)-0.68*0.25)*180/\pi", value27);
                            // For N60 = 15 at 100 kPa: 15 / 32.5 = 0.462, raised to 0.34 gives
                            // 0.769, and atan of that is 37.6 degrees.
                            double value28 = Math.Atan(Math.Pow(n60 / (12.2 + 0.203 * sigmav), 0.34)) * 180 / Math.PI;
                            if (value28 < 0) { value28 = 0; } else if (value28 > 45) { value28 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Effective stress in kPa = " + sigmav.ToString("N2"), "Schmertmann (1975)",
                                @"{\phi }' =tan^{-1}(N_{60}/(12.2+\frac{20.3*{\sigma }'_{v0}}{100}))^{0.34}*180/\pi", value28);
                            // Multiplying by 6 / 7 rescales N60 to the N70 written in the label;
                            // N60 = 14 gives N70 = 12, so the angle is 20 + 5.4 = 25.4. The next
                            // two rows use the same N70.
                            double value29 = 20 + 0.45 * n60 * 6 / 7;
                            if (value29 < 0) { value29 = 0; } else if (value29 > 45) { value29 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "General case", "Shioi and Fukui (1954)",
                                @"{\phi }' =20+0.45*N_{70}", value29);
                            // For N70 = 12: 15 + (216)^0.5 = 29.7 degrees.
                            double value30 = 15 + Math.Pow(18 * n60 * 6 / 7, 0.5);
                            if (value30 < 0) { value30 = 0; } else if (value30 > 45) { value30 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "For roads and bridges", "Shioi and Fukui (1954)",
                                @"{\phi }' = 15+(18 * N_{70})^{0.5}", value30);
                            // For N70 = 12: 27 + 4.32 = 31.3 degrees.
                            double value31 = 27 + 0.36 * n60 * 6 / 7;
                            if (value31 < 0) { value31 = 0; } else if (value31 > 45) { value31 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "For buildings", "Shioi and Fukui (1954)",
                                @"{\phi }' =27+0.36*N_{70}", value31);
                            // For N60 = 15 the fine-sand row gives 25 and the coarse-sand row
                            // below gives 23.75.
                            double value32 = 20 + n60 / 3;
                            if (value32 < 0) { value32 = 0; } else if (value32 > 45) { value32 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Fine-grained sands", "Terzaghi, Peck and Mesri (1996)",
                                @"{\phi }' =20+N_{60}/3", value32);
                            double value33 = 20 + n60 / 4;
                            if (value33 < 0) { value33 = 0; } else if (value33 > 45) { value33 = 45; }
                            Dset.Correlations.Rows.Add(BH, depth, "Friction Angle (Phi) (deg)", "Coarse-grained sands", "Terzaghi, Peck and Mesri (1996)",
                                @"{\phi }' =20+N_{60}/4", value33);
                            // No elastic modulus, shear wave velocity or shear modulus value is
                            // clamped, so a zero count simply yields the formula's intercept or
                            // zero. For n = 10: 0.1072517801 × 5 × 25 = 13.4 MPa.
                            double value34 = 0.1072517801 * 5 * (n + 15);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand", "Webb (1969)",
                                @"E_{s}(MPa) = 0.1072517801 * 5(N+15)", value34);
                            double value35 = 0.1072517801 * 10 / 3 * (n + 5);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Clayey sand", "Webb (1969)",
                                @"E_{s}(MPa) = 0.1072517801 * 10/3(N+5)", value35);
                            double value36 = 7 * Math.Pow(n, 0.5);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand", "Denver (1982)",
                                @"E_{s}(MPa) = 7*(N)^{0.5}", value36);
                            double value37 = 2.22 * Math.Pow(n, 0.888);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Partially saturated gravels", "Wrench & Nowatzki (1986)",
                                @"E_{s}(MPa) = 2.22 N^{0.888}", value37);
                            double value38 = 1.2 * (n + 6);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Gravelly sand and gravel", "Bowles (1988)",
                                @"E_{s}(MPa) = 1.2(N+6)", value38);
                            double value39 = 0.32 * (n + 15);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Clayey sand", "Bowles (1988)",
                                @"E_{s}(MPa) = 0.32(N+15)", value39);
                            double value40 = 0.3 * (n + 6);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Silty sand", "Bowles (1988)",
                                @"E_{s}(MPa) = 0.3(N+6)", value40);
                            double value41 = 1.6 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Residual", "Jones & Rust (1989)",
                                @"E_{s}(MPa) = 1.6N", value41);
                            double value42 = 7.5 + 0.8 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand", "Papadopoulos (1992)",
                                @"E_{s}(MPa) = 7.5+0.8N", value42);
                            double value43 = 2.5 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Saprolite", "Decourt (1994)",
                                @"E_{s}(MPa) = 2.5N_{60}", value43);
                            // The three AASHTO rows scale N160 by 0.7, 1.0 and 1.2, matching the
                            // 700, 1000 and 1200 over 1000 in their labels.
                            double value44 = 0.7 * n160;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Clean fine to medium sands and slightly silty sands", "AASHTO (1996)",
                                @"E_{s}(MPa) = 700/1000N1_{60}", value44);
                            double value45 = n160 * 1;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Coarse sands and sands with little gravel", "AASHTO (1996)",
                                @"E_{s}(MPa) = 1000/1000N1_{60}", value45);
                            double value46 = 1.2 * n160;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sandy gravels", "AASHTO (1996)",
                                @"E_{s}(MPa) = 1200/1000N1_{60}", value46);
                            // 95.76 / 1000 turns a value in tons per square foot into MPa. For N60
                            // = 10: 440^0.75 = 96.1, so Es = 9.20 MPa.
                            double value47 = Math.Pow(44 * n60, 0.75) * 95.76 / 1000;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand", "Chaplin (1963)",
                                @"E_{s}(MPa) =(44N_{60})^{0.75}*95.76/1000", value47);
                            // The factor 0.1 equals the ×100 / 1000 in the label.
                            double value48 = 0.1 * (220 + 11 * n160);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand (normally consolidated)", "D'Appolonia et al (1970)",
                                @"E_{s}(MPa) =(220+11N1_{60})*100/1000", value48);
                            double value49 = 7.5 * 8 / 9 * n60 * 95.76 / 1000;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "", "Farrent (1963)",
                                @"E_{s}(MPa) =(7.5*8/9*N_{60}*95.76)/1000", value49);
                            // The three Kulhawy and Mayne rows differ only in the multiplier 5, 10
                            // or 15 applied to N60 before dividing by 10.
                            double value50 = 5 * 100 * n60 / 1000;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sands with fines", "Kulhawy and Mayne (1990)",
                                @"E_{s}(MPa) =(5*100*N_{60})/1000", value50);
                            double value51 = 10 * 100 * n60 / 1000;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Clean sands (normally consolidated)", "Kulhawy and Mayne (1990)",
                                @"E_{s}(MPa) =(10*100*N_{60})/1000", value51);
                            double value52 = 15 * 100 * n60 / 1000;
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Clean sands (over consolidated)", "Kulhawy and Mayne (1990)",
                                @"E_{s}(MPa) =(15*100*N_{60})/1000", value52);
                            // Each Mezenbach row applies the label's 100 / 1000 as 0.1 to a linear
                            // function of N60; for N60 = 10 this row gives 0.1 × 85 = 8.5 MPa.
                            double value53 = 0.1 * (52 + 3.3 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Fine-grained sand (above water level)", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(52+3.3N_{60})/1000", value53);
                            double value54 = 0.1 * (71 + 4.9 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Fine-grained sand (below water level)", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(71+4.9N_{60})/1000", value54);
                            double value55 = 0.1 * (39 + 4.5 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand (medium)", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(39+4.5N_{60})/1000", value55);
                            double value56 = 0.1 * (38 + 10.5 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Coarse-grained sand", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(38+10.5N_{60})/1000", value56);
                            double value57 = 0.1 * (43 + 11.8 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand and gravel", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(43+11.8N_{60})/1000", value57);
                            double value58 = 0.1 * (21 + 5.3 * n60);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Silty sand", "Mezenbach (1961)",
                                @"E_{s}(MPa) =100(21+5.3N_{60})/1000", value58);
                            // The cubic is evaluated term by term in N160. For N160 = 10: 2.32 −
                            // 48.92 + 346.19 + 2.79 = 302.4, so Es = 30.2 MPa.
                            double value59 = 0.1 * (0.00231839 * n160 * n160 * n160 - 0.489236 * n160 * n160 + 34.619 * n160 + 2.78904);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Es) (MPa)", "Sand", "Schultze and Muhs (1967)",
                                @"E_{s}(MPa) = 0.1*(0.00231839(N1_{60})^{3}-0.489236(N1_{60})^{2}+34.619(N1_{60})+2.78904)", value59);
                            // Most velocity rows are a coefficient times a power of n, N60 or
                            // N160. For n = 10: 80.6 × 10^0.331 = 172.7 m/s; a count of zero gives
                            // 0.
                            double value60 = 80.6 * Math.Pow(n, 0.331);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Alluvial sand", "Imai (1977)",
                                @"Vs(m/s) = 80.6(N)^{0.331}", value60);
                            double value61 = 97.2 * Math.Pow(n, 0.323);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Dilluvial sand", "Imai (1977)",
                                @"Vs(m/s) = 97.2(N)^{0.323}", value61);
                            double value62 = 91 * Math.Pow(n, 0.337);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "All", "Imai (1977)",
                                @"Vs(m/s) = 91(N)^{0.337}", value62);
                            double value63 = 15 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Fine sands above water table", "Schmertmann (1978)",
                                @"Vs(m/s) = 15(N)", value63);
                            double value64 = 85 * Math.Pow(n, 0.341);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "All", "Ohta & Goto (1978)",
                                @"Vs(m/s) = 85(N)^{0.341}", value64);
                            double value65 = 88 * Math.Pow(n, 0.34);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Ohta & Goto (1978)",
                                @"Vs(m/s) = 88(N)^{0.340}", value65);
                            double value66 = 75.3 * Math.Pow(n, 0.351);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Gravels", "Ohta & Goto (1978)",
                                @"Vs(m/s) = 75.3(N)^{0.351}", value66);
                            double value67 = 87 * Math.Pow(n, 0.333);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Clays", "Ohta & Goto (1978)",
                                @"Vs(m/s) = 87(N)^{0.333}", value67);
                            double value68 = 97 * Math.Pow(n, 0.314);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "All", "Imai & Tonouchi (1982)",
                                @"Vs(m/s) = 97(N)^{0.314}", value68);
                            double value69 = 56 * Math.Pow(n, 0.5);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Seed et al. (1983)",
                                @"Vs(m/s) = 56(N)^{0.5}", value69);
                            double value70 = 107 * Math.Pow(n, 0.29);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Granular", "Sykora & Stokoe (1983)",
                                @"Vs(m/s) = 107(N)^{0.29}", value70);
                            double value71 = 61 * Math.Pow(n160, 0.5);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands & silty sands", "Seed et al. (1985)",
                                @"Vs(m/s) = 61(N1)^{0.5}", value71);
                            double value72 = 80 * Math.Pow(n, 0.33);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Alluvial sand", "Towhata & Ronteix (1988)",
                                @"Vs(m/s) = 80(N)^{0.33}", value72);
                            // The last two factors are the fa and fG listed in the label. For N60
                            // = 10 at 5 m: 53.5 × 1.479 × 1.364 × 1.09 = 117.6 m/s. The next rows
                            // swap fG, and the Pleistocene ones set fa to 1.3.
                            double value73 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1 * 1.09;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene fine sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1)(f_{G}=1.09)", value73);
                            double value74 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1 * 1.07;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene Medium sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1)(f_{G}=1.07)", value74);
                            double value75 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1 * 1.14;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene coarse sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1)(f_{G}=1.14)", value75);
                            double value76 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1 * 1.45;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene sand and gravel", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1)(f_{G}=1.45)", value76);
                            double value77 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1 * 1.45;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene gravel", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1)(f_{G}=1.45)", value77);
                            double value78 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1.3 * 1.09;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene fine sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1.3)(f_{G}=1.09)", value78);
                            double value79 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1.3 * 1.07;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene Medium sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1.3)(f_{G}=1.07)", value79);
                            double value80 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1.3 * 1.14;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene cene coarse sand", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1.3)(f_{G}=1.14)", value80);
                            double value81 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1.3 * 1.45;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene sand and gravel", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1.3)(f_{G}=1.45)", value81);
                            double value82 = 53.5 * Math.Pow(n60, 0.17) * Math.Pow(depth, 0.193) * 1.3 * 1.45;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene gravel", "Jamiolkowski et al. (1988)",
                                @"Vs(m/s) = 53.5(N60)^{0.17}(Z)^{0.193} f_{a}f_{G},(f_{a}=1.3)(f_{G}=1.45)", value82);
                            // For N160 = 16 at 100 kPa: 49 × 2 × 0.525 = 51.4 m/s; the next three
                            // rows change only the coefficient.
                            double value83 = 49 * Math.Pow(n160, 0.25) * Math.Pow(sigmav, -0.14);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Fine sand\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Vs(m/s) = 49(N_{1})^{0.25}({\sigma }'_{V0})^{-0.14}", value83);
                            double value84 = 56 * Math.Pow(n160, 0.25) * Math.Pow(sigmav, -0.14);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Gravel content 25%\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Vs(m/s) = 56(N_{1})^{0.25}({\sigma }'_{V0})^{-0.14}", value84);
                            double value85 = 60 * Math.Pow(n160, 0.25) * Math.Pow(sigmav, -0.14);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Gravel content 35%\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Vs(m/s) = 60(N_{1})^{0.25}({\sigma }'_{V0})^{-0.14}", value85);
                            double value86 = 55 * Math.Pow(n160, 0.25) * Math.Pow(sigmav, -0.14);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "All\nEffective stress in kPa = " + sigmav.ToString("N2"), "Yoshida et al. (1988)",
                                @"Vs(m/s) = 55(N_{1})^{0.25}({\sigma }'_{V0})^{-0.14}", value86);
                            double value87 = 104.7 * Math.Pow(n, 0.296);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sandy soils", "Lee (1992)",
                                @"Vs(m/s) = 104.7(N)^{0.296}", value87);
                            double value88 = 49.1 * Math.Pow(n, 0.501);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Noncohesive Greece", "Kalteziotis et al. (1992)",
                                @"Vs(m/s) = 49.1(N)^{0.501}", value88);
                            double value89 = 90 * Math.Pow(n, 0.34);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Misc. soils from Singapore", "Veijayaratnam et al. (1993)",
                                @"Vs(m/s) = 90(N)^{0.34}", value89);
                            double value90 = 123 * Math.Pow(n60, 0.286);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Loose sands and silts", "Raptakis et al. (1994)",
                                @"Vs(m/s) = 123(N_{60})^{0.286}", value90);
                            double value91 = 100 * Math.Pow(n60, 0.237);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Medium and dense Sands", "Raptakis et al. (1994)",
                                @"Vs(m/s) = 100(N_{60})^{0.237}", value91);
                            double value92 = 192 * Math.Pow(n60, 0.131);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Gravelly soil mixtures", "Raptakis et al. (1994)",
                                @"Vs(m/s) = 192(N_{60})^{0.131}", value92);
                            double value93 = 85.3 * Math.Pow(n, 0.42);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Gravelly soils", "Athanasopoulos (1994)",
                                @"Vs(m/s) = 85.3(N)^{0.42}", value93);
                            double value94 = 55.6 * Math.Pow(n, 0.5);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sand and rock", "Akino & Sahara (1994)",
                                @"Vs(m/s) = 55.6(N)^{0.5}", value94);
                            double value95 = 145 * Math.Pow(n60, 0.178);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Silts and sands", "Pitilakis et al. (1998)",
                                @"Vs(m/s) = 145(N_{60})^{0.178}", value95);
                            double value96 = 63 * Math.Pow(n60, 0.43);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene gravels", "Rollins et al. (1998)",
                                @"Vs(m/s) = 63(N_{60})^{0.43}", value96);
                            double value97 = 132 * Math.Pow(n60, 0.32);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene gravels", "Rollins et al. (1998)",
                                @"Vs(m/s) = 132(N_{60})^{0.32}", value97);
                            // Here the stress exponent is positive. For N60 = 16 at 100 kPa: 53 ×
                            // 1.69 × 2.29 = 205.6 m/s.
                            double value98 = 53 * Math.Pow(n60, 0.19) * Math.Pow(sigmav, 0.18);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Holocene gravels\nEffective stress in kPa = " + sigmav.ToString("N2"), "Rollins et al. (1998)",
                                @"Vs(m/s) = 53(N_{60})^{0.19}({\sigma }'_{V0})^{0.18}", value98);
                            double value99 = 115 * Math.Pow(n60, 0.17) * Math.Pow(sigmav, 0.12);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Pleistocene gravels\nEffective stress in kPa = " + sigmav.ToString("N2"), "Rollins et al. (1998)",
                                @"Vs(m/s) = 115(N_{60})^{0.17}({\sigma }'_{V0})^{0.12}", value99);
                            double value100 = 131 * Math.Pow(n60, 0.205);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Hasancebi & Ulusay (2007)",
                                @"Vs(m/s) = 131(N_{60})^{0.205}", value100);
                            double value101 = 73 * Math.Pow(n, 0.33);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Dikmen (2009)",
                                @"Vs(m/s) = 73(N)^{0.330}", value101);
                            double value102 = 100.5 * Math.Pow(n, 0.265);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Uma Maheswari et al. (2010)",
                                @"Vs(m/s) = 100.5(N)^{0.265}", value102);
                            double value103 = 107.2 * Math.Pow(n, 0.34);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Esfehanizadeh et al. (2015)",
                                @"Vs(m/s) = 107.2(N)^{0.34}", value103);
                            double value104 = 77.1 * Math.Pow(n, 0.355);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sands", "Fatehnia et al. (2015)",
                                @"Vs(m/s) = 77.1(N)^{0.355}", value104);
                            double value105 = 100.3 * Math.Pow(n, 0.338);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sandy", "Kirar et al. (2016)",
                                @"Vs(m/s) = 100.3(N)^{0.338}", value105);
                            double value106 = 78.7 * Math.Pow(n, 0.352);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Wave Velocity (Vs) (m/s)", "Sand", "Gautam (2017)",
                                @"Vs(m/s) = 78.7(N)^{0.352}", value106);
                            // Shear modulus rows follow the same pattern in MPa. For n = 10: 11.5
                            // × 10^0.78 = 69.3.
                            double value107 = 11.5 * Math.Pow(n, 0.78);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "All", "Ohsaki & Iwasaki (1973)",
                                @"Gmax(MPa) = 11.5(N)^{0.78}", value107);
                            double value108 = 6.1 * Math.Pow(n, 0.94);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Cohesionless", "Ohsaki & Iwasaki (1973)",
                                @"Gmax(MPa) = 6.1(N)^{0.94}", value108);
                            double value109 = 9.4 * Math.Pow(n, 0.715);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Alluvial sand", "Imai (1977)",
                                @"Gmax(MPa) = 9.4(N)^{0.715}", value109);
                            double value110 = 17 * Math.Pow(n, 0.65);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Diluvial sand", "Imai (1977)",
                                @"Gmax(MPa) = 17(N)^{0.650}", value110);
                            double value111 = 12 * Math.Pow(n, 0.737);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "All", "Imai (1977)",
                                @"Gmax(MPa) = 12(N)^{0.737}", value111);
                            double value112 = 14 * Math.Pow(n, 0.68);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "All", "Imai & Tonouchi (1982)",
                                @"Gmax(MPa) = 14(N)^{0.68}", value112);
                            // Math.Pow(n, 1) returns n itself, so this row is simply 6.2 × n; the
                            // same holds for the next row with 7 and for the Hirayama row with 5.
                            double value113 = 6.2 * Math.Pow(n, 1);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Sands", "Seed et al. (1983)",
                                @"Gmax(MPa) = 6.2(N)", value113);
                            double value114 = 7 * Math.Pow(n, 1);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Data from Imai & Tonouchi(1982)", "Stroud (1989)",
                                @"Gmax(MPa) = 7(N)", value114);
                            double value115 = 47.5 * Math.Pow(n, 0.72);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Lateritic soils", "Decourt (1994)",
                                @"Gmax(MPa) = 47.5(N)^{0.72}", value115);
                            double value116 = 5 * Math.Pow(n, 1);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Misc. soils", "Hirayama (1994)",
                                @"Gmax(MPa) = 5(N)", value116);
                            double value117 = 62.8 * Math.Pow(n, 0.3);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Gneissic residual soil", "Pinto & Abramento (1997)",
                                @"Gmax(MPa) = 62.8(N)^{0.30}", value117);
                            double value118 = 55.2 * Math.Pow(n, 0.665);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Lateritic soils", "Barros & Pinto (1997)",
                                @"Gmax(MPa) = 55.2(N)^{0.665}", value118);
                            double value119 = 56 + 2.3 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Saprolitic soils", "Barros & Pinto (1997)",
                                @"Gmax(MPa) = 56+2.3(N)", value119);
                            double value120 = 43.8 * Math.Pow(n, 0.419);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "", "Barros & Pinto (1997)",
                                @"Gmax(MPa) = 43.8(N)^{0.419}", value120);
                            double value121 = 94 + 2.3 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "", "Barros & Pinto (1997)",
                                @"Gmax(MPa) = 94+2.3(N)", value121);
                            double value122 = 98 + 0.42 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Granitic saprolite", "Viana da Fonseca et al. (1998)",
                                @"Gmax(MPa) = 98+0.42(N_{60})", value122);
                            double value123 = 57 * Math.Pow(n, 0.2);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "", "Viana da Fonseca et al. (1998)",
                                @"Gmax(MPa) = 57(N)^{0.20}", value123);
                            double value124 = 24.3 * Math.Pow(n, 0.55);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Mixed soils", "Anbazhagan & Sitharam (2010)",
                                @"Gmax(MPa) = 24.3(N)^{0.55}", value124);
                            double value125 = 29.2 * Math.Pow(n160, 0.57);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "", "Anbazhagan & Sitharam (2010)",
                                @"Gmax(MPa) = 29.2(N_{1})_{60}^{0.57}", value125);
                            double value126 = 15.1 * Math.Pow(n160, 0.74);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "All soils", "Anbazhagan et al. (2012)",
                                @"Gmax(MPa) = 15.1(N_{1})_{60}^{0.74}", value126);
                        }
                        else if (type == "Fine")
                        {
                            // The Fine rows are written positionally in the same column order as
                            // the Coarse ones. For n = 10: 29 × 10^0.72 = 152.2 kPa.
                            double value127 = 29 * Math.Pow(n, 0.72);
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Japanese cohesive soils", "Hara et al. (1974)",
                                @"Su(kPa) = 29(N)^{0.72}", value127);
                            double value128 = n / 15 * 95.76;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Stiff clays in Houston", "Reese et al. (1976)",
                                @"Su(kPa) =(N/15)*95.76", value128);
                            // The multiplier falls by one for each band of ten blows: below 10 it
                            // is 8, from 10 to under 20 it is 7, and from 20 to under 30 it is 6.
                            // Everything else, including a NaN count, takes 5, so n = 15 gives 105
                            // kPa and n = 30 gives 150.
                            double nfactor129 = 0;
                            string nfactorformula129 = "";
                            if (n < 10)
                            {
                                nfactor129 = 8;
                                nfactorformula129 = "Su(kPa) = 8N, N<10";
                            }
                            else if (n >= 10 & n < 20)
                            {
                                nfactor129 = 7;
                                nfactorformula129 = "Su(kPa) = 7N, N>10 and N<20";
                            }
                            else if (n >= 20 & n < 30)
                            {
                                nfactor129 = 6;
                                nfactorformula129 = "Su(kPa) = 6N, N>20 and N<30";
                            }
                            else
                            {
                                nfactor129 = 5;
                                nfactorformula129 = "Su(kPa) = 5N, N>30 and N<40";
                            }
                            double value129 = nfactor129 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Guabirotuba clay", "Tavares (1988)",
                                nfactorformula129, value129);
                            double value130 = 1.39 * n + 74.2;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Tropical soil", "Ajayi & Balogun (1988)",
                                @"Su(kPa) =1.39N+74.2", value130);
                            double value131 = 12.5 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Sao paulo Over-consolidated clay", "Decourt (1989)",
                                @"Su(kPa) =12.5N", value131);
                            double value132 = 15 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Sao paulo Over-consolidated clay", "Decourt (1989)",
                                @"Su(kPa) =15N_{60}", value132);
                            double value133 = (0.059 * n + 0.2) * 107.25;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Clay and soft shale", "Nevels & Laguros (1993)",
                                @"Su(kPa) = (0.059 * N + 0.2) * 107.25", value133);
                            double value134 = 7.8 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Clays – Turkey (CH)", "Sivrikaya & Togrol (2006)",
                                @"Su(kPa) =7.8N_{60}", value134);
                            double value135 = 5.35 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Clays – Turkey (CL)", "Sivrikaya & Togrol (2006)",
                                @"Su(kPa) =5.35N_{60}", value135);
                            double value136 = 2.1 * n60 + 17.6;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Iran clay", "Nassaji & Kalantari (2011)",
                                @"Su(kPa) =2.1N_{60}+17.6", value136);
                            // The 6 / 7 factor again converts N60 to the N70 written in the label;
                            // N60 = 14 gives 6.932 × 12 = 83.2 kPa.
                            double value137 = 6.932 * n60 * 6 / 7;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Silty clays – Turkey", "Cangir & Dipova (2017)",
                                @"Su(kPa) =6.932N_{70}", value137);
                            double value138 = 8.32 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "Stiff glacial till in Canada ", "Balachandran et al. (2017)",
                                @"Su(kPa) =8.32N_{60}", value138);
                            double value139 = 5.7 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Undrained Shear Strength (su) (kPa)", "London Clay", "White et al. (2019)",
                                @"Su(kPa) =5.7N", value139);

                            // Unconfined compressive strength rows are mostly linear in n or N60,
                            // with no clamp.
                            double value140 = 12.5 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Fine-grained", "Terzaghi & Peck (1967)",
                                @"q_{u}(kPa) =12.5N", value140);
                            double value141 = n / 8 * 107.25;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Clay", "Golder (1961)",
                                @"q_{u}(kPa) =(N/8)*107.25", value141);
                            double value142 = 25 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Clay", "Sanglerat (1972)",
                                @"q_{u}(kPa) =25N", value142);
                            double value143 = 20 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Silty clay", "Sanglerat (1972)",
                                @"q_{u}(kPa) =20N", value143);
                            double value144 = 25 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Highly plastic clay", "Sowers (1979)",
                                @"q_{u}(kPa) =25N", value144);
                            double value145 = 15 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Medium plastic clay", "Sowers (1979)",
                                @"q_{u}(kPa) =15N", value145);
                            double value146 = 7.5 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Low plasticity clay", "Sowers (1979)",
                                @"q_{u}(kPa) =7.5N", value146);
                            double value147 = 24 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Clay", "Nixon (1982)",
                                @"q_{u}(kPa) =24N", value147);
                            // This is the one linear form with an offset below zero: for n = 2 it
                            // gives 62.5 × (−1.4) = −87.5 kPa, and the value is stored as
                            // computed.
                            double value148 = 62.5 * (n - 3.4);
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Clay", "Sarac & Popovic (1982)",
                                @"q_{u}(kPa) =62.5(N-3.4)", value148);
                            double value149 = 1.37 * n * 9.81;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "CH Bangkok clay", "Sambhandharaksa & Pitupakorn (1985)",
                                @"q_{u}(kPa) =(1.37N)*9.81", value149);
                            double value150 = 1.04 * n * 9.81;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "CL Bangkok clay", "Sambhandharaksa & Pitupakorn (1985)",
                                @"q_{u}(kPa) =(1.04N)*9.81", value150);
                            double value151 = 15 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "CL and CL-ML", "Behpoor & Ghahramani (1989)",
                                @"q_{u}(kPa) =15N", value151);
                            double value152 = 58 * Math.Pow(n, 0.72);
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Fine-grained", "Kulhawy & Mayne (1990)",
                                @"q_{u}(kPa) =58N^{0.72}", value152);
                            double value153 = 14.3 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Bangladesh clays (LL<=35)", "Serajuddin & Chowdhury (1996)",
                                @"q_{u}(kPa) =14.3N", value153);
                            double value154 = 16.9 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Bangladesh clays (36<LL<50)", "Serajuddin & Chowdhury (1996)",
                                @"q_{u}(kPa) =16.9N", value154);
                            double value155 = 17.8 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Bangladesh clays (LL>50)", "Serajuddin & Chowdhury (1996)",
                                @"q_{u}(kPa) =17.8N", value155);
                            double value156 = 13.6 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "CH", "Sivrikaya & Togrol (2002)",
                                @"q_{u}(kPa) =13.6N_{60}", value156);
                            double value157 = 9.8 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "CL", "Sivrikaya & Togrol (2002)",
                                @"q_{u}(kPa) =9.8N_{60}", value157);
                            double value158 = 8.6 * n60;
                            Dset.Correlations.Rows.Add(BH, depth, "Unconfined Compressive Strength (qu) (kPa)", "Fine-grained", "Sivrikaya & Togrol (2002)",
                                @"q_{u}(kPa) =8.6N_{60}", value158);
                            // Pressuremeter rows are reported in kg/cm2; the rows that multiply by
                            // 10.197 convert an MPa result, as their labels show.
                            double value159 = 7.7 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Clay", "Nayak (1979)",
                                @"E_{p}(kg/cm2) =7.7N", value159);
                            double value160 = 15 * n;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Clayey soil", "Ohya et al. (1982)",
                                @"E_{p}(kg/cm2) =15N", value160);
                            double value161 = 1.6 * n * 10.197;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Residual soil", "Jones & Rust (1989)",
                                @"E_{p}(kg/cm2) =(1.6N)*10.197", value161);
                            // 0.0101972 is the same kPa to kg/cm2 factor used for the stress
                            // above. For N60 = 10: 8441 kPa becomes 86.1 kg/cm2.
                            double value162 = (388.7 * n60 + 4554) * 0.0101972;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Sandy silty clay", "Yagiz et al. (2008)",
                                @"E_{p}(kg/cm2) =(388.7N+4554)*0.010197", value162);
                            double value163 = 1.61 * Math.Pow(n60, 0.71) * 10.197;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Clayey soils – Istanbul", "Bozbey & Togrol (2010)",
                                @"E_{p}(kg/cm2) =(1.61(N_{60})^{0.71})*10.197", value163);
                            double value164 = 0.285 * Math.Pow(n60, 1.4) * 10.197;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Clayey soils – Turkey", "Kayabasi (2012)",
                                @"E_{p}(kg/cm2) =(0.285(N_{60})^{1.4})*10.197", value164);
                            double value165 = (2.22 + 0.0029 * Math.Pow(n60, 2.5)) * 10.197;
                            Dset.Correlations.Rows.Add(BH, depth, "Pressuremeter Modulus (Ep) (kg/cm2)", "Clayey soils – Turkey", "Agan & Algin (2014)",
                                @"E_{p}(kg/cm2) =(2.22 + 0.0029(N_{60})^{2.5})*10.197", value165);
                            // These velocity rows use the Elastic Modulus (Vs) (m/s) heading text
                            // added for Fine tests, so the two strings must stay identical.
                            double value166 = 121 * Math.Pow((n + 0.27), 0.22);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Shanghai", "Jinan (1985)",
                                @"V_{s}(m/s) =121(N+0.27)^{0.22}", value166);
                            // The depth term uses depth + 1, so a test at the surface still gives
                            // a finite, non-zero factor. For n = 10 at 4 m: 84.5 × 1.312 × 1.486 =
                            // 164.7 m/s.
                            double value167 = 84.5 * Math.Pow(n, 0.118) * Math.Pow(depth + 1, 0.246);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Taipei basin (D = depth in meters)", "Lee (1992)",
                                @"V_{s}(m/s) =84.5(N)^{0.22}(D+1)^{0.246}", value167);
                            double value168 = 76.5 * Math.Pow(n, 0.445);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Cohesive Greece", "Kalteziotis et al. (1992)",
                                @"V_{s}(m/s) =76.5(N)^{0.445}", value168);
                            double value169 = 145 * Math.Pow(n, 0.178);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Silts", "Pitilakis et al. (1999)",
                                @"V_{s}(m/s) =145(N)^{0.178}", value169);
                            double value170 = 132 * Math.Pow(n, 0.271);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clays", "Pitilakis et al. (1999)",
                                @"V_{s}(m/s) =132(N)^{0.271}", value170);
                            double value171 = 22 * Math.Pow(n, 0.77);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Silts", "Jafari et al. (2002)",
                                @"V_{s}(m/s) =22(N)^{0.770}", value171);
                            double value172 = 27 * Math.Pow(n, 0.73);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clays", "Jafari et al. (2002)",
                                @"V_{s}(m/s) =27(N)^{0.730}", value172);
                            double value173 = 107.6 * Math.Pow(n60, 0.237);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clays", "Hasancebi & Ulusay (2007)",
                                @"V_{s}(m/s) =107.69(N_{60})^{0.237}", value173);
                            double value174 = 44 * Math.Pow(n, 0.48);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clay", "Dikmen (2009)",
                                @"V_{s}(m/s) =44(N)^{0.480}", value174);
                            double value175 = 60 * Math.Pow(n, 0.36);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Silt", "Dikmen (2009)",
                                @"V_{s}(m/s) =60(N)^{0.360}", value175);
                            double value176 = 89.3 * Math.Pow(n, 0.358);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clay", "Uma Maheswari et al. (2010)",
                                @"V_{s}(m/s) =89.3(N)^{0.358}", value176);
                            double value177 = 112.2 * Math.Pow(n60, 0.324);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clay", "Tsiambaos & Sabatakakis (2011)",
                                @"V_{s}(m/s) =112.2(N_{60})^{0.324}", value177);
                            double value178 = 88.8 * Math.Pow(n60, 0.37);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Silt", "Tsiambaos & Sabatakakis (2011)",
                                @"V_{s}(m/s) =88.8(N_{60})^{0.370}", value178);
                            double value179 = 77.1 * Math.Pow(n, 0.355);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clay", "Fatehnia et al. (2015)",
                                @"V_{s}(m/s) =77.1(N)^{0.355}", value179);
                            double value180 = 94.4 * Math.Pow(n, 0.379);
                            Dset.Correlations.Rows.Add(BH, depth, "Elastic Modulus (Vs) (m/s)", "Clay", "Kirar et al. (2016)",
                                @"V_{s}(m/s) =94.4(N)^{0.379}", value180);
                            // Shear modulus rows for Fine tests share the same heading text as the
                            // Coarse ones.
                            double value181 = 14 * Math.Pow(n, 0.722);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Clay", "Ohsaki & Iwasaki (1973)",
                                @"G_{max}(MPa) =14(N)^{0.722}", value181);
                            double value182 = 15.8 * Math.Pow(n, 0.668);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Clay", "Hara et al. (1974)",
                                @"G_{max}(MPa) =15.8(N)^{0.668}", value182);
                            double value183 = 11.96 * Math.Pow(n, 0.62);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Alluvial sand and clay", "Ohba and Toriumi (1970)",
                                @"G_{max}(MPa) =13.73(N)^{0.71}", value183);
                            double value184 = 24.61 * Math.Pow(n, 0.555);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Diluvial clay", "Imai and Tonouchi (1982)",
                                @"G_{max}(MPa) =24.61(N)^{0.555}", value184);
                            double value185 = 17.26 * Math.Pow(n, 0.607);
                            Dset.Correlations.Rows.Add(BH, depth, "Shear Modulus (Gmax) (MPa)", "Alluvial clay", "Imai and Tonouchi (1982)",
                                @"G_{max}(MPa) =17.26(N)^{0.607}", value185);
                        }
                    }
                }
                // This pass covers the whole Correlations table, not only this borehole's rows, so
                // rows of other boreholes also get a fresh picture on every run.
                foreach (DataRow row in Dset.Correlations.Rows)
                {
                    // Reading a field of a row in the Deleted state throws, so the rows deleted at
                    // the start are skipped here.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // The stored formula text is TeX, as written in each formula assignment
                        // above.
                        string formula = row["formula"].ToString();
                        // Parse the TeX string into an object using TexFormulaParser
                        TexFormulaParser formulaParser = new TexFormulaParser();
                        TexRenderer drawingRenderer;
                        // A new parser is created for every row, and the parsed formula is only
                        // used to build the renderer below.
                        TexFormula texFormula = formulaParser.Parse(formula);
                        // The renderer draws the formula in text style at scale 15 with the Arial
                        // font, which fixes the size of every stored picture.
                        drawingRenderer = texFormula.GetRenderer(WpfMath.TexStyle.Text, 15, "Arial");

                        // The arguments are the x and y offsets at which the formula is drawn in
                        // the bitmap.
                        BitmapSource image = drawingRenderer.RenderToBitmap(0, 0);

                        // convert image(BitmapSource) to png byte array
                        PngBitmapEncoder encoder = new PngBitmapEncoder();
                        // The bitmap is wrapped as a single frame so the PNG encoder can write it.
                        encoder.Frames.Add(BitmapFrame.Create(image));
                        byte[] formulaByteArray;
                        // The encoder writes into the memory stream, and ToArray copies the
                        // finished PNG bytes out before the stream is disposed.
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            encoder.Save(memoryStream);
                            formulaByteArray =  memoryStream.ToArray();
                        }
                        // The bytes are stored in the row's Formulapic column, where they stay
                        // with the rest of the correlation data.
                        row["Formulapic"] = formulaByteArray;
                    }
                }
                // The cursor is restored before the chart refresh, so it is already back to Arrow
                // while Sptchart runs.
                Mouse.OverrideCursor = Cursors.Arrow;
                Sptchart();
                // The settings read at the start are written back to the same row, now as double
                // and int values from the conversions above.
                drv["B"] = B;
                drv["waterlevel"] = waterLevel;
                drv["FS"] = FS;
                drv["S"] = S;
                drv["rodlengthabove"] = rodlengthabove;
                drv["bhenergy"] = bhenergy;
                // The text boxes are refreshed from the same values, using the default ToString
                // formatting of the current culture.
                Btext.Text = B.ToString();
                Stext.Text = S.ToString();
                FStext.Text = FS.ToString();
                bhenergytext.Text = bhenergy.ToString();
                waterlevel.Text = waterLevel.ToString();
                rodlengthabovetext.Text = rodlengthabove.ToString();

            }
        }
    }
}
