using System;

namespace MB
{
    /// <summary>
    /// Stand-in for the fitted polymer models, whose group coefficients this source does not
    /// hold. Each value is a plain estimate from the repeat unit's groups through MB's per-group
    /// tables: part 0 is the whole unit (the counts handed in, or MB.TFNUMYPB), part 1 the main
    /// chain (MB.TFNUMa) and part 2 the side chain (MB.TFNUMb).
    /// </summary>
    public class PolyConYPB
    {
        private static int[] Part(int[] n, int part)
        {
            if (part == 1) return MB.TFNUMa;
            if (part == 2) return MB.TFNUMb;
            return n;
        }

        private static double Sum(int[] n, int[] table)
        {
            double a = 0.0;
            for (int i = 1; i < MB.TF; i++) a += n[i] * table[i];
            return a;
        }

        private static double Halogens(int[] n)
        {
            return Sum(n, MB.FLGHA) - Sum(n, MB.HAmHal);
        }

        // Glass transition in K, raised by the unit's unsaturation (rings and double bonds, from
        // its carbons, hydrogens and halogens) and by N, O, P and S.
        private static double Tg(int[] n)
        {
            double hetero = Sum(n, MB.FLGNOPS);
            double carbon = Sum(n, MB.HAmHal) - hetero;
            return 190.0 + 45.0 * (carbon - (Sum(n, MB.FLGH) + Halogens(n)) / 2.0) + 10.0 * hetero;
        }

        // The polymer groups' names and molar masses are MB.MS and MB.FLGMW: nothing to load.
        public void NameMW()
        {
        }

        public double CalcPMW()
        {
            double a = 0.0;
            for (int i = 1; i < MB.TF; i++) a += MB.TFNUMYPB[i] * MB.FLGMW[i];
            return a;
        }

        // Molar volume of the part in cm3/mol from atom increments.
        public double CalcPVol18(int[] counts, int part)
        {
            int[] n = Part(counts, part);
            return 11.0 * Sum(n, MB.FLGHA) + 4.5 * Sum(n, MB.FLGH) + 10.0 * Halogens(n) - 5.0 * Sum(n, MB.FLGRN);
        }

        // Tg, Tm and RI come back as molar sums (value times volume); Props divides by the volume.
        public double calcTg18(int[] counts)
        {
            return Tg(counts) * CalcPVol18(counts, 0);
        }

        public double calcTg18CT(int[] counts)
        {
            return Tg(counts) * CalcPVol18(counts, 0);
        }

        // Tm from Tg by the Beaman-Bunn rule, Tg/Tm = 2/3.
        public double Calc_Tm()
        {
            return 1.5 * calcTg18(MB.TFNUMYPB);
        }

        // Lorentz-Lorenz from atom refractions.
        public double calcRI18(int[] counts)
        {
            double hetero = Sum(counts, MB.FLGNOPS);
            double R = 2.42 * (Sum(counts, MB.HAmHal) - hetero) + 1.1 * Sum(counts, MB.FLGH) + 2.0 * hetero
                + 0.9 * Sum(counts, MB.FLGF) + 5.97 * Sum(counts, MB.FLGCl) + 8.86 * Sum(counts, MB.FLGBr) + 13.9 * Sum(counts, MB.FLGI);
            double V = CalcPVol18(counts, 0);
            double x = R / V;
            return Math.Sqrt((1.0 + 2.0 * x) / (1.0 - x)) * V;
        }

        // Cohesive energy of the part in J/mol.
        public double calcCE18(int[] counts, int part)
        {
            int[] n = Part(counts, part);
            return Calc_dDvdw(n) + Calc_dDfg(n) + Calc_dP(n) + Calc_dH(n);
        }

        private static double Calc_dDvdw(int[] n) { return 3000.0 * Sum(n, MB.FLGHA) + 700.0 * Sum(n, MB.FLGH); }
        private static double Calc_dDfg(int[] n) { return 2000.0 * Sum(n, MB.FLGRN); }
        private static double Calc_dP(int[] n) { return 4000.0 * Sum(n, MB.FLGNOPS) + 1000.0 * Halogens(n); }
        private static double Calc_dH(int[] n) { return 8000.0 * Sum(n, MB.FLGNOPS); }

        // Sugden's parachor from atom parachors.
        public double Calc_Parachor19()
        {
            int[] n = MB.TFNUMYPB;
            double hetero = Sum(n, MB.FLGNOPS);
            return 9.0 * (Sum(n, MB.HAmHal) - hetero) + 15.5 * Sum(n, MB.FLGH) + 20.0 * hetero + 26.1 * Sum(n, MB.FLGF)
                + 55.2 * Sum(n, MB.FLGCl) + 68.0 * Sum(n, MB.FLGBr) + 90.3 * Sum(n, MB.FLGI) + 6.1 * Sum(n, MB.FLGRN);
        }

        // The unit's cohesive energy parts: dispersion by atoms, by rings, polar, hydrogen bonding.
        public double Calc_dDvdwCE() { return Calc_dDvdw(MB.TFNUMYPB); }
        public double Calc_dDfgCE() { return Calc_dDfg(MB.TFNUMYPB); }
        public double Calc_dPCE() { return Calc_dP(MB.TFNUMYPB); }
        public double Calc_dHCE() { return Calc_dH(MB.TFNUMYPB); }

        // Electron donor and acceptor numbers: lone pairs of N, O, P, S; halogens.
        public double Calc_ED() { return Sum(MB.TFNUMYPB, MB.FLGNOPS); }
        public double Calc_EA() { return Halogens(MB.TFNUMYPB); }
    }
}
