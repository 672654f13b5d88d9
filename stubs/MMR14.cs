using System;

namespace MB
{
    /// <summary>
    /// Stand-in for the fitted molecule property models, whose group coefficients this source
    /// does not hold. Every value here is a plain estimate computed from the molecule's groups
    /// through MB's per-group tables (atoms, hydrogens, halogens, N/O/P/S, rings) or from
    /// MB.Ntype; none is a fitted result.
    /// </summary>
    public class MMR14
    {
        internal static double Sum(int[] n, int[] table)
        {
            double a = 0.0;
            for (int i = 1; i < MB.TF; i++) a += n[i] * table[i];
            return a;
        }

        // Molar volume in cm3/mol from atom increments.
        internal static double Volume(int[] n)
        {
            return 11.0 * Sum(n, MB.FLGHA) + 4.5 * Sum(n, MB.FLGH) + 2.0 * Sum(n, MB.FLGF) + 10.0 * Sum(n, MB.FLGCl)
                + 15.0 * Sum(n, MB.FLGBr) + 22.0 * Sum(n, MB.FLGI) - 5.0 * Sum(n, MB.FLGRN);
        }

        internal static double Halogens(int[] n)
        {
            return Sum(n, MB.FLGHA) - Sum(n, MB.HAmHal);
        }

        // Heavy atoms that are neither halogens nor N, O, P, S: C, Si and B.
        internal static double Carbons(int[] n)
        {
            return Sum(n, MB.HAmHal) - Sum(n, MB.FLGNOPS);
        }

        internal static double Mass(int[] n)
        {
            double a = 0.0;
            for (int i = 1; i < MB.TF; i++) a += n[i] * MB.FLGMW[i];
            return a;
        }

        // Boiling point in K from the molar mass, with a term for N, O, P, S and for rings.
        private static double BoilingPoint(int[] n)
        {
            return 60.0 * Math.Pow(Mass(n), 0.4) + 40.0 * Sum(n, MB.FLGNOPS) + 25.0 * Sum(n, MB.FLGRN);
        }

        // Trouton's constant in J/(mol K), higher for molecules with N, O, P or S.
        private static double Trouton(int[] n)
        {
            return 88.0 + 10.0 * Math.Min(Sum(n, MB.FLGNOPS), 2.0);
        }

        // Antoine C (log10 P in mmHg, t in Celsius) falling slowly with the boiling point.
        private static double AntoineC(int[] n)
        {
            return 270.0 - 0.1 * BoilingPoint(n);
        }

        // Antoine B from Clausius-Clapeyron with Trouton's rule, taken at the boiling point.
        private static double AntoineB(int[] n)
        {
            double Tb = BoilingPoint(n);
            double x = (Tb - 273.15 + AntoineC(n)) / Tb;
            return Trouton(n) * Tb / (2.303 * 8.314) * x * x;
        }

        // Sugden's parachor from atom parachors.
        internal static double Parachor(int[] n)
        {
            double h = Sum(n, MB.FLGH), f = Sum(n, MB.FLGF), cl = Sum(n, MB.FLGCl), br = Sum(n, MB.FLGBr), io = Sum(n, MB.FLGI);
            double hetero = Sum(n, MB.FLGNOPS);
            return 9.0 * Carbons(n) + 15.5 * h + 20.0 * hetero + 26.1 * f + 55.2 * cl + 68.0 * br + 90.3 * io + 6.1 * Sum(n, MB.FLGRN);
        }

        // Cohesive energies in J/mol: dispersion by atoms and by rings, polar, hydrogen bonding.
        internal static double Eatoms(int[] n)
        {
            return 3000.0 * Sum(n, MB.FLGHA) + 700.0 * Sum(n, MB.FLGH);
        }

        internal static double Erings(int[] n)
        {
            return 2000.0 * Sum(n, MB.FLGRN);
        }

        internal static double Epolar(int[] n)
        {
            return 4000.0 * Sum(n, MB.FLGNOPS) + 1000.0 * Halogens(n);
        }

        internal static double Ehbond(int[] n)
        {
            return 8000.0 * Sum(n, MB.FLGNOPS);
        }

        // Lorentz-Lorenz: refractive index times volume, from atom refractions (C, H, N/O/P/S as
        // one, halogens) over the molar volume.
        internal static double RIVolume(int[] n)
        {
            double hetero = Sum(n, MB.FLGNOPS);
            double R = 2.42 * Carbons(n) + 1.1 * Sum(n, MB.FLGH) + 2.0 * hetero + 0.9 * Sum(n, MB.FLGF)
                + 5.97 * Sum(n, MB.FLGCl) + 8.86 * Sum(n, MB.FLGBr) + 13.9 * Sum(n, MB.FLGI);
            double V = Volume(n);
            double x = R / V;
            return Math.Sqrt((1.0 + 2.0 * x) / (1.0 - x)) * V;
        }

