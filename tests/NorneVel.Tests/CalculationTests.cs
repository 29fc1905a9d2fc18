/*
 * Checks MainWindow's calculations against hand-worked values. Each test either fills the window's
 * data set or passes inputs straight to a bearing-capacity method, then compares results to four
 * or six decimals. The last test removes a borehole and checks that its rows leave every child
 * table.
 */
using System;
using System.Data;
using System.Linq;
using NorneVel;
using Xunit;

namespace NorneVel.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts from an empty data set
        /// holding only the General row.
        /// </summary>
        private readonly MainWindow window = new MainWindow();

        private DataRow AddTest(string bh, object depth, object n)
        {
            return window.Dset.SPT.Rows.Add(bh, depth, n);
        }

        [Fact]
        public void SptCorrectsEachTestFromItsLayersWaterAndRods()
        {
            NorneVelDataSet dset = window.Dset;
            DataRow borehole = dset.Boreholes.NewRow();
            borehole["BH"] = "BH1";
            borehole["waterlevel"] = 2.0;
            borehole["bhenergy"] = 72;
            borehole["rodlengthabove"] = 1.0;
            dset.Boreholes.Rows.Add(borehole);
            // Values are BH, thickness, weight, type, ocr and cu. The layers reach 3, 8 and 9 m,
            // and the last is type 2, which gives no soil type.
            dset.Layers.Rows.Add("BH1", 3.0, 18.0, 1, 2.0, 40.0);
            dset.Layers.Rows.Add("BH1", 5.0, 20.0, 0, 1.0, 1.0);
            dset.Layers.Rows.Add("BH1", 1.0, 19.0, 2, 1.5, 1.2);
            DataRow aboveWater = AddTest("BH1", 1.5, 10);
            DataRow belowWater = AddTest("BH1", 5.0, 20);
            DataRow otherType = AddTest("BH1", 8.5, 30);
            // 10 m is below the 9 m the layers reach, and withoutN has no blow count, so neither
            // row is computed.
            DataRow belowLayers = AddTest("BH1", 10.0, 30);
            DataRow withoutN = AddTest("BH1", 4.0, DBNull.Value);

            window.spt();

            // 18 x 1.5 kPa; Cn 1.9 is held to 1.7; C = 72 / 60 x 0.75 for 2.5 m of rods.
            Assert.Equal(27, (double)aboveWater["sigmav"], 6);
            Assert.Equal("Fine", aboveWater["type"]);
            Assert.Equal(2.0, aboveWater["ocr"]);
            Assert.Equal(40.0, aboveWater["cu"]);
            Assert.Equal(0.9, (double)aboveWater["C"], 6);
            Assert.Equal(1.7, (double)aboveWater["Cn"], 6);
            Assert.Equal(9, aboveWater["N60"]);
            Assert.Equal(15, aboveWater["N160"]);

            // 18 x 3 + 20 x 2 - 9.81 x 3 kPa; 6 m of rods give Cr 0.95.
            Assert.Equal(64.57, (double)belowWater["sigmav"], 6);
            Assert.Equal("Coarse", belowWater["type"]);
            Assert.Equal(1.0, belowWater["ocr"]);
            // N60 is 20 x 1.14 = 22.8, rounded to 23, and N160 uses that 23: 23 x 1.2324 = 28.3,
            // rounded to 28.
            Assert.Equal(1.14, (double)belowWater["C"], 6);
            Assert.Equal(1.232379, (double)belowWater["Cn"], 6);
            Assert.Equal(23, belowWater["N60"]);
            Assert.Equal(28, belowWater["N160"]);

            // The depth falls in the type-2 layer, so sigmav is 54 + 100 + 19 x 0.5 - 9.81 x 6.5
            // kPa. 9.5 m of rods give C 1.14 and N60 34, and Cn 0.992 keeps N160 at 34.
            Assert.Equal(99.735, (double)otherType["sigmav"], 6);
            Assert.Equal("", otherType["type"]);
            Assert.Equal(34, otherType["N160"]);

            foreach (DataRow row in new[] { belowLayers, withoutN })
            {
                Assert.True(row.IsNull("sigmav") && row.IsNull("type") && row.IsNull("C") && row.IsNull("Cn"));
                Assert.True(row.IsNull("N60") && row.IsNull("N160"));
            }
        }

        [Fact]
        public void RecalculationClearsResultsThatNoLongerApply()
        {
            // Defaults put the water at the surface. Moving the test to 3 m, below the 2 m layer,
            // must null the results computed at 1 m.
            window.Dset.Boreholes.Rows.Add("BH1");
            window.Dset.Layers.Rows.Add("BH1", 2.0, 18.0);
            DataRow test = AddTest("BH1", 1.0, 10);
            window.spt();
            Assert.False(test.IsNull("N160"));

            test["depth"] = 3.0;
            window.ReCalMc(new[] { test });

            Assert.True(test.IsNull("N160"));
            Assert.True(test.IsNull("sigmav"));
        }

        /// <summary>
        /// In the first Teng case Qult = 0.1570464 x (2 x 100 x 2 x 0.5 + 6 x 200 x 2 x 0.75) =
        /// 0.1570464 x 2000, and Qa is a third of it.
        /// </summary>
        [Fact]
        public void TengAppliesBothWaterFactorsAndTheSurfaceFooting()
        {
            // Rw 0.25 is held to 0.5; R'w = 0.5 (1 + 1 / 2).
            Assert.Equal(new[] { 104.6976, 314.0928, 0.5, 0.75 }, Round(window.BCTeng(3, 2, 10, 1, 2)));
            // Rw 3 is held to 1; R'w is 1 at Df = 0.
            Assert.Equal(new[] { 10.4698, 31.4093, 1, 1 }, Round(window.BCTeng(3, 1, 10, 5, 0)));
        }

        [Fact]
        public void MeyerhofWaterFactorsFollowTheWaterLevel()
        {
            // Water at 1 m, above the 2 m footing base, holds Cw1 to 0.5 and gives Cw2 0.75. At
            // 2.75 m Cw1 is 0.75 and Cw2 is 1.
            Assert.Equal(new[] { 209.3952, 0.5, 0.75 }, Round(window.BCMeyerhof(3, 1, 10, 1, 2)));
            Assert.Equal(new[] { 287.9184, 0.75, 1 }, Round(window.BCMeyerhof(3, 1, 10, 2.75, 2)));
            Assert.Equal(new[] { 314.0928, 1, 1 }, Round(window.BCMeyerhof(3, 1, 10, 10, 2)));
        }

        [Fact]
        public void TerzaghiTakesTheFrictionAngleFromN160()
        {
            // phi = 3.5 x 4 + 22.3 = 36.3 and Qa = (100 x 39.2224 + 0.5 x 2 x 20 x 42.1158) / 3.
            Assert.Equal(new[] { 1588.1864, 36.3, 39.2224, 42.1158 }, Round(window.BCTerzaghi(3, 2, 16, 100, 20)));
        }

        [Fact]
        public void SettlementMethodsFollowTheWidthRules()
        {
            // Cd 0.5 is held to 0.75; Cw 2 - 10 / 3 is held to 1.
            Assert.Equal(new[] { 78.55, 2, 0.75 }, Round(window.BCTerzaghiPeck(25, 1, 10, 0, 2)));
            // B 2 m is over 1.22 m, so the 0.3142 constant and the width factor (7.56 / 6.56)^2 =
            // 1.328 apply.
            Assert.Equal(new[] { 119.2268, 1, 0.875 }, Round(window.BCTerzaghiPeck(25, 2, 10, 10, 1)));
            // Cd 1.66 is held to 1.33.
            Assert.Equal(new[] { 313.4145, 1.33 }, Round(window.SBCModifiedMeyerhof(25, 1, 10, 2)));
            Assert.Equal(new[] { 243.035, 1.165 }, Round(window.SBCModifiedMeyerhof(25, 2, 10, 1)));
            Assert.Equal(205.6765, Math.Round(window.SBCAnagnostopoulos(25, 2, 10), 4));
            Assert.Equal(226.5896, Math.Round(window.SBCburland(25, 2, 10), 4));
        }

        [Fact]
        public void RemovingABoreholeTakesAllItsRows()
        {
            NorneVelDataSet dset = window.Dset;
            foreach (string bh in new[] { "BH1", "BH2" })
            {
                dset.Boreholes.Rows.Add(bh);
                dset.Layers.Rows.Add(bh, 2.0, 18.0);
                AddTest(bh, 1.0, 10);
                dset.Parameters.Rows.Add(bh, "Allowable Bearing Capacity (kPa)", 1.0);
                dset.Correlations.Rows.Add(bh, 1.0, "Allowable Bearing Capacity (kPa)", "", "Teng (1969)", "Qa", 100.0);
            }
            // Accepting first leaves the rows unchanged, so removal only marks the children
            // deleted, and the cascaded AcceptChanges is what takes them out.
            dset.AcceptChanges();

            // As BHDel_Click does it; a name that matches no borehole removes nothing.
            window.BoreholeDatasource.Remove(window.BoreholeDatasource.Where(a => a["BH"].ToString().Trim() == "BH1").FirstOrDefault());
            window.BoreholeDatasource.Remove(window.BoreholeDatasource.Where(a => a["BH"].ToString().Trim() == "BH9").FirstOrDefault());

            // Rows still lists deleted rows, so Single holds only if the children were actually
            // taken out.
            Assert.Equal("BH2", Assert.Single(dset.Boreholes.Rows.Cast<DataRow>())["BH"]);
            foreach (DataTable table in new[] { dset.Layers, dset.SPT, dset.Parameters, dset.Correlations })
            {
                Assert.Equal("BH2", Assert.Single(table.Rows.Cast<DataRow>())["BH"]);
            }
        }

        private static double[] Round(System.Collections.Generic.List<double> values)
        {
            return values.Select(v => Math.Round(v, 4)).ToArray();
        }
    }
}
