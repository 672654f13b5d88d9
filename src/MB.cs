namespace MB
{
    /// <summary>
    /// Shared state of one run: the atom matrix, the group matrix built by the analysis, the
    /// group counts and the per-group tables. Everything is static, so one molecule at a time.
    /// </summary>
    public class MB
    {
        public const int MaxAtomYMB = 120;
        // Heavy atoms plus the hydrogens AddHydrogen appends before any size check.
        public const int MAXNATOM = 5 * MaxAtomYMB;
        // Group numbers run from 0 (chain end) to 172.
        public const int TF = 173;

        public static int[][] MM = Square(MAXNATOM);
        public static int[][] MMG = Square(MAXNATOM);
        public static int[][] MMF = Square(MaxAtomYMB + 2);
        public static int[][] MMFu = Square(MaxAtomYMB + 2);
        public static int[][] CTu = Square(TF);

        public static int[] RCC = new int[MaxAtomYMB + 2];
        public static int[] MSSS = new int[MaxAtomYMB + 2];
        public static int[] MMFNu = new int[MaxAtomYMB + 2];
        public static int[] MMFN = new int[MaxAtomYMB + 2];
        public static int[] MaSd = new int[MaxAtomYMB + 2];
        public static double[] RC = new double[MaxAtomYMB + 2];
        public static int[] TFNUM = new int[TF];
        public static int[] TFC = new int[TF];
        public static int[] TFNUMa = new int[TF];
        public static int[] TFNUMb = new int[TF];
        public static int[] TFNUMYPB = new int[TF];
        public static int[] FGA = new int[MAXNATOM];
        public static int[] FGN = new int[MAXNATOM];
        public static int[] FGMS = new int[MAXNATOM];
        public static int[] Ntype = new int[110];
        public static int[] CTcount = new int[9];
        public static int[] CT3HB = new int[5];
        public static double[] TVals = new double[9];

        // Per-group tables, filled from FGData when the class loads.
        public static string[] MS = new string[TF];
        public static double[] FLGMW = new double[TF];
        public static int[] FLGH = new int[TF];
        public static int[] FLGHA = new int[TF];
        public static int[] FLGRN = new int[TF];
        public static int[] FLGNOPS = new int[TF];
        public static int[] HAmHal = new int[TF];
        public static int[] FLGF = new int[TF];
        public static int[] FLGCl = new int[TF];
        public static int[] FLGBr = new int[TF];
        public static int[] FLGI = new int[TF];

        public static int NN, NNF, natomsNN, afail, totalFG, HCnum, length, MR, Mem3Ring, Mem4Ring;
        public static int Ring2P, Ring34, isPEG, EstType4Poly, MethylMain, MethylMainB, mol_dirty, molno;
        public static int SynC, SynB, SynBr, SynCl, SynF, SynI, SynN, SynO, SynP, SynS, SynSi;
        public static double MaxPChr2D, MinMChr2D;
        public static double SMW, SOvarity, STc, SdD, SdP, SdHdo, SdHac, SAntA, SAntB, SAntC, SAnt1T, SMCI, SVol;
        public static double WilPaPa, WilTrouton, WildD, WildP, WildHdon, WildHacc, WilMVol;
        public static string result;

        private static int[][] Square(int n)
        {
            int[][] a = new int[n][];
            for (int i = 0; i < n; i++) a[i] = new int[n];
            return a;
        }
    }
}
