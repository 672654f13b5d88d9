namespace MB
{
    /// <summary>
    /// Stand-in for the fitted polymer models, whose group coefficients this source does not
    /// hold. Each value is a plain estimate from the repeat unit's groups through MB's per-group
    /// tables, by the same rules as the molecule stand-in (MMR14): part 0 is the whole unit (the
    /// counts handed in, or MB.TFNUMYPB), part 1 the main chain (MB.TFNUMa), part 2 the side
    /// chain (MB.TFNUMb).
    /// </summary>
    public class PolyConYPB
    {
        private static int[] Part(int[] n, int part)
        {
            if (part == 1) return MB.TFNUMa;
            if (part == 2) return MB.TFNUMb;
            return n;
        }

        // Glass transition in K, raised by the unit's unsaturation (rings and double bonds, from
        // its carbons, hydrogens and halogens) and by N, O, P and S.
        private static double Tg(int[] n)
        {
            return 190.0 + 45.0 * (MMR14.Carbons(n) - (MMR14.Sum(n, MB.FLGH) + MMR14.Halogens(n)) / 2.0) + 10.0 * MMR14.Sum(n, MB.FLGNOPS);
        }

        // The polymer groups' names and molar masses are MB.MS and MB.FLGMW: nothing to load.
        public void NameMW()
        {
        }

        public double CalcPMW()
        {
            return MMR14.Mass(MB.TFNUMYPB);
        }

        public double CalcPVol18(int[] counts, int part)
        {
            return MMR14.Volume(Part(counts, part));
        }

        // Tg, Tm and RI come back as molar sums (value times volume); Props divides by the volume.
        public double calcTg18(int[] counts)
        {
            return Tg(counts) * MMR14.Volume(counts);
        }

        public double calcTg18CT(int[] counts)
        {
            return calcTg18(counts);
        }

        // Tm from Tg by the Beaman-Bunn rule, Tg/Tm = 2/3.
        public double Calc_Tm()
        {
            return 1.5 * calcTg18(MB.TFNUMYPB);
        }

        public double calcRI18(int[] counts)
        {
            return MMR14.RIVolume(counts);
        }

        // Cohesive energy of the part in J/mol.
        public double calcCE18(int[] counts, int part)
        {
            int[] n = Part(counts, part);
            return MMR14.Eatoms(n) + MMR14.Erings(n) + MMR14.Epolar(n) + MMR14.Ehbond(n);
        }

        public double Calc_Parachor19()
        {
            return MMR14.Parachor(MB.TFNUMYPB);
        }

        // The unit's cohesive energy parts: dispersion by atoms, by rings, polar, hydrogen bonding.
        public double Calc_dDvdwCE() { return MMR14.Eatoms(MB.TFNUMYPB); }
        public double Calc_dDfgCE() { return MMR14.Erings(MB.TFNUMYPB); }
        public double Calc_dPCE() { return MMR14.Epolar(MB.TFNUMYPB); }
        public double Calc_dHCE() { return MMR14.Ehbond(MB.TFNUMYPB); }

        // Electron donor and acceptor numbers: N, O, P and S; halogens.
        public double Calc_ED() { return MMR14.Sum(MB.TFNUMYPB, MB.FLGNOPS); }
        public double Calc_EA() { return MMR14.Halogens(MB.TFNUMYPB); }
    }
}
