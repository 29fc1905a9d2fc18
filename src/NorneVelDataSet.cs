/*
 * Builds the in-memory schema the program works on in code. General holds one row. Boreholes is
 * keyed by its unique BH name. Layers, SPT, Parameters and Correlations are each tied to Boreholes
 * by their own BH column. Defaults on Boreholes and Layers supply inputs that ReCalMc reads when
 * they are left unset, and SPT rows are built as SPTRow so they can be read through typed
 * properties. Removing a borehole relies on the cascading relations set last in the constructor.
 */
using System;
using System.Data;

namespace NorneVel
{
    /// <summary>
    /// The project's data: boreholes with their layers and SPT tests, and the parameters and
    /// correlations that the analysis derives from them. General always holds one row, which keeps
    /// the selections the reports filter on.
    /// </summary>
    public class NorneVelDataSet : DataSet
    {
        public NorneVelDataSet()
        {
            DataSetName = "NorneVelDataSet";

            General = new DataTable("General");
            General.Columns.Add("selectedbh", typeof(string));
            General.Columns.Add("selecteddepth", typeof(double));
            General.Columns.Add("selectedparameter", typeof(string));
            Tables.Add(General);
            // Added once here, so the table already holds its row before any selection is written
            // into it; all three selections start null.
            General.Rows.Add(General.NewRow());

            Boreholes = new BoreholesDataTable();
            // Unique makes BH the parent key of the four relations, and adding a second borehole
            // with the same name throws a ConstraintException.
            Boreholes.Columns.Add("BH", typeof(string)).Unique = true;
            // Defaults fill columns left out. A borehole added by name alone gets B 0.5, water at
            // the surface, FS 3, S 25 mm and no rods above ground. Its energy is 60, which makes
            // ReCalMc's energy ratio 1.
            Boreholes.Columns.Add("B", typeof(double)).DefaultValue = 0.5;
            Boreholes.Columns.Add("waterlevel", typeof(double)).DefaultValue = 0.0;
            Boreholes.Columns.Add("FS", typeof(double)).DefaultValue = 3.0;
            Boreholes.Columns.Add("S", typeof(double)).DefaultValue = 25.0;
            Boreholes.Columns.Add("bhenergy", typeof(int)).DefaultValue = 60;
            Boreholes.Columns.Add("rodlengthabove", typeof(double)).DefaultValue = 0.0;
            Boreholes.Columns.Add("SptChart", typeof(byte[]));
            Boreholes.Columns.Add("CorrectionFactorsChart", typeof(byte[]));
            Tables.Add(Boreholes);

            Layers = new DataTable("Layers");
            Layers.Columns.Add("BH", typeof(string));
            Layers.Columns.Add("thickness", typeof(double));
            Layers.Columns.Add("weight", typeof(double));
            // ReCalMc reads 0 as Coarse and 1 as Fine; any other number leaves the SPT row's type
            // empty.
            Layers.Columns.Add("type", typeof(int)).DefaultValue = 0;
            Layers.Columns.Add("ocr", typeof(double)).DefaultValue = 1.0;
            Layers.Columns.Add("cu", typeof(double)).DefaultValue = 1.0;
            Tables.Add(Layers);

            SPT = new SPTDataTable();
            // Rows.Add fills columns in this order: BH, depth and spt are the inputs, and the
            // eight after them are results that ReCalMc clears and rewrites.
            SPT.Columns.Add("BH", typeof(string));
            SPT.Columns.Add("depth", typeof(double));
            SPT.Columns.Add("spt", typeof(int));
            SPT.Columns.Add("C", typeof(double));
            SPT.Columns.Add("Cn", typeof(double));
            SPT.Columns.Add("N60", typeof(int));
            SPT.Columns.Add("N160", typeof(int));
            SPT.Columns.Add("sigmav", typeof(double));
            SPT.Columns.Add("type", typeof(string));
            SPT.Columns.Add("ocr", typeof(double));
            SPT.Columns.Add("cu", typeof(double));
            Tables.Add(SPT);

            Parameters = new DataTable("Parameters");
            Parameters.Columns.Add("BH", typeof(string));
            Parameters.Columns.Add("parameter", typeof(string));
            Parameters.Columns.Add("depth", typeof(double));
            Tables.Add(Parameters);

            Correlations = new DataTable("Correlations");
            Correlations.Columns.Add("BH", typeof(string));
            Correlations.Columns.Add("depth", typeof(double));
            Correlations.Columns.Add("parameter", typeof(string));
            Correlations.Columns.Add("note", typeof(string));
            Correlations.Columns.Add("reference", typeof(string));
            Correlations.Columns.Add("formula", typeof(string));
            Correlations.Columns.Add("value", typeof(double));
            Correlations.Columns.Add("Formulapic", typeof(byte[]));
            Tables.Add(Correlations);

            // Removing a borehole row deletes its children and, once accepted, takes them out of
            // their tables too.
            AddBoreholeRelation("FK_Boreholes_SPT", SPT);
            AddBoreholeRelation("FK_Boreholes_Layers", Layers);
            AddBoreholeRelation("FK_Boreholes_Correlations", Correlations);
            AddBoreholeRelation("Boreholes_Parameters", Parameters);
        }

        public DataTable General { get; }

        public BoreholesDataTable Boreholes { get; }

        public DataTable Layers { get; }

        public SPTDataTable SPT { get; }

        public DataTable Parameters { get; }

        public DataTable Correlations { get; }

        private void AddBoreholeRelation(string name, DataTable child)
        {
            // Relations.Add also puts a foreign-key constraint on the child's BH. A child row
            // naming a borehole that does not exist throws, while a null BH is let through. A
            // renamed borehole passes its new name on to its children.
            Relations.Add(name, Boreholes.Columns["BH"], child.Columns["BH"]).ChildKeyConstraint.AcceptRejectRule = AcceptRejectRule.Cascade;
        }

        /// <summary>
        /// Rows are plain DataRow; TypedTableBase lets LINQ run over the table directly, as the
        /// tests' Where on BoreholeDatasource does.
        /// </summary>
        public class BoreholesDataTable : TypedTableBase<DataRow>
        {
            public BoreholesDataTable()
            {
                TableName = "Boreholes";
            }

            /// <summary>
            /// Takes the row out of the table, with its child rows; a null row removes nothing.
            /// </summary>
            public void Remove(DataRow row)
            {
                if (row != null)
                {
                    Rows.Remove(row);
                }
            }
        }

        public class SPTDataTable : TypedTableBase<SPTRow>
        {
            public SPTDataTable()
            {
                TableName = "SPT";
            }

            /// <summary>
            /// Every row that NewRow or Rows.Add makes in this table is an SPTRow, so SPT rows can
            /// be cast to it.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SPTRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SPTRow);
            }
        }

        public class SPTRow : DataRow
        {
            internal SPTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each property casts the raw value, so a null column throws InvalidCastException. N60
            /// and N160 can be read only after ReCalMc has computed the row.
            /// </summary>
            public string BH => (string)this["BH"];

            public double depth => (double)this["depth"];

            public int spt => (int)this["spt"];

            public int N60 => (int)this["N60"];

            public int N160 => (int)this["N160"];
        }
    }
}
