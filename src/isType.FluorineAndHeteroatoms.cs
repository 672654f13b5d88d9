/*
 * Pattern detectors that scan the shared atom tables in MB for one small group centred on an atom,
 * record it, and mark the atoms involved as used. MMG holds each atom's code on its diagonal and
 * link values off it, where a positive entry means two atoms are linked. A nonzero RCC entry means
 * an atom is still unclaimed, and RC, tested as 0, 1 or above 0, selects variants and the Ring2P
 * and Ring34 counters. On a match a method adds to the tally TFNUM for the group code, takes the
 * next instance number from TFC into MMFN, writes the code on the atom's MMF diagonal and zeroes
 * RCC for the claimed atoms. Atoms are tried in index order and a method stops at its first match,
 * so one call claims at most one group; whichever method reaches an atom first takes it, because
 * every test skips atoms whose RCC is zero.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Looks for an unclaimed code-6 atom with four linked atoms, two of them unclaimed code-9
        /// atoms on single links. RC[i] equal to 1 selects code 74 with a Ring2P count, and any
        /// other RC value selects code 75.
        /// </summary>
        public int isCF2()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    // count2 counts every nonzero entry in column i, including the atom's own
                    // positive diagonal code, so 5 means four linked atoms.
                    int count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    // Example: an atom linked to two code-9 atoms and two other atoms gives count2
                    // = 4 + 1 = 5, and count below reaches 2.
                    if (count2 == 5)
                    {
                        count = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            // j != i keeps the diagonal out; only single links (value 1) to code-9
                            // atoms that are still unclaimed are counted.
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                        }
                        // Only this RC == 1 variant adds to Ring2P.
                        if (count == 2 && MB.RC[i] == 1)
                        {
                            MB.TFNUM[74]++;
                            MB.RCC[i] = 0;
                            MB.TFC[74]++;
                            MB.MMF[i][i] = 74;
                            MB.MMFN[i] = MB.TFC[74];
                            MB.Ring2P++;
                            // Claims the code-9 atoms singly linked to i so that later scans skip
                            // them together with i.
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            // Returns at the first match, so any further candidate waits for
                            // another call.
                            return 1;
                        }
                        else if (count == 2)
                        {
                            // Reached for count == 2 whenever RC[i] is not 1, which includes RC
                            // values above 1.
                            MB.TFNUM[75]++;
                            MB.RCC[i] = 0;
                            MB.TFC[75]++;
                            MB.MMF[i][i] = 75;
                            MB.MMFN[i] = MB.TFC[75];
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Same scan for an atom with three linked atoms (count2 == 4), exactly one unclaimed
        /// single-linked code-9 atom and no link above 1. RC[i] equal to 1 gives code 113 plus
        /// Ring2P, RC[i] equal to 0 gives code 82.
        /// </summary>
        public int isCHF()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    int count2;
                    count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    // trval keeps the value of the last link above 1 found in index order, or 0
                    // when every link of i is single; the branches below only test whether it is
                    // 0.
                    int trval = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 1 && j != i)
                        {
                            trval = MB.MMG[j][i];
                        }
                    }
                    // Example: three single links, one of them to an unclaimed code-9 atom, give
                    // count2 = 3 + 1 = 4, count = 1 and trval = 0.
                    if (count2 == 4)
                    {
                        count = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                        }
                        // Only RC values 1 and 0 are handled; an atom with RC 2 passes the tests
                        // above but matches neither branch and the scan moves on.
                        if (count == 1 && MB.RC[i] == 1 && trval == 0)
                        {
                            MB.TFNUM[113]++;
                            MB.RCC[i] = 0;
                            MB.TFC[113]++;
                            MB.MMF[i][i] = 113;
                            MB.MMFN[i] = MB.TFC[113];
                            MB.Ring2P++;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                        else if (count == 1 && MB.RC[i] == 0 && trval == 0)
                        {
                            MB.TFNUM[82]++;
                            MB.RCC[i] = 0;
                            MB.TFC[82]++;
                            MB.MMF[i][i] = 82;
                            MB.MMFN[i] = MB.TFC[82];
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Matches an atom with two linked atoms (count2 == 3), one of them an unclaimed code-9
        /// atom on a single link, and no link above 1. Unlike the methods around it, it ignores RC
        /// and touches no ring counter; the group is code 83.
        /// </summary>
        public int isCH2F()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    int count2;
                    count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    // A link of value 2 or more to either linked atom makes trval nonzero and
                    // blocks the match.
                    int trval = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 1 && j != i)
                        {
                            trval = MB.MMG[j][i];
                        }
                    }
                    if (count2 == 3)
                    {
                        count = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                        }
                        // Example: a code-6 atom singly linked to one code-9 atom and one other
                        // atom gives count2 = 3, count = 1 and trval = 0.
                        if (count == 1 && trval == 0)
                        {
                            MB.TFNUM[83]++;
                            MB.TFC[83]++;
                            MB.MMF[i][i] = 83;
                            MB.MMFN[i] = MB.TFC[83];
                            MB.RCC[i] = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Four linked atoms (count2 == 5) with exactly one unclaimed single-linked code-9 atom: RC
        /// 1 gives code 114 and a Ring34 count, RC 0 gives code 81, other RC values give no match.
        /// Link values to the other three atoms are not checked here.
        /// </summary>
        public int isCF()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    int count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    if (count2 == 5)
                    {
                        count = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                        }
                        // Example: one code-9 atom and three other single-linked atoms give count2
                        // = 5 and count = 1, then RC[i] picks the branch.
                        if (count == 1 && MB.RC[i] == 1)
                        {
                            MB.TFNUM[114]++;
                            MB.TFC[114]++;
                            MB.MMF[i][i] = 114;
                            MB.MMFN[i] = MB.TFC[114];
                            MB.RCC[i] = 0;
                            // This variant bumps Ring34 rather than Ring2P.
                            MB.Ring34++;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                        else if (count == 1 && MB.RC[i] == 0)
                        {
                            MB.TFNUM[81]++;
                            MB.TFC[81]++;
                            MB.MMF[i][i] = 81;
                            MB.MMFN[i] = MB.TFC[81];
                            MB.RCC[i] = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Looks for an atom with exactly two unclaimed single-linked code-9 atoms in three shapes:
        /// three linked atoms with single links only (code 76), three linked atoms where a value-2
        /// link goes to an atom whose code is not 8 (code 7, with the code-9 atoms numbered as code
        /// 89), or two linked atoms with single links (code 76 plus one code-88 entry).
        /// </summary>
        public int isCHF2()
        {
            // count2 does not count links here: the loop below sets it to the code of the atom at
            // the far end of the last link above 1. It is read only together with trval == 2,
            // which means it was set for the current atom.
            int count1, count2;
            count1 = 0;
            count2 = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    // count takes the role count2 has in the other methods: nonzero column entries
                    // including the diagonal.
                    int count;
                    count = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count++;
                        }
                    }
                    int trval = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 1 && j != i)
                        {
                            trval = MB.MMG[j][i];
                            count2 = MB.MMG[j][j];
                        }
                    }
                    if (count == 4)
                    {
                        count1 = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count1++;
                            }
                        }
                        // Example: three single links, two of them to unclaimed code-9 atoms, give
                        // count = 4, count1 = 2 and trval = 0.
                        if (count1 == 2 && trval == 0)
                        {
                            MB.TFNUM[76]++;
                            MB.TFC[76]++;
                            MB.MMF[i][i] = 76;
                            MB.MMFN[i] = MB.TFC[76];
                            MB.RCC[i] = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                        else if (count1 == 2 && trval == 2 && count2 != 8)
                        {
                            // Code 7 goes on i. TFNUM[89] rises by 2 at once for the two code-9
                            // atoms, while the loop below gives each its own MMFN from TFC[89]; if
                            // TFC[89] was 3, they get 4 and 5.
                            MB.TFNUM[7]++;
                            MB.TFNUM[89] += 2;
                            MB.TFC[7]++;
                            MB.MMF[i][i] = 7;
                            MB.MMFN[i] = MB.TFC[7];
                            MB.RCC[i] = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.TFC[89]++;
                                    MB.MMF[j][j] = 89;
                                    MB.MMFN[j] = MB.TFC[89];
                                    MB.RCC[j] = 0;
                                }
                            }
                            return 1;
                        }
                    }
                    else if (count == 3)
                    {
                        // With only two linked atoms, count1 can reach 2 only when both of them
                        // are the code-9 atoms.
                        count1 = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count1++;
                            }
                        }
                        if (count1 == 2 && trval == 0)
                        {
                            MB.TFNUM[76]++;
                            // This branch differs from the first code-76 branch by this extra
                            // TFNUM[88] count and the code-88 entry written below.
                            MB.TFNUM[88]++;
                            MB.TFC[76]++;
                            MB.MMF[i][i] = 76;
                            MB.MMFN[i] = MB.TFC[76];
                            MB.RCC[i] = 0;
                            // k picks one of the code-9 neighbours to carry the code-88 entry.
                            int k = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                {
                                    MB.RCC[j] = 0;
                                    if (k == 0)
                                    {
                                        k = j;
                                    }
                                }
                            }
                            // Code 88 with MMFN 1 is written on k's MMF diagonal, and i and k are
                            // linked in MMF in both directions; MMG itself is left unchanged.
                            MB.MMF[k][k] = 88;
                            MB.MMFN[k] = 1;
                            MB.MMF[i][k] = 1;
                            MB.MMF[k][i] = 1;
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Two-atom match: an atom i with three linked atoms, two of them unclaimed code-9 atoms
        /// and one an unclaimed code-6 atom h, all on single links. h itself must have four linked
        /// atoms, two unclaimed code-9 atoms and at least one unclaimed code-6 atom. Code 69 is
        /// written on h, not on i, and both atoms plus their code-9 neighbours are claimed.
        /// </summary>
        public int isC2F4H()
        {
            int count, count1, h;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    int count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    if (count2 == 4)
                    {
                        count = 0;
                        count1 = 0;
                        // h starts at 0 but is read only after count1 == 1 shows it was set to the
                        // single code-6 neighbour.
                        h = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                            {
                                h = j;
                                count1++;
                            }
                        }
                        // Example: i linked to two code-9 atoms and one code-6 atom gives count2 =
                        // 4, count = 2 and count1 = 1, with h holding that code-6 atom's index.
                        if (count == 2 && count1 == 1)
                        {
                            int count2t = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][h] > 0)
                                {
                                    count2t++;
                                }
                            }
                            // count2t == 5 requires h to have four linked atoms, its own diagonal
                            // included.
                            if (count2t == 5)
                            {
                                count = 0;
                                count1 = 0;
                                for (int j = 0; j < MB.NN; j++)
                                {
                                    if (j != h && MB.MMG[j][h] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                                    {
                                        count++;
                                    }
                                    if (j != h && MB.MMG[j][h] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                    {
                                        count1++;
                                    }
                                }
                                // With two of h's four linked atoms being code-9, count1 >= 1
                                // accepts one or two unclaimed single-linked code-6 atoms among
                                // the rest.
                                if (count == 2 && count1 >= 1)
                                {
                                    MB.TFNUM[69]++;
                                    MB.TFC[69]++;
                                    MB.MMF[h][h] = 69;
                                    MB.MMFN[h] = MB.TFC[69];
                                    // Claims i and its code-9 atoms first, then h and its code-9
                                    // atoms, so none of them is matched again.
                                    MB.RCC[i] = 0;
                                    for (int j = 0; j < MB.NN; j++)
                                    {
                                        if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                        {
                                            MB.RCC[j] = 0;
                                        }
                                    }
                                    MB.RCC[h] = 0;
                                    for (int j = 0; j < MB.NN; j++)
                                    {
                                        if (MB.MMG[j][h] == 1 && MB.MMG[j][j] == 9)
                                        {
                                            MB.RCC[j] = 0;
                                        }
                                    }
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Same two-atom pattern as isC2F4H, except that i must have four linked atoms, three of
        /// them unclaimed code-9 atoms; the group is recorded as code 68 on h.
        /// </summary>
        public int isC2F5()
        {
            int count, count1, h;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                {
                    int count2 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0)
                        {
                            count2++;
                        }
                    }
                    if (count2 == 5)
                    {
                        count = 0;
                        count1 = 0;
                        h = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                            {
                                count++;
                            }
                            if (j != i && MB.MMG[j][i] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                            {
                                h = j;
                                count1++;
                            }
                        }
                        // Example: i linked to three code-9 atoms and h gives count2 = 5, count =
                        // 3 and count1 = 1; h linked to two code-9 atoms, i and one more atom then
                        // gives count2t = 5 and count = 2.
                        if (count == 3 && count1 == 1)
                        {
                            int count2t = 0;
                            for (int j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][h] > 0)
                                {
                                    count2t++;
                                }
                            }
                            if (count2t == 5)
                            {
                                count = 0;
                                count1 = 0;
                                for (int j = 0; j < MB.NN; j++)
                                {
                                    if (j != h && MB.MMG[j][h] == 1 && MB.MMG[j][j] == 9 && MB.RCC[j] != 0)
                                    {
                                        count++;
                                    }
                                    if (j != h && MB.MMG[j][h] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                    {
                                        count1++;
                                    }
                                }
                                if (count == 2 && count1 >= 1)
                                {
                                    MB.TFNUM[68]++;
                                    MB.TFC[68]++;
                                    MB.MMF[h][h] = 68;
                                    MB.MMFN[h] = MB.TFC[68];
                                    MB.RCC[i] = 0;
                                    for (int j = 0; j < MB.NN; j++)
                                    {
                                        if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 9)
                                        {
                                            MB.RCC[j] = 0;
                                        }
                                    }
                                    MB.RCC[h] = 0;
                                    for (int j = 0; j < MB.NN; j++)
                                    {
                                        if (MB.MMG[j][h] == 1 && MB.MMG[j][j] == 9)
                                        {
                                            MB.RCC[j] = 0;
                                        }
                                    }
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// For an unclaimed code-8 atom i, looks for an unclaimed code-7 atom j linked to it with
        /// value 2 and a second unclaimed code-8 atom k singly linked to j and to nothing else. If
        /// a further unclaimed code-8 atom h is linked to j, the four atoms form code 134, recorded
        /// on h; otherwise the three form code 45, recorded on j.
        /// </summary>
        public int isNO2()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 8 && MB.RCC[i] != 0)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 7 && MB.RCC[j] != 0)
                        {
                            for (int k = 0; k < MB.NN; k++)
                            {
                                // count counts nonzero entries in row k, its diagonal included, so
                                // count == 2 means k has exactly one linked atom; it is computed
                                // for every k before the test.
                                int count = 0;
                                for (int h = 0; h < MB.NN; h++)
                                {
                                    if (MB.MMG[k][h] > 0)
                                    {
                                        count++;
                                    }
                                }
                                if (k != i && MB.MMG[k][j] == 1 && MB.MMG[k][k] == 8 && MB.RCC[k] != 0 && count == 2)
                                {
                                    for (int h = 0; h < MB.NN; h++)
                                    {
                                        // h must differ from i and k and may be linked to j with
                                        // any positive value.
                                        if (k != i && h != i && h != k && MB.MMG[h][j] >= 1 && MB.MMG[h][h] == 8 && MB.RCC[h] != 0)
                                        {
                                            MB.TFNUM[134]++;
                                            MB.TFC[134]++;
                                            MB.MMF[h][h] = 134;
                                            MB.MMFN[h] = MB.TFC[134];
                                            MB.RCC[i] = 0;
                                            MB.RCC[j] = 0;
                                            MB.RCC[k] = 0;
                                            MB.RCC[h] = 0;
                                            return 1;
                                        }
                                    }
                                    // Reached when no such h exists; only i, j and k are claimed.
                                    MB.TFNUM[45]++;
                                    MB.TFC[45]++;
                                    MB.MMF[j][j] = 45;
                                    MB.MMFN[j] = MB.TFC[45];
                                    MB.RCC[i] = 0;
                                    MB.RCC[j] = 0;
                                    MB.RCC[k] = 0;
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// For each unclaimed code-16 atom i, the first atom j in index order linked to it with
        /// value 2 decides the result: two unclaimed code-8 partners give code 127, one gives code
        /// 52, and any other value-2 partner gives code 119. Each case adds to Ring2P when RC[i] is
        /// above 0.
        /// </summary>
        public int isCDS()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 16 && MB.RCC[i] != 0)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0)
                        {
                            // Searches for a second unclaimed code-8 atom with a value-2 link to
                            // i; if found, all three atoms are claimed.
                            for (int k = 0; k < MB.NN; k++)
                            {
                                if (j != k && MB.MMG[k][i] == 2 && MB.MMG[k][k] == 8 && MB.RCC[k] != 0)
                                {
                                    MB.TFNUM[127]++;
                                    MB.TFC[127]++;
                                    MB.MMF[i][i] = 127;
                                    MB.MMFN[i] = MB.TFC[127];
                                    MB.RCC[i] = 0;
                                    MB.RCC[j] = 0;
                                    MB.RCC[k] = 0;
                                    if (MB.RC[i] > 0)
                                    {
                                        MB.Ring2P++;
                                    }
                                    return 1;
                                }
                            }
                        }
                        // Same test as above, reached only when no second code-8 partner was
                        // found.
                        if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0)
                        {
                            MB.TFNUM[52]++;
                            MB.TFC[52]++;
                            MB.MMF[i][i] = 52;
                            MB.MMFN[i] = MB.TFC[52];
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            if (MB.RC[i] > 0)
                            {
                                MB.Ring2P++;
                            }
                            return 1;
                        }
                        // The code-6 case and the else branch have the same effect, and only i is
                        // claimed, so j stays available to other methods. A value-2 partner that
                        // is a claimed code-8 atom also ends here, and since the method returns at
                        // once, a code-8 partner at a higher index is never examined.
                        if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 6)
                        {
                            MB.TFNUM[119]++;
                            MB.TFC[119]++;
                            MB.MMF[i][i] = 119;
                            MB.MMFN[i] = MB.TFC[119];
                            if (MB.RC[i] > 0)
                            {
                                MB.Ring2P++;
                            }
                            MB.RCC[i] = 0;
                            return 1;
                        }
                        else if (MB.MMG[j][i] == 2)
                        {
                            MB.TFNUM[119]++;
                            MB.TFC[119]++;
                            MB.MMF[i][i] = 119;
                            MB.MMFN[i] = MB.TFC[119];
                            MB.RCC[i] = 0;
                            if (MB.RC[i] > 0)
                            {
                                MB.Ring2P++;
                            }
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// For an unclaimed code-15 atom i, finds an unclaimed code-8 atom j linked with value 2
        /// and records code 133 on i. count1 counts nonzero entries in row i including the
        /// diagonal; 4 adds one code-88 entry in j's MMF slot, 3 adds a second in slot MB.NN, and 2
        /// a third in slot MB.NN + 1, each raising TFNUM[88] to match.
        /// </summary>
        public int isPDO()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 15 && MB.RCC[i] != 0)
                {
                    // Example: i with one value-2 link and two single links has count1 = 3 + 1 =
                    // 4, so one code-88 entry is written.
                    int count1 = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[i][j] > 0)
                        {
                            count1++;
                        }
                    }
                    for (int j = 0; j < MB.NN; j++)
                    {
                        // A count1 outside 2 to 5 matches none of the branches, and the scan moves
                        // on to the next j and then the next atom.
                        if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0 && count1 == 5)
                        {
                            MB.TFNUM[133]++;
                            MB.TFC[133]++;
                            MB.MMF[i][i] = 133;
                            MB.MMFN[i] = MB.TFC[133];
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            return 1;
                        }
                        else if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0 && count1 == 4)
                        {
                            MB.TFNUM[133]++;
                            MB.TFNUM[88]++;
                            MB.TFC[133]++;
                            MB.MMF[i][i] = 133;
                            MB.MMFN[i] = MB.TFC[133];
                            // Code 88 with MMFN 1 is written on j's own MMF diagonal, and i and j
                            // are linked in MMF in both directions.
                            MB.MMF[j][j] = 88;
                            MB.MMFN[j] = 1;
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            return 1;
                        }
                        else if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0 && count1 == 3)
                        {
                            MB.TFNUM[133]++;
                            MB.TFNUM[88] += 2;
                            MB.TFC[133]++;
                            MB.MMF[i][i] = 133;
                            MB.MMFN[i] = MB.TFC[133];
                            MB.MMF[j][j] = 88;
                            MB.MMFN[j] = 1;
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            // Further implied hydrogens are written into the slots that follow the
                            // last atom, MB.NN and MB.NN + 1, which belong to no atom. MMF and
                            // MMFN have rows up to MaxAtomYMB + 1 for them.
                            MB.MMF[MB.NN][MB.NN] = 88;
                            MB.MMFN[MB.NN] = 2;
                            MB.MMF[i][MB.NN] = 1;
                            MB.MMF[MB.NN][i] = 1;
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            return 1;
                        }
                        else if (MB.MMG[j][i] == 2 && MB.MMG[j][j] == 8 && MB.RCC[j] != 0 && count1 == 2)
                        {
                            MB.TFNUM[133]++;
                            MB.TFNUM[88] += 3;
                            MB.TFC[133]++;
                            MB.MMF[i][i] = 133;
                            MB.MMFN[i] = MB.TFC[133];
                            MB.MMF[j][j] = 88;
                            MB.MMFN[j] = 1;
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            MB.MMF[MB.NN][MB.NN] = 88;
                            MB.MMFN[MB.NN] = 2;
                            MB.MMF[i][MB.NN] = 1;
                            MB.MMF[MB.NN][i] = 1;
                            // The third entry uses the second spare slot, MB.NN + 1, again with
                            // MMFN 2.
                            MB.MMF[MB.NN + 1][MB.NN + 1] = 88;
                            MB.MMFN[MB.NN + 1] = 2;
                            MB.MMF[i][MB.NN + 1] = 1;
                            MB.MMF[MB.NN + 1][i] = 1;
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Two passes. The first handles only a two-atom table in which both atoms are code 5 and
        /// singly linked. The second records the first unclaimed code-15 atom as code 149, or
        /// code-5 atom as code 150, and adds code-88 counts from the total of its link values.
        /// </summary>
        public int isPB()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 5 && MB.RCC[i] != 0)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        // MB.NN == 2 limits this branch to a table holding just the two code-5
                        // atoms.
                        if (MB.MMG[i][j] == 1 && MB.MMG[j][j] == 5 && MB.NN == 2)
                        {
                            // TFNUM[150] and TFNUM[88] are set to 2 and 4 rather than incremented,
                            // and Ring2P rises by 2.
                            MB.TFNUM[150] = 2;
                            MB.Ring2P++;
                            MB.Ring2P++;
                            MB.TFNUM[88] = 4;
                            MB.TFC[150]++;
                            // TFC[150] is advanced once per atom, so the two atoms get consecutive
                            // MMFN numbers.
                            MB.MMF[i][i] = 150;
                            MB.MMFN[i] = MB.TFC[150];
                            MB.TFC[150]++;
                            MB.MMF[j][j] = 150;
                            MB.MMFN[j] = MB.TFC[150];
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            // The four code-88 entries go in slots j + 1 to j + 4, the first two
                            // linked to i and the last two to j; with i = 0 and j = 1 they fill
                            // slots 2 to 5.
                            MB.MMF[j + 1][j + 1] = 88;
                            MB.MMFN[j + 1] = 1;
                            MB.MMF[i][j + 1] = 1;
                            MB.MMF[j + 1][i] = 1;
                            MB.MMF[j + 2][j + 2] = 88;
                            MB.MMFN[j + 2] = 1;
                            MB.MMF[i][j + 2] = 1;
                            MB.MMF[j + 2][i] = 1;
                            MB.MMF[j + 3][j + 3] = 88;
                            MB.MMFN[j + 3] = 1;
                            MB.MMF[j][j + 3] = 1;
                            MB.MMF[j + 3][j] = 1;
                            MB.MMF[j + 4][j + 4] = 88;
                            MB.MMFN[j + 4] = 1;
                            MB.MMF[j][j + 4] = 1;
                            MB.MMF[j + 4][j] = 1;
                            MB.RCC[i] = 0;
                            MB.RCC[j] = 0;
                            // This branch returns 0 even though it has recorded a match.
                            return 0;
                        }
                    }
                }
            }
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 15 && MB.RCC[i] != 0)
                {
                    // count is the sum of row i's link values plus 1, so a double link adds 2;
                    // three single links give 3 + 1 = 4.
                    count = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[i][j] > 0 && j != i)
                        {
                            count += MB.MMG[i][j];
                        }
                    }
                    count++;
                    // Totals of 4, 5 and 6 add no code-88 count; 3, 2 and 1 add 1, 2 and 3 to
                    // TFNUM[88]. A total of 7 or more matches no branch and leaves the atom
                    // unclaimed.
                    if (count == 6)
                    {
                        MB.TFNUM[149] += 1;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 5)
                    {
                        MB.TFNUM[149] += 1;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 4)
                    {
                        MB.TFNUM[149] += 1;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 3)
                    {
                        MB.TFNUM[149]++;
                        MB.TFNUM[88] += 1;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 2)
                    {
                        MB.TFNUM[149]++;
                        MB.TFNUM[88] += 2;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 1)
                    {
                        // With no links the total is 1, and TFNUM[88] rises by 3 over these two
                        // statements.
                        MB.TFNUM[149]++;
                        MB.TFNUM[88]++;
                        MB.TFNUM[88] += 2;
                        MB.TFC[149] += 1;
                        MB.MMF[i][i] = 149;
                        MB.MMFN[i] = MB.TFC[149];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                }
                // Runs for the same i after the code-15 test; an atom has one diagonal code, so at
                // most one of the two blocks applies.
                if (MB.MMG[i][i] == 5 && MB.RCC[i] != 0)
                {
                    // Same total plus 1: 4 adds no code-88 count and bumps Ring34 when RC[i] is
                    // above 0, 3 adds one and bumps Ring2P for such an atom, 2 and 1 add two and
                    // three with no ring counter, and 5 or more matches nothing.
                    count = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[i][j] > 0 && j != i)
                        {
                            count += MB.MMG[i][j];
                        }
                    }
                    count++;
                    if (count == 4)
                    {
                        MB.TFNUM[150]++;
                        MB.TFC[150]++;
                        MB.MMF[i][i] = 150;
                        MB.MMFN[i] = MB.TFC[150];
                        MB.RCC[i] = 0;
                        if (MB.RC[i] > 0)
                        {
                            MB.Ring34++;
                        }
                        return 1;
                    }
                    else if (count == 3)
                    {
                        MB.TFNUM[150]++;
                        MB.TFNUM[88]++;
                        MB.TFC[150]++;
                        MB.MMF[i][i] = 150;
                        MB.MMFN[i] = MB.TFC[150];
                        MB.RCC[i] = 0;
                        if (MB.RC[i] > 0)
                        {
                            MB.Ring2P++;
                        }
                        return 1;
                    }
                    else if (count == 2)
                    {
                        MB.TFNUM[150]++;
                        MB.TFNUM[88] += 1;
                        MB.TFNUM[88] += 1;
                        MB.TFC[150] += 1;
                        MB.MMF[i][i] = 150;
                        MB.MMFN[i] = MB.TFC[150];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 1)
                    {
                        MB.TFNUM[150]++;
                        MB.TFNUM[88]++;
                        MB.TFNUM[88] += 1;
                        MB.TFNUM[88] += 1;
                        MB.TFC[150] += 1;
                        MB.MMF[i][i] = 150;
                        MB.MMFN[i] = MB.TFC[150];
                        MB.RCC[i] = 0;
                        return 1;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Records the first unclaimed code-14 atom as code 137, with count as the sum of column
        /// i's link values plus 1. Totals 5, 4, 3 and 2 add 0, 1, 2 and 3 to TFNUM[138], which gets
        /// no TFC or MMF entry of its own.
        /// </summary>
        public int isSI()
        {
            int count;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 14 && MB.RCC[i] != 0)
                {
                    // Example: two single links and one double link give 1 + 1 + 2 + 1 = 5, the
                    // branch with no TFNUM[138] count.
                    count = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][i] > 0 && j != i)
                        {
                            count += MB.MMG[j][i];
                        }
                    }
                    count++;
                    // Totals 5 and 4 bump Ring34 when RC[i] is above 0, total 3 bumps Ring2P, and
                    // total 2 bumps neither; a total of 1, or of 6 and above, matches nothing and
                    // the scan moves on.
                    if (count == 5)
                    {
                        MB.TFNUM[137]++;
                        MB.TFC[137]++;
                        MB.MMF[i][i] = 137;
                        MB.MMFN[i] = MB.TFC[137];
                        MB.RCC[i] = 0;
                        if (MB.RC[i] > 0)
                        {
                            MB.Ring34++;
                        }
                        return 1;
                    }
                    else if (count == 4)
                    {
                        MB.TFNUM[137]++;
                        MB.TFC[137]++;
                        MB.MMF[i][i] = 137;
                        MB.MMFN[i] = MB.TFC[137];
                        MB.TFNUM[138]++;
                        MB.RCC[i] = 0;
                        if (MB.RC[i] > 0)
                        {
                            MB.Ring34++;
                        }
                        return 1;
                    }
                    else if (count == 3)
                    {
                        MB.TFNUM[137]++;
                        MB.TFC[137]++;
                        MB.MMF[i][i] = 137;
                        MB.MMFN[i] = MB.TFC[137];
                        MB.TFNUM[138]++;
                        MB.TFNUM[138]++;
                        if (MB.RC[i] > 0)
                        {
                            MB.Ring2P++;
                        }
                        MB.RCC[i] = 0;
                        return 1;
                    }
                    else if (count == 2)
                    {
                        MB.TFNUM[137]++;
                        MB.TFC[137]++;
                        MB.MMF[i][i] = 137;
                        MB.MMFN[i] = MB.TFC[137];
                        MB.TFNUM[138]++;
                        MB.TFNUM[138]++;
                        MB.TFNUM[138]++;
                        MB.RCC[i] = 0;
                        return 1;
                    }
                }
            }
            return 0;
        }
    }
}
