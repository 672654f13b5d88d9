/*
 * Holds all analysis state in static fields and builds per-group lookup tables once, when the
 * class is first used. The static constructor walks each FGData row. It stores the row's label and
 * ring count under its group number, then parses its formula into element symbols and counts.
 * AddAtoms turns each symbol and count into summed mass, hydrogen, heavy-atom, N/O/P/S,
 * non-halogen heavy-atom and per-halogen totals. Square allocates the zero-filled matrices used by
 * the rest of the program.
 */
namespace MB
{
    /// <summary>
    /// Shared state of one run: the atom matrix, the group matrix built by the analysis, the
    /// group counts and the per-group tables. Everything is static, so one molecule at a time.
    /// </summary>
    public class MB
    {
        /// <summary>
        /// Arrays sized MaxAtomYMB + 2 below have 122 slots.
        /// </summary>
        public const int MaxAtomYMB = 120;
        // Heavy atoms plus the hydrogens AddHydrogen appends before any size check.
        public const int MAXNATOM = 5 * MaxAtomYMB;
        // Group numbers run from 0 (chain end) to 172.
        public const int TF = 173;

        /// <summary>
        /// Each matrix from Square is a jagged array of zeroed rows. At MAXNATOM this is 600 rows
        /// of 600 ints, or 360,000 entries per matrix, allocated when the class loads.
        /// </summary>
        public static int[][] MM = Square(MAXNATOM);
        public static int[][] MMG = Square(MAXNATOM);
        /// <summary>
        /// These two are 122 by 122.
        /// </summary>
        public static int[][] MMF = Square(MaxAtomYMB + 2);
        public static int[][] MMFu = Square(MaxAtomYMB + 2);
        /// <summary>
        /// 173 by 173, matching the TF slots.
        /// </summary>
        public static int[][] CTu = Square(TF);

        public static int[] RCC = new int[MaxAtomYMB + 2];
        public static int[] MSSS = new int[MaxAtomYMB + 2];
        public static int[] MMFNu = new int[MaxAtomYMB + 2];
        public static int[] MMFN = new int[MaxAtomYMB + 2];
        public static int[] MaSd = new int[MaxAtomYMB + 2];
        public static double[] RC = new double[MaxAtomYMB + 2];
        /// <summary>
        /// Arrays of length TF have one slot for each number from 0 to 172.
        /// </summary>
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
        /// <summary>
        /// AddAtoms only adds to FLGMW through FLGI with +=. So each holds the sum over its row's
        /// formula, as long as that group number appears in one row only.
        /// </summary>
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

        /// <summary>
        /// These scalars start at 0, and result at null, when the class loads. Being static, they
        /// keep their values from one use to the next.
        /// </summary>
        public static int NN, NNF, natomsNN, afail, totalFG, HCnum, length, MR, Mem3Ring, Mem4Ring;
        public static int Ring2P, Ring34, isPEG, EstType4Poly, MethylMain, MethylMainB, mol_dirty, molno;
        public static int SynC, SynB, SynBr, SynCl, SynF, SynI, SynN, SynO, SynP, SynS, SynSi;
        public static double MaxPChr2D, MinMChr2D;
        public static double SMW, SOvarity, STc, SdD, SdP, SdHdo, SdHac, SAntA, SAntB, SAntC, SAnt1T, SMCI, SVol;
        public static double WilPaPa, WilTrouton, WildD, WildP, WildHdon, WildHacc, WilMVol;
        public static string result;

