using System;
using System.Collections.Generic;
using System.Data;

namespace NorneVel
{
    /// <summary>
    /// The data set and the calculations the window's handlers rest on: SPT corrections and
    /// allowable bearing capacities. Depths and water levels are in m below the surface, B in m,
    /// S in mm and stresses and capacities in kPa.
    /// </summary>
    public partial class MainWindow
    {
        public NorneVelDataSet Dset = new NorneVelDataSet();

        public NorneVelDataSet.BoreholesDataTable BoreholeDatasource => Dset.Boreholes;

        /// <summary>
        /// Recalculates every SPT row.
        /// </summary>
        public void spt()
        {
            ReCalMc(Dset.SPT.Select());
        }

        /// <summary>
        /// Computes sigmav, type, ocr, cu, C, Cn, N60 and N160 of each row from its borehole and
        /// layers. A row without depth or N, or below the last layer, is left uncomputed.
        /// </summary>
        public void ReCalMc(DataRow[] rows)
        {
            foreach (DataRow row in rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                foreach (string column in new[] { "sigmav", "type", "ocr", "cu", "C", "Cn", "N60", "N160" })
                {
                    row[column] = DBNull.Value;
                }
                DataRow borehole = row.GetParentRow("FK_Boreholes_SPT");
                if (row["depth"] == DBNull.Value || row["spt"] == DBNull.Value || borehole == null)
                {
                    continue;
                }
                double depth = (double)row["depth"];
                double top = 0;
                double sigmav = 0;
                DataRow layer = null;
                foreach (DataRow layerrow in borehole.GetChildRows("FK_Boreholes_Layers"))
                {
                    double thickness = layerrow["thickness"] == DBNull.Value ? 0 : (double)layerrow["thickness"];
                    double weight = layerrow["weight"] == DBNull.Value ? 0 : (double)layerrow["weight"];
                    sigmav += weight * (Math.Min(top + thickness, depth) - top);
                    top += thickness;
                    if (top >= depth)
                    {
                        layer = layerrow;
                        break;
                    }
                }
                if (layer == null)
                {
                    continue;
                }
                double waterlevel = Convert.ToDouble(borehole["waterlevel"]);
                if (depth > waterlevel)
                {
                    sigmav -= 9.81 * (depth - waterlevel);
                }
                row["sigmav"] = sigmav;
                row["type"] = layer["type"].Equals(0) ? "Coarse" : layer["type"].Equals(1) ? "Fine" : "";
                row["ocr"] = layer["ocr"];
                row["cu"] = layer["cu"];

                // C = Ce.Cb.Cs.Cr; the program has no borehole-diameter or sampler input, so
                // Cb = Cs = 1.
                double rodlength = depth + Convert.ToDouble(borehole["rodlengthabove"]);
                double cr = rodlength < 4 ? 0.75 : rodlength < 6 ? 0.85 : rodlength < 10 ? 0.95 : 1.0;
                double c = Convert.ToDouble(borehole["bhenergy"]) / 60 * cr;
                // Liao & Whitman (1986), with the stress in kg/cm2.
                double cn = Clamp(Math.Pow(1 / (sigmav * 0.0101972), 0.5), 0.4, 1.7);
                int n60 = Convert.ToInt32((int)row["spt"] * c);
                row["C"] = c;
                row["Cn"] = cn;
                row["N60"] = n60;
                row["N160"] = Convert.ToInt32(n60 * cn);
            }
        }

        /// <summary>
        /// Teng (1969), shear failure: [Qa, Qult, Rw, R'w].
        /// </summary>
        public List<double> BCTeng(double FS, double B, double N, double Dw, double Df)
        {
            double rw = Clamp(0.5 * (1 + (Dw - Df) / B), 0.5, 1);
            double rw2 = Df == 0 ? 1 : Clamp(0.5 * (1 + Dw / Df), 0.5, 1);
            double qult = 0.1570464 * (2 * N * N * B * rw + 6 * (100 + N * N) * Df * rw2);
            return new List<double> { qult / FS, qult, rw, rw2 };
        }

        /// <summary>
        /// Meyerhof, shear failure: [Qa, Cw1, Cw2].
        /// </summary>
        public List<double> BCMeyerhof(double FS, double B, double N, double Dw, double Df)
        {
            double cw1 = Clamp(0.5 + 0.5 * (Dw - Df) / (1.5 * B), 0.5, 1);
            double cw2 = Dw < Df ? 0.5 + 0.5 * Dw / Df : 1;
            return new List<double> { 314.0928 * (N * B / 10) * (cw1 + cw2 * Df / B) / FS, cw1, cw2 };
        }

        /// <summary>
        /// General Terzaghi formula with the friction angle of Hatanaka and Uchida (1996) and
        /// Ngamma of Hansen (1970): [Qa, phi, Nq, Ngamma].
        /// </summary>
        public List<double> BCTerzaghi(double FS, double B, double N160, double q, double gamma)
        {
            double phi = 3.5 * Math.Pow(N160, 0.5) + 22.3;
            double tanphi = Math.Tan(phi * Math.PI / 180);
            double nq = Math.Exp(Math.PI * tanphi) * Math.Pow(Math.Tan((45 + phi / 2) * Math.PI / 180), 2);
            double ngamma = 1.5 * (nq - 1) * tanphi;
            return new List<double> { (q * nq + 0.5 * B * gamma * ngamma) / FS, phi, nq, ngamma };
        }

        /// <summary>
        /// Terzaghi and Peck (1948), allowable settlement: [Qa, Cw, Cd].
        /// </summary>
        public List<double> BCTerzaghiPeck(double S, double B, double N, double Dw, double Df)
        {
            double cw = Clamp(2 - Dw / (Df + B), 1, 2);
            double cd = Math.Max(1 - Df / (4 * B), 0.75);
            double qa = B <= 1.22 ? 0.4713 * N * S / (cw * cd) : 0.3142 * N * S / (cw * cd) * WidthFactor(B);
            return new List<double> { qa, cw, cd };
        }

        /// <summary>
        /// Modified Meyerhof (1965), allowable settlement: [Qa, Cd].
        /// </summary>
        public List<double> SBCModifiedMeyerhof(double S, double B, double N, double Df)
        {
            double cd = Math.Min(1 + 0.33 * Df / B, 1.33);
            double qa = B <= 1.22 ? 0.9426 * N * S * cd : 0.6283 * N * S * cd * WidthFactor(B);
            return new List<double> { qa, cd };
        }

        /// <summary>
        /// Anagnostopoulos et al. (1991), allowable settlement.
        /// </summary>
        public double SBCAnagnostopoulos(double S, double B, double N)
        {
            return Math.Pow(S * Math.Pow(N, 1.2) / (2.37 * Math.Pow(B, 0.7)), 1 / 0.87);
        }

        /// <summary>
        /// Burland and Burbidge (1985), allowable settlement.
        /// </summary>
        public double SBCburland(double S, double B, double N)
        {
            return S * Math.Pow(N, 1.4) / (1.706 * Math.Pow(B, 0.7));
        }

        private static double WidthFactor(double B)
        {
            return Math.Pow((3.28 * B + 1) / (3.28 * B), 2);
        }

        private static double Clamp(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }
}