        // Standard enthalpy of formation in J/mol: the elements' combustion less the molecule's,
        // taken by Thornton's rule as 418 kJ per mol of O2 consumed.
        private static double FormationH()
        {
            double c = MB.Ntype[6], h = MB.Ntype[1], o = MB.Ntype[8];
            return (-393500.0 * c - 142900.0 * h) + 418000.0 * (c + h / 4.0 - o / 2.0);
        }

        public double CalcSD(int[] n) { return 1.0 + 0.05 * MB.Ntype[16]; }
        public double CalcWD(int[] n) { return 1.0 + 0.05 * Sum(n, MB.FLGNOPS); }
        public double CalcFD(int[] n) { return 1.0 + 0.05 * Sum(n, MB.FLGF); }
        public double CalcClD(int[] n) { return 1.0 + 0.05 * Sum(n, MB.FLGCl); }
        public double CalcHAC(int N, int O, int P, int S, int Si, int Br, int Cl, int F, int I) { return N + O + P + S + Si + Br + Cl + F + I; }
        public double CalcPaPa1(int[] n) { return 1.0 + 0.1 * MB.Ntype[8]; }
        public double CalcPaPa2(int[] n) { return 1.0 + 0.1 * Sum(n, MB.FLGRN); }

        public double calcVol14CTGA(int[] n, double hb, double r2p, double r34) { return Volume(n); }

        // Area of the sphere of the same volume, widened with the number of heavy atoms.
        public double calcArea14CTGA(int[] n, double hb, double r2p, double r34)
        {
            return 4.84 * Math.Pow(Volume(n), 2.0 / 3.0) * (1.0 + 0.03 * (Sum(n, MB.FLGHA) - Sum(n, MB.FLGRN)));
        }