        // One row per group number: number, label, the group's atoms with their hydrogens, and the
        // rings the group closes by itself (a group that is one atom of a ring closes none).
        // Group 0 is a chain end of a polymer unit and holds nothing.
        public static string[] FGData = {
            "0 End - 0",
            "1 CH3 CH3 0",
            "2 CH2 CH2 0",
            "3 CH CH 0",
            "4 C C 0",
            "5 =CH2 CH2 0",
            "6 =CH- CH 0",
            "7 =C< C 0",
            "8 Arom_NH C 0",
            "9 #CH CH 0",
            "10 #C- C 0",
            "11 CH2(ring) CH2 0",
            "12 CH(ring) CH 0",
            "13 C(ring) C 0",
            "14 =CH-(ring) CH 0",
            "15 =C<(ring) C 0",
            "16 C4H9 C4H9 0",
            "17 sec-C4H9 C4H9 0",
            "18 iso-C4H9 C4H9 0",
            "19 tert-C4H9 C4H9 0",
            "20 C3H7 C3H7 0",
            "21 iso-C3H7 C3H7 0",
            "22 C2H5 C2H5 0",
            "23 (CH2)2 C2H4 0",
            "24 (CH2)2(ring) C2H4 0",
            "25 (CH2)3 C3H6 0",
            "26 C(CH3)2 C3H6 0",
            "27 OH OH 0",
            "28 OH(sec) OH 0",
            "29 OH(tert) OH 0",
            "30 -O- O 0",
            "31 -O-(ring) O 0",
            "32 >C=O CO 0",
            "33 >C=O(ring) CO 0",
            "34 CHO CHO 0",
            "35 COOH CHO2 0",
            "36 COO CO2 0",
            "37 COO(ring) CO2 0",
            "38 Imine NH2 0",
            "39 Amine2 NH 0",
            "40 Amine2_Ring NH 0",
            "41 Amine3 N 0",
            "42 Amine3_Ring N 0",
            "43 Anilino N 0",
            "44 Anil CN 0",
            "45 NO2 NO2 0",
            "46 Sulfides SH 0",
            "47 Sulfoxide S 0",
            "48 Sulfoxide_Ring S 0",
            "49 Di_Sulfide S2 0",
            "50 N(arom) N 0",
            "51 NH(arom) NH 0",
            "52 S=O SO 0",
            "53 CONH CHNO 0",
            "54 CONH(ring) CHNO 0",
            "55 CON< CNO 0",
            "56 CON<(ring) CNO 0",
            "57 OCOO CO3 0",
            "58 OCOO(ring) CO3 0",
            "59 COOCO C2O3 0",
            "60 COOCO(ring) C2O3 0",
            "61 H(N) H 0",
            "62 H(CO) H 0",
            "63 C6H5 C6H5 1",
            "64 COOH(Ar) CHO2 0",
            "65 o-C6H4 C6H4 1",
            "66 m-C6H4 C6H4 1",
            "67 p-C6H4 C6H4 1",
            "68 C2F5 C2F5 0",
            "69 CF2CHF2 C2HF4 0",
            "70 CF3 CF3 0",
            "71 CCl3 CCl3 0",
            "72 CF2Cl CF2Cl 0",
            "73 CFCl2 CFCl2 0",
            "74 CF2(ring) CF2 0",
            "75 CF2 CF2 0",
            "76 CHF2 CHF2 0",
            "77 CCl2 CCl2 0",
            "78 CHCl2 CHCl2 0",
            "79 CFCl CFCl 0",
            "80 CHFCl CHFCl 0",
            "81 CF CF 0",
            "82 CHF CHF 0",
            "83 CH2F CH2F 0",
            "84 CCl CCl 0",
            "85 CHCl CHCl 0",
            "86 CH2Cl CH2Cl 0",
            "87 NH2(Ar) NH2 0",
            "88 N_Aromatic H 0",
            "89 F F 0",
            "90 Cl Cl 0",
            "91 Br Br 0",
            "92 I I 0",
            "93 F(Ar) F 0",
            "94 Cl(Ar) Cl 0",
            "95 Br(Ar) Br 0",
            "96 I(Ar) I 0",
            "97 CN(Ar) CN 0",
            "98 NO2(Ar) NO2 0",
            "99 OCONH CHNO2 0",
            "100 CHO(Ar) CHO 0",
            "101 HCOO CHO2 0",
            "102 -O-(ring,Ar) O 0",
            "103 -S-(Ar) S 0",
            "104 -O-O- O2 0",
            "105 -S-(ring,Ar) S 0",
            "106 O(arom) O 0",
            "107 COS COS 0",
            "108 S(arom) S 0",
            "109 F(C=C) F 0",
            "110 (CH2)3(ring) C3H6 0",
            "111 CHCl(ring) CHCl 0",
            "112 OCH2CH2 C2H4O 0",
            "113 CHF(ring) CHF 0",
            "114 CF(ring) CF 0",
            "115 CFCl(ring) CFCl 0",
            "116 CCl2(ring) CCl2 0",
            "117 OH(Ar) OH 0",
            "118 Cl(C=C) Cl 0",
            "119 =S S 0",
            "120 COX CO 0",
            "121 OH(N) OH 0",
            "122 -O-(N) O 0",
            "123 C6H3 C6H3 1",
            "124 C6H2 C6H2 1",
            "125 C6H C6H 1",
            "126 C6 C6 1",
            "127 SO2 SO2 0",
            "128 (CH2)4 C4H8 0",
            "129 (CH2)4(ring) C4H8 0",
            "130 -O-(P) O 0",
            "131 -O-(S) O 0",
            "132 -O-(Si) O 0",
            "133 P=O PO 0",
            "134 ONO2 NO3 0",
            "135 =O O 0",
            "136 C=O(N) CO 0",
            "137 Si Si 0",
            "138 H(Si) H 0",
            "139 N<(Ar) N 0",
            "140 N<(ring,Ar) N 0",
            "141 C10H7 C10H7 2",
            "142 C10H6 C10H6 2",
            "143 C10H5 C10H5 2",
            "144 N(ar) N 0",
            "145 CH(ar) CH 0",
            "146 C(ar) C 0",
            "147 OH(other) OH 0",
            "148 Alpha_Hydroxy_imine CN 0",
            "149 P P 0",
            "150 B B 0",
            "151 -O-(other) O 0",
            "152 CONHCO C2HNO2 0",
            "153 Aromatic_diamine CHN 0",
            "154 Arom_Diamine_Ring CHN 0",
            "155 Aromatic_amine_ring N2 0",
            "156 -O-(epoxide) O 0",
            "157 Anylimide CN 0",
            "158 ArylImide CN 0",
            "159 C(fused) C 0",
            "160 SH(Ar) SH 0",
            "161 COO(Ar) CO2 0",
            "162 COO(ring,Ar) CO2 0",
            "163 NH(Ar) NH 0",
            "164 NH(ring,Ar) NH 0",
            "165 >C=O(Ar) CO 0",
            "166 >C=O(ring,Ar) CO 0",
            "167 -O-(Ar) O 0",
            "168 H H 0",
            "169 H H 0",
            "170 H H 0",
            "171 =S S 0",
            "172 H H 0"
        };

