/*
 * Recognizes functional groups in a molecule held in shared MB fields. start_ana takes the atom
 * matrix MMG for no atoms and builds a group matrix MMF, with group codes on its diagonal, ordinal
 * numbers in MMFN and per-code counts in TFNUM. Molecules of one to three atoms are matched
 * against fixed patterns and return at once. Larger ones go through check_FG, which runs the
 * isType and OtherJob recognizers in a fixed order and returns a coded count of atoms whose RCC is
 * still positive. start_ana then moves units with a zero diagonal to the end with makeMMF, counts
 * the groups into NNF, copies MMF into MMFu and runs the OtherJob follow-up passes. Each call
 * resets the shared tables through initialze, and Check_Ring3D reads the MMFu copy, so it only
 * reflects a molecule after start_ana has filled MMFu.
 */
namespace MB
{
    public class MT2FG
    {
        //FG認識開始
        public int start_ana(int no)
        {

            // Clears the per-atom and per-code tables first. The diagonal of MMF must start at
            // zero, because a zero diagonal later marks a unit with no group code, and the makeMMF
            // loop moves such units to the end.
            initialze();
            MB.NN = no;
            OtherJob otherJob = new OtherJob();
            // RingCheck runs after NN is set, so it sees the current atom count.
            otherJob.RingCheck();

            // Only off-diagonal entries are copied from MMG, so connections carry over while every
            // diagonal stays zero until a group code is written there.
            for (int i = 0; i < MB.NN; i++)
                for (int j = 0; j < MB.NN; j++)
                    if (i != j) MB.MMF[i][j] = MB.MMG[i][j];

            // Every atom starts with RCC 1; check_FG later counts atoms whose RCC is still
            // positive.
            for (int j = 0; j < MB.NN; j++)
                MB.RCC[j] = 1;

            // Molecules of one to three atoms are matched against fixed MMG patterns. A match
            // writes MMF, MMFN and TFNUM directly and returns 0, skipping check_FG, MB2nd,
            // CrossTerm and the MMFu copy, so NNF and MMFu keep whatever values they had before.
            if (MB.NN == 3)
            {
                // The three tests are one pattern: an atom with diagonal 6 joined by value 2 to
                // two atoms with diagonal 16, with the 6 at index 1, then 0, then 2. Each test
                // writes the same result: code 8 at unit 0 and code 171 at units 1 and 2.
                if (MB.MMG[0][0] == 16 && MB.MMG[1][1] == 6 && MB.MMG[2][2] == 16 && MB.MMG[0][1] == 2 && MB.MMG[1][2] == 2)//es
                {
                    MB.TFNUM[8] = 1;
                    MB.TFNUM[171] = 2;
                    MB.MMF[0][0] = 8;
                    // MMFN numbers repeated codes: the first unit with a code gets 1 and the
                    // second gets 2, matching the TFNUM count of 2 for code 171.
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 171;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 2; MB.MMF[1][0] = 2;
                    MB.MMF[2][2] = 171;
                    MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 2; MB.MMF[2][0] = 2;
                    no = 3;
                    return 0;
                }
                if (MB.MMG[0][0] == 6 && MB.MMG[1][1] == 16 && MB.MMG[2][2] == 16 && MB.MMG[0][1] == 2 && MB.MMG[0][2] == 2)//es
                {
                    MB.TFNUM[8] = 1;
                    MB.TFNUM[171] = 2;
                    MB.MMF[0][0] = 8;
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 171;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 2; MB.MMF[1][0] = 2;
                    MB.MMF[2][2] = 171;
                    MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 2; MB.MMF[2][0] = 2;
                    no = 3;
                    return 0;
                }
                if (MB.MMG[0][0] == 16 && MB.MMG[1][1] == 16 && MB.MMG[2][2] == 6 && MB.MMG[0][2] == 2 && MB.MMG[1][2] == 2)//es
                {
                    MB.TFNUM[8] = 1;
                    MB.TFNUM[171] = 2;
                    MB.MMF[0][0] = 8;
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 171;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 2; MB.MMF[1][0] = 2;
                    MB.MMF[2][2] = 171;
                    MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 2; MB.MMF[2][0] = 2;
                    no = 3;
                    return 0;
                }
            }

            // The first two patterns are the two orderings of a 6 and an 8 joined with value 2.
            // The third expands two atoms into three units: code 104 joined with value 1 to two
            // units of code 172.
            if (MB.NN == 2)
            {
                if (MB.MMG[0][0] == 6 && MB.MMG[1][1] == 8 && MB.MMG[0][1] == 2)//es
                {
                    MB.TFNUM[34] = 1;
                    MB.TFNUM[170] = 1;
                    MB.MMF[0][0] = 34;
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 170;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 2; MB.MMF[1][0] = 2;
                    no = 2;
                    return 0;
                }
                if (MB.MMG[0][0] == 8 && MB.MMG[1][1] == 6 && MB.MMG[0][1] == 2)//es
                {
                    MB.TFNUM[34] = 1;
                    MB.TFNUM[170] = 1;
                    MB.MMF[0][0] = 34;
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 170;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 2; MB.MMF[1][0] = 2;
                    no = 2;
                    return 0;
                }
                // No connection value is tested here, so any two-atom molecule with both diagonals
                // 8 matches. The result fills indices 0 to 2 although NN is 2.
                if (MB.MMG[0][0] == 8 && MB.MMG[1][1] == 8)//es
                {
                    MB.TFNUM[104] = 1;
                    MB.TFNUM[172] = 2;
                    MB.MMF[0][0] = 104;
                    MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 172;
                    MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    MB.MMF[2][2] = 172;
                    MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 1; MB.MMF[2][0] = 1;
                    no = 3;
                    return 0;
                }
            }
            // Single-atom molecules are chosen by the MMG diagonal alone. At most one test can
            // match, since each checks a different value. If none matches, TFNUM stays all zero
            // and 0 is still returned.
            if (MB.NN == 1)
            {
                if (MB.MMG[0][0] == 6)//es
                {
                    MB.TFNUM[1] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 1; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 7)//f
                {
                    MB.TFNUM[38] = 1; MB.TFNUM[169] = 1;
                    MB.MMF[0][0] = 38; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 169; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                // One atom becomes four units: code 150 at unit 0, joined with value 1 to three
                // units of code 88 numbered 1 to 3 in MMFN, with TFNUM[88] set to 3 to match.
                if (MB.MMG[0][0] == 5)//es
                {
                    MB.TFNUM[150] = 1; MB.TFNUM[88] = 3;
                    MB.MMF[0][0] = 150; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    MB.MMF[2][2] = 88; MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 1; MB.MMF[2][0] = 1;
                    MB.MMF[3][3] = 88; MB.MMFN[3] = 3;
                    MB.MMF[0][3] = 1; MB.MMF[3][0] = 1;
                    no = 4;
                }
                if (MB.MMG[0][0] == 8)//al
                {
                    MB.TFNUM[27] = 1; MB.TFNUM[168] = 1;
                    MB.MMF[0][0] = 27; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 168; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 15)//es
                {
                    MB.TFNUM[149] = 1; MB.TFNUM[88] = 3;
                    MB.MMF[0][0] = 149; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    MB.MMF[2][2] = 88; MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 1; MB.MMF[2][0] = 1;
                    MB.MMF[3][3] = 88; MB.MMFN[3] = 3;
                    MB.MMF[0][3] = 1; MB.MMF[3][0] = 1;
                    no = 4;
                }
                // Same scheme with five units: code 137 at unit 0 and four units of code 138
                // numbered 1 to 4.
                if (MB.MMG[0][0] == 14)//es
                {
                    MB.TFNUM[137] = 1; MB.TFNUM[138] = 4;
                    MB.MMF[0][0] = 137; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 138; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    MB.MMF[2][2] = 138; MB.MMFN[2] = 2;
                    MB.MMF[0][2] = 1; MB.MMF[2][0] = 1;
                    MB.MMF[3][3] = 138; MB.MMFN[3] = 3;
                    MB.MMF[0][3] = 1; MB.MMF[3][0] = 1;
                    MB.MMF[4][4] = 138; MB.MMFN[4] = 4;
                    MB.MMF[0][4] = 1; MB.MMF[4][0] = 1;
                    no = 5;
                }
                if (MB.MMG[0][0] == 16)//f
                {
                    MB.TFNUM[46] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 46; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 9)//CHCl3
                {
                    MB.TFNUM[89] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 89; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 17)//f
                {
                    MB.TFNUM[90] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 90; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 35)//f
                {
                    MB.TFNUM[91] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 91; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                if (MB.MMG[0][0] == 53)//f
                {
                    MB.TFNUM[92] = 1; MB.TFNUM[88] = 1;
                    MB.MMF[0][0] = 92; MB.MMFN[0] = 1;
                    MB.MMF[1][1] = 88; MB.MMFN[1] = 1;
                    MB.MMF[0][1] = 1; MB.MMF[1][0] = 1;
                    no = 2;
                }
                return 0;
            }

            // check_FG stores an RCC sum in MB.afail itself; this assignment replaces that sum
            // with the coded value it returns.
            MB.afail = check_FG();

            //polyアルコール、ポリエーテル等含む

            int aFail = 0;
            // Only codes 1 to 9 are kept in aFail, which by check_FG's encoding means every
            // leftover atom has diagonal 105. A return of 11 or more, meaning other atoms were
            // left, leaves aFail at 0.
            if ((MB.afail > 0) && (MB.afail < 10)) aFail = MB.afail;
            MB.totalFG = 0;
            // Index 0 of TFNUM is skipped, and only positive counts are added.
            for (int i = 1; i < MB.TF; i++)
            {
                if (MB.TFNUM[i] > 0)
                    MB.totalFG = MB.totalFG + MB.TFNUM[i];
            }

            // HCnum adds the counts of a fixed set of group codes. It is taken from the check_FG
            // results and is not recomputed after MB2nd.
            MB.HCnum = MB.TFNUM[1] + MB.TFNUM[2] + MB.TFNUM[3]
                        + MB.TFNUM[4] + MB.TFNUM[11] + MB.TFNUM[12]
                        + MB.TFNUM[13] + MB.TFNUM[16] + MB.TFNUM[17]
                        + MB.TFNUM[18] + MB.TFNUM[19] + MB.TFNUM[20]
                        + MB.TFNUM[21] + MB.TFNUM[22] + MB.TFNUM[23]
                        + MB.TFNUM[24] + MB.TFNUM[25] + MB.TFNUM[26]
                        + MB.TFNUM[110] + MB.TFNUM[128] + MB.TFNUM[129];
            // aFail is 0 both when nothing was left over and when check_FG returned 11 or more, so
            // a single group overrides either case. For example, a return of 12 with totalFG 1
            // becomes -4000.
            if (MB.totalFG == 1 && aFail == 0)
                MB.afail = -4000;//1官能基のみ

            //官能基種類によるモデル化

            int ii = 0;
            // Runs at most no passes. Each pass finds the first unit with a zero diagonal and
            // rotates it to the last position. With no = 4 and diagonals 5,0,7,0, the first pass
            // gives 5,7,0,0, and later passes only reorder the zero units among themselves.
            while (true)
            {
                ii++;
                if (ii > no) break;
                for (int i = 0; i < no; i++)
                {
                    if (MB.MMF[i][i] == 0)
                    {
                        makeMMF(i);
                        // The goto leaves the inner for after one rotation, so each while pass
                        // calls makeMMF at most once and rescans from index 0.
                        goto end_rr;
                    }
                }
            end_rr:;
            }
            // NNF becomes the index of the first unit whose MMFN is not positive, which counts the
            // leading numbered units. If every entry up to MaxAtomYMB is positive, NNF keeps its
            // previous value.
            for (int i = 0; i < MB.MaxAtomYMB; i++)
            {
                if (MB.MMFN[i] <= 0)
                {
                    MB.NNF = i;
                    break;
                }
            }
            // MMFu and MMFNu hold a working copy of the first NNF units; Check_Ring3D reads MMFu,
            // not MMF.
            for (int i = 0; i < MB.NNF; i++)
            {
                for (int j = 0; j < MB.NNF; j++)
                    MB.MMFu[i][j] = MB.MMF[i][j];
                MB.MMFNu[i] = MB.MMFN[i];
            }


            //その他の処理(small FG)
            OtherJob OOtherJob = new OtherJob();
            // MB2nd runs on the rotated MMF, so totalFG is summed again below and the copy is
            // refreshed. NNF is not recomputed, so the refreshed copy covers the same number of
            // units.
            OOtherJob.MB2nd();

            MB.totalFG = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                if (MB.TFNUM[i] > 0)
                    MB.totalFG = MB.totalFG + MB.TFNUM[i];
            }

            for (int i = 0; i < MB.NNF; i++)
            {
                for (int j = 0; j < MB.NNF; j++)
                    MB.MMFu[i][j] = MB.MMF[i][j];
                MB.MMFNu[i] = MB.MMFN[i];
            }

            //立体障害を考慮した交差項の作成

            MB.CTcount[1] = 0;
            // CTcount 1 to 8 are cleared before CrossTerm fills them; index 0 is left as is.
            MB.CTcount[2] = 0;
            MB.CTcount[3] = 0;
            MB.CTcount[4] = 0;
            MB.CTcount[5] = 0;
            MB.CTcount[6] = 0;
            MB.CTcount[7] = 0;
            MB.CTcount[8] = 0;
            OtherJob OOtherJob2 = new OtherJob();
            OOtherJob2.CrossTerm();
            // Each CT3HB entry k adds counter k to counter k+4; for example, CT3HB[2] is
            // CTcount[2] plus CTcount[6].
            MB.CT3HB[1] = MB.CTcount[1] + MB.CTcount[5];
            MB.CT3HB[2] = MB.CTcount[2] + MB.CTcount[6];
            MB.CT3HB[3] = MB.CTcount[3] + MB.CTcount[7];
            MB.CT3HB[4] = MB.CTcount[4] + MB.CTcount[8];

            // checkpoly runs only when check_FG left just diagonal-105 atoms, the 1 to 9 range
            // kept in aFail.
            if (aFail > 0)
            {
                OtherJob oohh = new OtherJob();
                oohh.checkpoly();
            }

            // MSSS was zeroed by initialze, so MaSd receives zeros for the first no atoms unless a
            // pass after initialze wrote MSSS.
            for (int i = 0; i < no; i++)
                MB.MaSd[i] = MB.MSSS[i];

            // Returns the check_FG code (0, 1 to 9, or 11 and up) or -4000 for a single group,
            // unless a called pass changed MB.afail.
            return (MB.afail);
        }

        /// <summary>
        /// Returns 1 when the group code on the MMFu diagonal for unit aa is in a fixed list of
        /// codes, and 0 otherwise. aa must be below NNF for the value to come from the latest copy.
        /// </summary>
        public int Check_Ring3D(int aa)
        {
            if (MB.MMFu[aa][aa] == 11 || MB.MMFu[aa][aa] == 14 || MB.MMFu[aa][aa] == 24
                || MB.MMFu[aa][aa] == 110 || MB.MMFu[aa][aa] == 129 || MB.MMFu[aa][aa] == 31
                || MB.MMFu[aa][aa] == 102 || MB.MMFu[aa][aa] == 33
                || MB.MMFu[aa][aa] == 166 || MB.MMFu[aa][aa] == 37
                || MB.MMFu[aa][aa] == 162 || MB.MMFu[aa][aa] == 40
                || MB.MMFu[aa][aa] == 164 || MB.MMFu[aa][aa] == 48 || MB.MMFu[aa][aa] == 105
                || MB.MMFu[aa][aa] == 54 || MB.MMFu[aa][aa] == 58 || MB.MMFu[aa][aa] == 60
                || MB.MMFu[aa][aa] == 50
                || MB.MMFu[aa][aa] == 51
                || MB.MMFu[aa][aa] == 108
                || MB.MMFu[aa][aa] == 106 || MB.MMFu[aa][aa] == 144
                || MB.MMFu[aa][aa] == 145 || MB.MMFu[aa][aa] == 146
                || MB.MMFu[aa][aa] == 158 || MB.MMFu[aa][aa] == 74
                || MB.MMFu[aa][aa] == 116 || MB.MMFu[aa][aa] == 115
                || MB.MMFu[aa][aa] == 113 || MB.MMFu[aa][aa] == 111
                || MB.MMFu[aa][aa] == 63 || MB.MMFu[aa][aa] == 65
                || MB.MMFu[aa][aa] == 66 || MB.MMFu[aa][aa] == 67
                || MB.MMFu[aa][aa] == 123 || MB.MMFu[aa][aa] == 124
                || MB.MMFu[aa][aa] == 125 || MB.MMFu[aa][aa] == 126
                || MB.MMFu[aa][aa] == 141 || MB.MMFu[aa][aa] == 11
                || MB.MMFu[aa][aa] == 14 || MB.MMFu[aa][aa] == 24 || MB.MMFu[aa][aa] == 110
                || MB.MMFu[aa][aa] == 142 || MB.MMFu[aa][aa] == 143 || MB.MMFu[aa][aa] == 12
                || MB.MMFu[aa][aa] == 13 || MB.MMFu[aa][aa] == 15 || MB.MMFu[aa][aa] == 42 || MB.MMFu[aa][aa] == 140
                || MB.MMFu[aa][aa] == 56
                || MB.MMFu[aa][aa] == 114
                || MB.MMFu[aa][aa] == 159)
                return 1;
            return 0;
        }
            
        //各変数の初期値を設定
        private void initialze()
        {
            // Per-atom tables are cleared across all MaxAtomYMB slots, not only NN, so entries
            // from a larger previous molecule do not remain in these tables. MMFu, MMFNu, NNF and
            // CTcount are not cleared here.
            for (int i = 0; i < MB.MaxAtomYMB; i++)
            {
                MB.RC[i] = 0.0;
                MB.RCC[i] = 0;
                MB.MSSS[i] = 0;
                MB.MMFN[i] = 0;
                for (int j = 0; j < MB.MaxAtomYMB; j++)
                    MB.MMF[i][j] = 0;
            }
            MB.afail = 0;
            MB.length = 0;
            MB.MR = 0;
            MB.Mem3Ring = 0;
            MB.Mem4Ring = 0;
            MB.Ring2P = 0;
            MB.Ring34 = 0;
            // The per-code counters TFNUM and TFC are cleared over all TF codes, index 0 included.
            for (int i = 0; i < MB.TF; i++)
            {
                MB.TFNUM[i] = 0;
                MB.TFC[i] = 0;
            }
        }

        //官能基分子の行列(MMF)の変形
        private void makeMMF(int i)
        {

            // Moves unit i to position NN-1 and shifts units i+1 to NN-1 down by one. The same
            // permutation is applied to columns, then rows, then MMFN. With NN 4 and i 1, the
            // order becomes 0, 2, 3, 1, and the old MMF[1][1] ends at MMF[3][3].
            int[] ss = new int[MB.MaxAtomYMB];
            int rr;
            for (int j = 0; j < MB.NN; j++)
            {
                ss[j] = MB.MMF[j][i];
            }

            for (int k = i; k < (MB.NN - 1); k++)
            {
                for (int j = 0; j < MB.NN; j++)
                {
                    MB.MMF[j][k] = MB.MMF[j][k + 1];
                }
            }
            for (int j = 0; j < MB.NN; j++)
            {
                MB.MMF[j][MB.NN - 1] = ss[j];
            }

            // Row i is taken after the column rotation, so its diagonal entry, now in column NN-1,
            // lands at [NN-1][NN-1].
            for (int j = 0; j < MB.NN; j++)
            {
                ss[j] = MB.MMF[i][j];
            }

            for (int k = i; k < (MB.NN - 1); k++)
            {
                for (int j = 0; j < MB.NN; j++)
                {
                    MB.MMF[k][j] = MB.MMF[k + 1][j];
                }
            }
            for (int j = 0; j < MB.NN; j++)
            {
                MB.MMF[MB.NN - 1][j] = ss[j];
            }

            //官能基行列の変形
            rr = MB.MMFN[i];
            // MMFN gets the same rotation, so each unit keeps its ordinal number.
            for (int k = i; k < (MB.NN - 1); k++)
            {
                MB.MMFN[k] = MB.MMFN[k + 1];
            }
            MB.MMFN[MB.NN - 1] = rr;

        }


        /// <summary>
        /// One isType instance serves every recognizer call in check_FG, so any state it holds
        /// carries from one recognizer to the next.
        /// </summary>
        isType isT = new isType();

        //官能基行列の認識
        private int check_FG()
        {

            // Each recognizer is called again while it returns 1, and the loop moves on at the
            // first other value; isResOS, isResOScc and isOtherres are called once. The order is
            // fixed, so each recognizer runs only after every earlier one has finished.
            OtherJob OOO = new OtherJob();
            int t = 1;
            //6員環PolyXの認識；1官能基
            while (t == 1)
                t = OOO.isPolyX();
            //ポリアルコールの認識；1官能基
            //vicinalジオール-3つ以上の連続したOH
            t = 1;
            while (t == 1)
                t = isT.isResNNN();
            isT.isResOS();
            t = 1;
            while (t == 1)
                t = isT.isResNH();
            t = 1;
            while (t == 1)
                t = isT.isRes2PRing();
            t = 1;
            while (t == 1)
                t = isT.isRes2PRingB();
            t = 1;
            while (t == 1)
                t = isT.isRescc();
            t = 1;
            while (t == 1)
                t = isT.isRes4();
            t = 1;
            while (t == 1)
                t = isT.isRescccc();
            t = 1;
            while (t == 1)
                t = isT.isResC6();
            t = 1;
            while (t == 1)
                t = isT.isPh();
            isT.isResOScc();
            t = 1;
            while (t == 1)
                t = isT.isResNHcc();
            isT.isOtherres();
            t = 1;
            while (t == 1)
                t = isT.isPDO();
            t = 1;
            while (t == 1)
                t = isT.isPB();
            t = 1;
            while (t == 1)
                t = isT.isSI();
            t = 1;
            while (t == 1)
                t = isT.isCF2Cl();
            t = 1;
            while (t == 1)
                t = isT.isCFCl2();
            t = 1;
            while (t == 1)
                t = isT.isCHFCl();
            t = 1;
            while (t == 1)
                t = isT.isCFCl();
            t = 1;
            while (t == 1)
                t = isT.isC2F5();
            t = 1;
            while (t == 1)
                t = isT.isC2F4H();
            t = 1;
            while (t == 1)
                t = isT.isCF3();
            t = 1;
            while (t == 1)
                t = isT.isCHF2();
            t = 1;
            while (t == 1)
                t = isT.isCF2();
            t = 1;
            while (t == 1)
                t = isT.isCH2F();
            t = 1;
            while (t == 1)
                t = isT.isCHF();
            t = 1;
            while (t == 1)
                t = isT.isCF();
            t = 1;
            while (t == 1)
                t = isT.isCCl3();
            t = 1;
            while (t == 1)
                t = isT.isCHCl2();
            t = 1;
            while (t == 1)
                t = isT.isCCl2();
            t = 1;
            while (t == 1)
                t = isT.isCH2Cl();
            t = 1;
            while (t == 1)
                t = isT.isCHCl();
            t = 1;
            while (t == 1)
                t = isT.isCCl();
            t = 1;
            while (t == 1)
                t = isT.isCFCBI();
            t = 1;
            while (t == 1)
                t = isT.isCDS();
            t = 1;
            while (t == 1)
                t = isT.isSanmu();
            t = 1;
            while (t == 1)
                t = isT.isNO2();
            t = 1;
            while (t == 1)
                t = isT.isCDO();
            t = 1;
            while (t == 1)
                t = isT.isAmin();
            t = 1;
            while (t == 1)
                t = isT.isSulf();
            t = 1;
            while (t == 1)
                t = isT.isO();
            t = 1;
            while (t == 1)
                t = isT.isAlcoh();
            t = 1;
            while (t == 1)
                t = isT.isOlefine();
            t = 1;
            while (t == 1)
                t = isT.isBigC();
            t = 1;
            while (t == 1)
                t = isT.isMedC();
            t = 1;
            while (t == 1)
                t = isT.isCH2();
            t = 1;
            while (t == 1)
                t = isT.isCHC();


            // Atoms whose MMG diagonal is 11, 20, 12, 3, 13 or 19 are then excluded from the
            // leftover count, whatever the recognizers did.
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 11)
                    MB.RCC[i] = 0;//XCH3　C-不飽和系のメチル基をカウントしない
                if (MB.MMG[i][i] == 20)
                    MB.RCC[i] = 0;//I　C-不飽和系のヨード基をカウントしない
                if (MB.MMG[i][i] == 12)
                    MB.RCC[i] = 0;//XCH2　C-不飽和系の*2基をカウントしない
                if (MB.MMG[i][i] == 3)
                    MB.RCC[i] = 0;//XCH　C-不飽和系の*3基をカウントしない
                if (MB.MMG[i][i] == 13)
                    MB.RCC[i] = 0;//X3C-arom　C-不飽和系の <3 基をカウントしない
                if (MB.MMG[i][i] == 19)
                    MB.RCC[i] = 0;//　Br　C-不飽和系のBr基をカウントしない
            }

            // MB.afail holds the RCC sum over non-105 atoms only until start_ana overwrites it
            // with this method's return value.
            MB.afail = 0;
            for (int i = 0; i < MB.NN; i++)
                if (MB.MMG[i][i] != 105)
                    MB.afail = MB.afail + MB.RCC[i];

            // a counts non-105 atoms with positive RCC, and b counts atoms with diagonal 105
            // whatever their RCC. For example, diagonals 105, 8, 6 with RCC 1, 0, 1 give a 1 and b
            // 1, so the method returns 11.
            int a = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.RCC[i] > 0 && MB.MMG[i][i] != 105)
                {
                    a = a + 1;
                }
            }
            int b = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 105)
                {
                    b = b + 1;
                }
            }

            // Encoding: only 105 atoms left (b from 1 to 9) returns b. Other atoms left returns
            // a + 10, e.g. 2 leftover atoms gives 12, whatever b is. If b is 10 or more with a = 0,
            // the result is 0.
            if (a == 0 && b > 0 && b < 10) { return b; }
            if (a > 0) { return a + 10; }
            return a;

        }
    }
}