        // The solubility parameter parts come back as sqrt(energy); Props divides by sqrt(volume).
        public double calcdD14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp) { return Math.Sqrt(Eatoms(n) + Erings(n)); }
        public double calcdP14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp) { return Math.Sqrt(Epolar(n)); }
        public double calcdH14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp) { return Math.Sqrt(Ehbond(n)); }
        public double calcdHdo14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp) { return Math.Sqrt(0.5 * Ehbond(n)); }
        public double calcdHac14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp) { return Math.Sqrt(0.5 * Ehbond(n)); }

        // Antoine constants for log10 P(mmHg) = A - B/(t + C): A puts 760 mmHg at the boiling point.
        public double calcAntA14GA(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp)
        {
            return Math.Log10(760.0) + AntoineB(n) / (BoilingPoint(n) - 273.15 + AntoineC(n));
        }
        public double calcAntB14GA(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return AntoineB(n); }
        public double calcAntC14GA(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return AntoineC(n); }

        // Temperature in Celsius at which the vapour pressure is 1 mmHg.
        public double calcAnt1T14GA(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp)
        {
            return AntoineB(n) / calcAntA14GA(n, hb, sb, syn, r2p, r34, wsd, whac, wpp) - AntoineC(n);
        }

        // log10 of the vapour pressure in mmHg at 25 Celsius, from B, C and the 1 mmHg temperature.
        public double Ant2RER14(double B, double C, double t1, double sb)
        {
            return B / (t1 + C) - B / (25.0 + C);
        }

        public double calcBP14GA(int[] n, double hb, double sb, double syn, double wsd, double whac, double wpp) { return BoilingPoint(n); }

        // Enthalpy of fusion in kJ/mol, for a melting point of about 0.55 Tb by Walden's rule.
        public double calcHoFu14CT(int[] n, double hb, double sb, double syn, double r2p, double r34)
        {
            return 0.0565 * (0.55 * BoilingPoint(n) + 30.0 * Sum(n, MB.FLGRN));
        }

        // Melting point from the enthalpy of fusion by Walden's rule (56.5 J/(mol K)).
        public double calcMP14GA120(int[] n, double hb, double sb, double syn, double r2p, double r34, double hofu, double wsd, double whac, double wpp, double syndeg) { return hofu * 1000.0 / 56.5; }
        public double calcMP14GA150(int[] n, double hb, double sb, double syn, double r2p, double r34, double hofu, double wsd, double whac, double wpp, double syndeg) { return calcMP14GA120(n, hb, sb, syn, r2p, r34, hofu, wsd, whac, wpp, syndeg); }
        public double calcMP14GA200(int[] n, double hb, double sb, double syn, double r2p, double r34, double hofu, double wsd, double whac, double wpp, double syndeg) { return calcMP14GA120(n, hb, sb, syn, r2p, r34, hofu, wsd, whac, wpp, syndeg); }
        public double calcMP14GA300(int[] n, double hb, double sb, double syn, double r2p, double r34, double hofu, double wsd, double whac, double wpp, double syndeg) { return calcMP14GA120(n, hb, sb, syn, r2p, r34, hofu, wsd, whac, wpp, syndeg); }
        public double calcMP14GA500(int[] n, double hb, double sb, double syn, double r2p, double r34, double hofu, double wsd, double whac, double wpp, double syndeg) { return calcMP14GA120(n, hb, sb, syn, r2p, r34, hofu, wsd, whac, wpp, syndeg); }

        // Enthalpy of vaporization at the boiling point in J/mol (Trouton).
        public double calcHvBP14GA(int[] n, double hb, double sb, double r2p, double r34, double syn, double wsd, double whac, double wpp)
        {
            return Trouton(n) * BoilingPoint(n);
        }

        // Guldberg's rule: Tb is two thirds of Tc.
        public double calcTc14GA(int[] n, double hb, double sb, double wsd, double whac, double wpp) { return 1.5 * BoilingPoint(n); }

        // log10 of Pc in MPa, falling with size.
        public double calcPc14GA(int[] n, double hb, double sb, double syn, double wsd, double whac, double wpp)
        {
            return Math.Log10(15.0 / Math.Pow(Sum(n, MB.FLGHA) + 0.3 * Sum(n, MB.FLGH), 0.7));
        }

        public double calcVc14GA(int[] n, double hb, double sb) { return 2.9 * Volume(n); }

        // Refractive index times the volume (Props divides).
        public double calcRI14GA(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return RIVolume(n); }

        public double calclogP14GAU(int[] n, double hb, double sb, double r2p, double r34, double wsd, double whac, double wpp) { return 0.45 * Sum(n, MB.FLGHA) - 1.3 * Sum(n, MB.FLGNOPS); }
        public double calclogP14GAL(int[] n, double hb, double sb, double r2p, double r34, double wsd, double whac, double wpp) { return calclogP14GAU(n, hb, sb, r2p, r34, wsd, whac, wpp); }
        public double calcLHenry14GA(int[] n, double hb, double sb, double syn, double r2p, double r34) { return 0.3 * Sum(n, MB.FLGHA) - 1.5 * Sum(n, MB.FLGNOPS) - 1.0; }

        // Surface tension in mN/m by Macleod-Sugden: (parachor / volume)^4.
        public double calcS14GA100(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return Math.Pow(Parachor(n) / Volume(n), 4.0); }
        public double calcS14GA150(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return calcS14GA100(n, hb, sb, syn, r2p, r34, wsd, whac, wpp); }
        public double calcS14GA200(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return calcS14GA100(n, hb, sb, syn, r2p, r34, wsd, whac, wpp); }
        public double calcS14GAL200(int[] n, double hb, double sb, double syn, double r2p, double r34, double wsd, double whac, double wpp) { return calcS14GA100(n, hb, sb, syn, r2p, r34, wsd, whac, wpp); }

        // log10 of an OH-radical rate constant, growing with the hydrogens there are to abstract.
        public double calcOHR14GA(int[] n, double hb, double sb, double syn, double cJ, double cK, double cL, double cM, double cN, double cO, double cP, double cQ, double cR, double cS, double cT, double cU)
        {
            return -13.0 + Math.Log10(1.0 + Sum(n, MB.FLGH));
        }

        public double calcAbraA14b(int[] n, double hb) { return 0.1 * Sum(n, MB.FLGNOPS); }
        public double calcAbraB14b(int[] n, double hb) { return 0.15 * Sum(n, MB.FLGNOPS) + 0.05 * Sum(n, MB.FLGRN); }
        public double Parachor14CalcGA(int[] n, double hb) { return Parachor(n); }

        // Heat of combustion in MJ/mol by Thornton's rule.
        public double calcConbation(int[] n, double hb)
        {
            return 0.418 * (MB.Ntype[6] + MB.Ntype[1] / 4.0 - MB.Ntype[8] / 2.0);
        }

        public double calcStdHF(int[] n) { return FormationH(); }

        // Gibbs energy of formation in J/mol, with an entropy of formation of -33 J/(mol K) per atom.
        public double calcStGEF(int[] n) { return FormationH() + 298.15 * 33.0 * (Sum(n, MB.FLGHA) + Sum(n, MB.FLGH)); }

        public double calcTrouT14GA(int[] n, double hb, double sb, double wsd, double whac, double wpp) { return Trouton(n); }
    }
}