        /// <summary>
        /// Elements and Masses are parallel arrays. AddAtoms relies on these positions (0 hydrogen,
        /// 2 to 5 N/O/P/S, 8 to 11 halogens), so reordering either array changes every count.
        /// </summary>
        private static string[] Elements = { "H", "C", "N", "O", "P", "S", "Si", "B", "F", "Cl", "Br", "I" };
        private static double[] Masses = { 1.008, 12.011, 14.007, 15.999, 30.974, 32.06, 28.085, 10.81, 18.998, 35.453, 79.904, 126.904 };

        // Fills the per-group tables from FGData.
        static MB()
        {
            // Static field initializers, including FGData, Elements and Masses, run in textual
            // order before this body. So every table it writes already exists, even though
            // Elements and Masses are declared later.
            for (int i = 0; i < FGData.Length; i++)
            {
                // Splitting on single spaces gives exactly four fields only because no label or
                // formula contains a space. f[1] is the label, f[2] the formula and f[3] the ring
                // count.
                string[] f = FGData[i].Split(' ');
                // The row's own number, not its position i, picks the slot, so row order does not
                // matter. A number outside 0 to 172 would throw IndexOutOfRangeException.
                int n = int.Parse(f[0]);
                MS[n] = f[1];
                // The ring count is taken as written in the row, not derived from the formula.
                FLGRN[n] = int.Parse(f[3]);
                string s = f[2];
                int k = 0;
                // A formula of "-" means no atoms and is skipped, leaving that group's mass and
                // counts at zero.
                while (s != "-" && k < s.Length)
                {
                    // A symbol is one character plus at most one following lowercase letter. So
                    // "Cl" and "Si" are read whole, while "CH" splits into C and H.
                    int e = k + 1;
                    if (e < s.Length && char.IsLower(s[e])) e++;
                    int d = e;
                    while (d < s.Length && char.IsDigit(s[d])) d++;
                    int c = 1;
                    // With no digits the count is 1. For "CHF2" the walk yields C×1, H×1, then F×2
                    // from the digit run.
                    if (d > e) c = int.Parse(s.Substring(e, d - e));
                    // IndexOf returns -1 for a symbol missing from Elements, and Masses[-1] then
                    // throws, failing the class initialization. Every symbol used in FGData must
                    // therefore appear in Elements.
                    AddAtoms(n, System.Array.IndexOf(Elements, s.Substring(k, e - k)), c);
                    // Parsing resumes after the digits, or right after the symbol when there were
                    // none.
                    k = d;
                }
            }
        }

        /// <summary>
        /// Adds count c of element index e to group n's totals. Traced for CHF2 (group 76): mass is
        /// 12.011 + 1.008 + 2 × 18.998 = 51.015, FLGH is 1, FLGHA is 3, HAmHal is 1 (the carbon)
        /// and FLGF is 2.
        /// </summary>
        private static void AddAtoms(int n, int e, int c)
        {
            FLGMW[n] += c * Masses[e];
            // Hydrogen adds only to FLGH and returns, so none of the heavy-atom counts below
            // include it.
            if (e == 0)
            {
                FLGH[n] += c;
                return;
            }
            FLGHA[n] += c;
            // Indices 2 to 5 are N, O, P and S.
            if (e >= 2 && e <= 5) FLGNOPS[n] += c;
            // Below 8 leaves out the four halogens, so HAmHal counts C, N, O, P, S, Si and B.
            if (e < 8) HAmHal[n] += c;
            // Each halogen index from 8 to 11 goes to its own counter.
            if (e == 8) FLGF[n] += c;
            if (e == 9) FLGCl[n] += c;
            if (e == 10) FLGBr[n] += c;
            if (e == 11) FLGI[n] += c;
        }

        /// <summary>
        /// Builds an n by n jagged array whose rows are allocated one by one and start at zero.
        /// </summary>
        private static int[][] Square(int n)
        {
            int[][] a = new int[n][];
            for (int i = 0; i < n; i++) a[i] = new int[n];
            return a;
        }
    }
}
