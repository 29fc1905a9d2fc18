/*
 * Checks two things against the typed NorneVelDataSet. First, a project written as XML and read
 * back into a fresh instance keeps its rows, its binary column and its relation. Second, the
 * shipped report templates name only tables, columns, types and relations the dataset really has.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using NorneVel;
using Xunit;

namespace NorneVel.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void AProjectSavedOnClosingOpensUnchanged()
        {
            NorneVelDataSet saved = new NorneVelDataSet();
            DataRow borehole = saved.Boreholes.Rows.Add("BH1", 1.5, 2.0);
            // A byte array holding zero and 255 checks that binary data comes back byte for byte
            // from the XML text.
            borehole["SptChart"] = new byte[] { 137, 80, 78, 71, 0, 255 };
            saved.Layers.Rows.Add("BH1", 3.0, 18.0, 1);
            saved.SPT.Rows.Add("BH1", 1.5, 10);
            string file = Path.GetTempFileName();

            // As Window_Closing writes it, and as open reads it.
            XmlTextWriter writer = new XmlTextWriter(new FileStream(file, FileMode.Create), Encoding.Unicode);
            saved.WriteXml(writer);
            writer.Close();
            NorneVelDataSet opened = new NorneVelDataSet();
            // Clearing drops any rows the new instance starts with, so every row asserted below
            // comes from the file.
            opened.Clear();
            opened.ReadXml(file);
            File.Delete(file);

            // General's one row comes back even with nothing selected yet.
            Assert.Single(opened.General.Rows.Cast<DataRow>());
            DataRow read = Assert.Single(opened.Boreholes.Rows.Cast<DataRow>());
            // Add supplied only three values, so the other four expected values are what the read
            // row holds in the columns the test left unset.
            Assert.Equal(new object[] { "BH1", 1.5, 2.0, 3.0, 25.0, 60, 0.0 }, read.ItemArray.Take(7));
            Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 255 }, (byte[])read["SptChart"]);
            // The layer is reached through the relation, so this also proves the link survived.
            // Skip(1) drops the borehole name before comparing the three added values.
            Assert.Equal(new object[] { 3.0, 18.0, 1 }, read.GetChildRows("FK_Boreholes_Layers").Single().ItemArray.Skip(1).Take(3));
            Assert.Equal(1.5, Assert.Single(opened.SPT).depth);
        }

        [Theory]
        [InlineData("Equations.mrt")]
        [InlineData("BHReport.mrt")]
        public void ReportTemplatesNameOnlyTheDataSetsTablesAndColumns(string template)
        {
            NorneVelDataSet dset = new NorneVelDataSet();
            // Templates are loaded from a Reports folder under the test output directory, so they
            // must be copied there at build.
            XDocument report = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Reports", template));

            foreach (XElement source in report.Descendants("DataSources").Elements())
            {
                // A data source naming no table gives null here, and the next line then fails with
                // NullReferenceException.
                DataTable table = dset.Tables[source.Name.LocalName];
                Assert.Equal("NorneVelDataSet." + table.TableName, (string)source.Element("NameInSource"));
                // Each column entry is "name,type" text, compared with the column's .NET type full
                // name.
                foreach (string[] column in source.Element("Columns").Elements().Select(c => c.Value.Split(',')))
                {
                    Assert.Equal(table.Columns[column[0]].DataType.FullName, column[1]);
                }
            }
            foreach (XElement relation in report.Descendants("Relations").Elements())
            {
                Assert.NotNull(dset.Relations[relation.Name.LocalName]);
            }
            string fields = string.Join(" ", report.Descendants().Where(e => e.Name == "Text" || e.Name == "DataColumn" || e.Parent?.Name == "Filters").Select(e => e.Value));
            // Requiring a match stops the loop below from passing when the templates hold no
            // Table.Column references.
            Assert.NotEmpty(Regex.Matches(fields, @"(\w+)\.(\w+)"));
            foreach (Match field in Regex.Matches(fields, @"(\w+)\.(\w+)"))
            {
                // Group 1 is looked up as the table and group 2 as its column, with the matched
                // text as the failure message.
                Assert.True(dset.Tables[field.Groups[1].Value].Columns.Contains(field.Groups[2].Value), field.Value);
            }
        }
    }
}
