/*
 * Settles indices that MB.RCC still flags by giving each a type code chosen from three things: its
 * diagonal MMG value (118, 117, 116 or 126), its count of positive off-diagonal entries in its MMG
 * row and, for 117, whether it closes a walk of five or six indices whose diagonals are 116 or
 * 117. Every settlement writes the code to the MMF diagonal, raises TFNUM and TFC for that code,
 * copies TFC into MMFN, zeroes RCC and raises Ring2P, or Ring34 for code 159. Zeroed RCC entries
 * are the shared state: walks may settle later indices early, and the outer loop then skips them.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Runs one ascending pass over indices 0 to NN−1 and always returns 0, so all output is
        /// the MB field updates. Before the call, NN, MMG, RCC and MMF must be filled. MMG and MMF
        /// must be at least NN by NN, and TFNUM and TFC must reach index 159. An index whose
        /// diagonal is none of 116, 117, 118 or 126 is left as it is. So are 116, 118 and 126
        /// indices that match no rule, and a second call would revisit only indices still left like
        /// this.
        /// </summary>
        public int isOtherres()
        {
            // Link count for the current i, shared by the branches below. Each branch zeroes it
            // before counting, so a count from an earlier index or branch never steers a decision.
            // Within the 117 branch the same value decides both the three-link shortcut and the
            // two-link walk.
            int NEi = 0;
            // Order matters: an index sees a neighbour's 50 or 51 label only if that label exists
            // when i is reached. The label may have been set before the call, given at the
            // neighbour's own earlier turn, or given from inside an earlier walk. An NN of zero or
            // less skips the loop, and the method returns 0 with nothing changed.
            for (int i = 0; i < MB.NN; i++)
            {
                // A zero RCC means settled, whether on entry or earlier in this pass, and such an
                // index gets no turn of its own. A ring walk started from another index labels
                // partners only while their RCC is still non-zero.
                if (MB.RCC[i] != 0)
                {
                    // 118 branch: a link count of exactly two gives type 106. Any other count
                    // leaves the index unsettled, because the branches for 117, 116 and 126 cannot
                    // match a 118 diagonal.
                    if ((MB.MMG[i][i] == 118) && (MB.RCC[i] != 0))
                    {
                        NEi = 0;
                        // Counts each j other than i with MMG[i][j] above 0, reading row i only,
                        // so an entry present only as MMG[j][i] is not counted. For example, with
                        // i = 5 and positive entries at columns 3 and 7 of row 5, NEi = 2 whatever
                        // their magnitudes.
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                NEi = NEi + 1;
                            }
                        }
                        // Exactly two links. A lone link, or three or more, leaves a 118 index
                        // unsettled for the rest of this pass.
                        if (NEi == 2)
                        {
                            // Settlement pattern used throughout the method: TFNUM and TFC for the
                            // code each rise by one, the code goes onto MMF's diagonal, MMFN
                            // receives the new TFC value, RCC is zeroed and a ring tally rises.
                            MB.TFNUM[106] = MB.TFNUM[106] + 1;
                            MB.TFC[106] = MB.TFC[106] + 1;
                            MB.MMF[i][i] = 106;
                            // MMFN is read after TFC has been raised, so numbering for each code
                            // starts one past TFC's value on entry. If TFC[106] is 2 on entry, the
                            // first 118 index settled here gets MMFN 3 and TFC[106] ends at 3.
                            MB.MMFN[i] = MB.TFC[106];
                            MB.RCC[i] = 0;
                            // Ring2P rises by one for each settlement made in this method except
                            // those giving code 159, which raise Ring34 instead.
                            MB.Ring2P = MB.Ring2P + 1;
                            // Leaves this index at once; the remaining branches test other
                            // diagonal codes and could not match.
                            continue;
                        }
                    }
                    // 117 branch: exactly three links give 50 immediately. Otherwise a two-link
                    // index is tested for closing a five- or six-member walk, and anything still
                    // unsettled at the end falls back to 144. As a result every 117 index that
                    // reaches this test with RCC non-zero leaves the branch settled.
                    if ((MB.MMG[i][i] == 117) && (MB.RCC[i] != 0))
                    {
                        NEi = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                NEi = NEi + 1;
                            }
                        }
                        // With exactly three partners other than i, some ordering of them always
                        // satisfies the triple test below. So this block always settles i as 50,
                        // and the check that follows then skips the walk.
                        if (NEi == 3)
                        {
                            // Ordered triples are visited in j, k, l order. The first valid one
                            // settles i, and because the test repeats RCC[i] != 0, later triples
                            // do nothing. The counters for 50 therefore rise by exactly one even
                            // though the loops visit all NN cubed combinations; for NN = 20 that
                            // is 8000 tests.
                            for (int j = 0; j < MB.NN; j++)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    for (int l = 0; l < MB.NN; l++)
                                    {
                                        // Pairwise distinctness is what makes this a check for
                                        // three separate partners. Without it a single partner
                                        // could fill all three slots.
                                        if ((MB.RCC[i] != 0) && (i != j) && (i != k) && (i != l) && (j != k) && (j != l) && (k != l) && (MB.MMG[i][j] > 0) && (MB.MMG[i][k] > 0) && (MB.MMG[i][l] > 0))
                                        {
                                            // TFNUM and TFC rise together in every settlement
                                            // block of this method, so for any code the gap
                                            // between them is the same after the call as before
                                            // it.
                                            MB.TFNUM[50] = MB.TFNUM[50] + 1;
                                            MB.TFC[50] = MB.TFC[50] + 1;
                                            MB.MMF[i][i] = 50;
                                            MB.MMFN[i] = MB.TFC[50];
                                            MB.RCC[i] = 0;
                                            MB.Ring2P = MB.Ring2P + 1;
                                        }
                                    }
                                }
                            }
                        }
                        // True only after the three-link case above, since that case always
                        // settles i. Moving on skips both the walk and the 144 fallback.
                        if (MB.RCC[i] == 0)
                        {
                            continue;
                        }
                        // Two links: search for a closed walk i, j, k, l, m back to i (five
                        // members) or i, j, k, l, m, n back to i (six members), every member
                        // having diagonal 116 or 117. Example: if indices 0 to 4 form a cycle with
                        // entries of 1 in both directions and such diagonals, then for i = 0 the
                        // walk reaches j = 1, k = 2, l = 3, m = 4, and n = 0 closes it.
                        if (NEi == 2)
                        {
                            // Each level re-tests RCC[i] != 0, so once any rule settles i every
                            // remaining iteration of all six loops does nothing, though the loops
                            // still run to their ends. The nesting is six deep inside the outer
                            // pass, so the worst case grows as NN to the seventh power. The link
                            // and diagonal tests cut branches off early.
                            for (int j = 0; j < MB.NN; j++)
                            {
                                // Steps read MMG[j][i] and require exactly 1, whereas NEi counted
                                // MMG[i][j] above 0. A link stored only in row i, or with a value
                                // other than 1, counts toward NEi but is not walked, and can leave
                                // the walk with no closure.
                                if (MB.RCC[i] != 0 && MB.MMG[j][i] == 1)
                                {
                                    // Only indices whose diagonal is 116 or 117 can be ring
                                    // members; a partner with any other diagonal ends that branch
                                    // of the search.
                                    if (MB.MMG[j][j] == 116 || MB.MMG[j][j] == 117)
                                    {
                                        // Requiring i != j here, and the growing distinctness
                                        // lists below, keeps the walk simple. No index repeats, so
                                        // a closure back to i encloses five or six different
                                        // indices.
                                        if (i != j)
                                        {
                                            // k must link to j with exactly 1, have a 116 or 117
                                            // diagonal and differ from both i and j. The levels
                                            // for l and m repeat this pattern one step further,
                                            // each with a longer distinctness list.
                                            for (int k = 0; k < MB.NN; k++)
                                            {
                                                if (MB.RCC[i] != 0 && MB.MMG[k][j] == 1)
                                                {
                                                    if (MB.MMG[k][k] == 116 || MB.MMG[k][k] == 117)
                                                    {
                                                        if (k != j && k != i)
                                                        {
                                                            for (int l = 0; l < MB.NN; l++)
                                                            {
                                                                if (MB.RCC[i] != 0 && MB.MMG[l][k] == 1)
                                                                {
                                                                    if (MB.MMG[l][l] == 116 || MB.MMG[l][l] == 117)
                                                                    {
                                                                        if (l != k && l != j && l != i)
                                                                        {
                                                                            // m is the fifth member. From here the n loop either
                                                                            // closes back to i or adds a sixth member.
                                                                            for (int m = 0; m < MB.NN; m++)
                                                                            {
                                                                                if (MB.RCC[i] != 0 && MB.MMG[m][l] == 1)
                                                                                {
                                                                                    if (MB.MMG[m][m] == 116 || MB.MMG[m][m] == 117)
                                                                                    {
                                                                                        if (m != l && m != k && m != j && m != i)
                                                                                        {
                                                                                            // Both ring sizes are tested from the same n loop. n
                                                                                            // == i means a five-member closure, and an n
                                                                                            // distinct from all five members starts the
                                                                                            // six-member check further down; for any one n the
                                                                                            // two cases exclude each other.
                                                                                            for (int n = 0; n < MB.NN; n++)
                                                                                            {
                                                                                                // Only the iteration where n equals i can enter, and
                                                                                                // it then requires MMG[i][m] to be 1.
                                                                                                if (MB.RCC[i] != 0 && MB.MMG[n][m] == 1 && n == i)
                                                                                                {
                                                                                                    // First five-member rule: a 117 partner already
                                                                                                    // settled as 50 or 51 makes i 144. This block takes
                                                                                                    // j as that partner, and the three blocks after it
                                                                                                    // take k, l and m. Each also makes every
                                                                                                    // still-unsettled 117 among the other partners 144;
                                                                                                    // 116 partners are never labelled anywhere in the
                                                                                                    // ring handling.
                                                                                                    if ((MB.MMG[j][j] == 117) && (MB.RCC[j] == 0))
                                                                                                    {
                                                                                                        if (MB.MMF[j][j] == 50 || MB.MMF[j][j] == 51)
                                                                                                        {
                                                                                                            // Example: with j already 50 and k, l and m all
                                                                                                            // unsettled 117, this block raises TFNUM[144] and
                                                                                                            // TFC[144] by four, once each for i, k, l and m,
                                                                                                            // handing out four consecutive MMFN values.
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[i][i] = 144;
                                                                                                            MB.MMFN[i] = MB.TFC[144];
                                                                                                            MB.RCC[i] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                            // Partners are labelled only while unsettled. A
                                                                                                            // partner already holding 50, 51 or any other code
                                                                                                            // keeps it, so a ring can end with mixed labels.
                                                                                                            if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[k][k] = 144;
                                                                                                                MB.MMFN[k] = MB.TFC[144];
                                                                                                                MB.RCC[k] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[l][l] = 144;
                                                                                                                MB.MMFN[l] = MB.TFC[144];
                                                                                                                MB.RCC[l] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[m][m] = 144;
                                                                                                                MB.MMFN[m] = MB.TFC[144];
                                                                                                                MB.RCC[m] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // Same rule with k as the settled 50 or 51 partner;
                                                                                                    // j, l and m are the members that may become 144
                                                                                                    // alongside i.
                                                                                                    if ((MB.MMG[k][k] == 117) && (MB.RCC[k] == 0))
                                                                                                    {
                                                                                                        if (MB.MMF[k][k] == 50 || MB.MMF[k][k] == 51)
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[i][i] = 144;
                                                                                                            MB.MMFN[i] = MB.TFC[144];
                                                                                                            MB.RCC[i] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                            if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[j][j] = 144;
                                                                                                                MB.MMFN[j] = MB.TFC[144];
                                                                                                                MB.RCC[j] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[l][l] = 144;
                                                                                                                MB.MMFN[l] = MB.TFC[144];
                                                                                                                MB.RCC[l] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[m][m] = 144;
                                                                                                                MB.MMFN[m] = MB.TFC[144];
                                                                                                                MB.RCC[m] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // Same rule with l as the settled partner; j, k and
                                                                                                    // m may become 144.
                                                                                                    if ((MB.MMG[l][l] == 117) && (MB.RCC[l] == 0))
                                                                                                    {
                                                                                                        if (MB.MMF[l][l] == 50 || MB.MMF[l][l] == 51)
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[i][i] = 144;
                                                                                                            MB.MMFN[i] = MB.TFC[144];
                                                                                                            MB.RCC[i] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                            if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[j][j] = 144;
                                                                                                                MB.MMFN[j] = MB.TFC[144];
                                                                                                                MB.RCC[j] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[k][k] = 144;
                                                                                                                MB.MMFN[k] = MB.TFC[144];
                                                                                                                MB.RCC[k] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[m][m] = 144;
                                                                                                                MB.MMFN[m] = MB.TFC[144];
                                                                                                                MB.RCC[m] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // Same rule with m, the member just before the
                                                                                                    // closure, as the settled partner; j, k and l may
                                                                                                    // become 144.
                                                                                                    if ((MB.MMG[m][m] == 117) && (MB.RCC[m] == 0))
                                                                                                    {
                                                                                                        if (MB.MMF[m][m] == 50 || MB.MMF[m][m] == 51)
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[i][i] = 144;
                                                                                                            MB.MMFN[i] = MB.TFC[144];
                                                                                                            MB.RCC[i] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                            if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[j][j] = 144;
                                                                                                                MB.MMFN[j] = MB.TFC[144];
                                                                                                                MB.RCC[j] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[k][k] = 144;
                                                                                                                MB.MMFN[k] = MB.TFC[144];
                                                                                                                MB.RCC[k] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                            if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                            {
                                                                                                                MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                MB.MMF[l][l] = 144;
                                                                                                                MB.MMFN[l] = MB.TFC[144];
                                                                                                                MB.RCC[l] = 0;
                                                                                                                MB.Ring2P = MB.Ring2P + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // If any partner rule settled i, the rest of this
                                                                                                    // closure is skipped. continue moves to the next n,
                                                                                                    // and every later test in the walk, and the
                                                                                                    // fallback, requires RCC[i] != 0, so nothing else
                                                                                                    // happens for this i.
                                                                                                    if (MB.RCC[i] == 0)
                                                                                                    {
                                                                                                        continue;
                                                                                                    }
                                                                                                    // Second five-member rule: a still-unsettled 117
                                                                                                    // partner with exactly three links becomes 50. NEj
                                                                                                    // stays 0 unless j is an unsettled 117, so 116
                                                                                                    // partners and settled partners can never meet the
                                                                                                    // three-link test.
                                                                                                    int NEj = 0;
                                                                                                    if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                    {
                                                                                                        // Counts row j the same way NEi counts row i: only
                                                                                                        // positive entries in row j matter, not entries
                                                                                                        // pointing at j.
                                                                                                        for (int p = 0; p < MB.NN; p++)
                                                                                                        {
                                                                                                            if (j != p && MB.MMG[j][p] > 0)
                                                                                                            {
                                                                                                                NEj = NEj + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // j becomes 50, i becomes 144, and every unsettled
                                                                                                    // 117 among k, l and m becomes 144. Example: if row
                                                                                                    // j holds positive entries at columns i and k and at
                                                                                                    // one column outside the ring, NEj = 3 and this
                                                                                                    // block fires.
                                                                                                    if ((NEj == 3) && (MB.RCC[j] != 0))
                                                                                                    {
                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                        // i takes 144 here. The code 51 goes to i only
                                                                                                        // through the last five-member rule, when no partner
                                                                                                        // is already 50 or 51 and none has three links.
                                                                                                        MB.MMF[i][i] = 144;
                                                                                                        MB.MMFN[i] = MB.TFC[144];
                                                                                                        MB.RCC[i] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        // j is labelled directly here rather than through
                                                                                                        // the 117 test used for the other partners; the
                                                                                                        // condition above already required j to be an
                                                                                                        // unsettled 117.
                                                                                                        MB.TFNUM[50] = MB.TFNUM[50] + 1;
                                                                                                        MB.TFC[50] = MB.TFC[50] + 1;
                                                                                                        MB.MMF[j][j] = 50;
                                                                                                        MB.MMFN[j] = MB.TFC[50];
                                                                                                        MB.RCC[j] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        // The other members are settled in walk order k, l,
                                                                                                        // m after i, so their MMFN numbers for 144 follow
                                                                                                        // that order. With TFC[144] at 9 on entry, i gets
                                                                                                        // 10, and k, l and m get 11, 12 and 13 if all
                                                                                                        // qualify.
                                                                                                        if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[k][k] = 144;
                                                                                                            MB.MMFN[k] = MB.TFC[144];
                                                                                                            MB.RCC[k] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[l][l] = 144;
                                                                                                            MB.MMFN[l] = MB.TFC[144];
                                                                                                            MB.RCC[l] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[m][m] = 144;
                                                                                                            MB.MMFN[m] = MB.TFC[144];
                                                                                                            MB.RCC[m] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                    }
                                                                                                    // The j, k, l and m checks run in that order.
                                                                                                    // Whichever fires first settles every unsettled 117
                                                                                                    // member, so the later counts stay 0 and at most one
                                                                                                    // check fires per closure. Example: if k and m both
                                                                                                    // have three links, k becomes 50 and m becomes 144.
                                                                                                    int NEk = 0;
                                                                                                    if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                    {
                                                                                                        for (int p = 0; p < MB.NN; p++)
                                                                                                        {
                                                                                                            if (k != p && MB.MMG[k][p] > 0)
                                                                                                            {
                                                                                                                NEk = NEk + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // k becomes 50, and i plus any unsettled 117 among
                                                                                                    // j, l and m become 144.
                                                                                                    if ((NEk == 3) && (MB.RCC[k] != 0))
                                                                                                    {
                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                        MB.MMF[i][i] = 144;
                                                                                                        MB.MMFN[i] = MB.TFC[144];
                                                                                                        MB.RCC[i] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[j][j] = 144;
                                                                                                            MB.MMFN[j] = MB.TFC[144];
                                                                                                            MB.RCC[j] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        // The test above already required k to be an
                                                                                                        // unsettled 117, so k always takes 50 here while the
                                                                                                        // other partners take 144.
                                                                                                        if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[50] = MB.TFNUM[50] + 1;
                                                                                                            MB.TFC[50] = MB.TFC[50] + 1;
                                                                                                            MB.MMF[k][k] = 50;
                                                                                                            MB.MMFN[k] = MB.TFC[50];
                                                                                                            MB.RCC[k] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[l][l] = 144;
                                                                                                            MB.MMFN[l] = MB.TFC[144];
                                                                                                            MB.RCC[l] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[m][m] = 144;
                                                                                                            MB.MMFN[m] = MB.TFC[144];
                                                                                                            MB.RCC[m] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                    }
                                                                                                    // Same three-link check for l. It can fire only when
                                                                                                    // neither the j check nor the k check did.
                                                                                                    int NEl = 0;
                                                                                                    if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                    {
                                                                                                        for (int p = 0; p < MB.NN; p++)
                                                                                                        {
                                                                                                            if (l != p && MB.MMG[l][p] > 0)
                                                                                                            {
                                                                                                                NEl = NEl + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // l becomes 50 at its place in the list below; i and
                                                                                                    // the other unsettled 117 partners become 144.
                                                                                                    if ((NEl == 3) && (MB.RCC[l] != 0))
                                                                                                    {
                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                        MB.MMF[i][i] = 144;
                                                                                                        MB.MMFN[i] = MB.TFC[144];
                                                                                                        MB.RCC[i] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[j][j] = 144;
                                                                                                            MB.MMFN[j] = MB.TFC[144];
                                                                                                            MB.RCC[j] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[k][k] = 144;
                                                                                                            MB.MMFN[k] = MB.TFC[144];
                                                                                                            MB.RCC[k] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[50] = MB.TFNUM[50] + 1;
                                                                                                            MB.TFC[50] = MB.TFC[50] + 1;
                                                                                                            MB.MMF[l][l] = 50;
                                                                                                            MB.MMFN[l] = MB.TFC[50];
                                                                                                            MB.RCC[l] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[m][m] = 144;
                                                                                                            MB.MMFN[m] = MB.TFC[144];
                                                                                                            MB.RCC[m] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                    }
                                                                                                    // Last three-link check, for m, the member whose
                                                                                                    // link closes back to i.
                                                                                                    int NEm = 0;
                                                                                                    if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                    {
                                                                                                        for (int p = 0; p < MB.NN; p++)
                                                                                                        {
                                                                                                            if (m != p && MB.MMG[m][p] > 0)
                                                                                                            {
                                                                                                                NEm = NEm + 1;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    // m becomes 50 at the end of the list; i and any
                                                                                                    // unsettled 117 among j, k and l become 144.
                                                                                                    if ((NEm == 3) && (MB.RCC[m] != 0))
                                                                                                    {
                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                        MB.MMF[i][i] = 144;
                                                                                                        MB.MMFN[i] = MB.TFC[144];
                                                                                                        MB.RCC[i] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[j][j] = 144;
                                                                                                            MB.MMFN[j] = MB.TFC[144];
                                                                                                            MB.RCC[j] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[k][k] = 144;
                                                                                                            MB.MMFN[k] = MB.TFC[144];
                                                                                                            MB.RCC[k] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[l][l] = 144;
                                                                                                            MB.MMFN[l] = MB.TFC[144];
                                                                                                            MB.RCC[l] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[50] = MB.TFNUM[50] + 1;
                                                                                                            MB.TFC[50] = MB.TFC[50] + 1;
                                                                                                            MB.MMF[m][m] = 50;
                                                                                                            MB.MMFN[m] = MB.TFC[50];
                                                                                                            MB.RCC[m] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                    }
                                                                                                    // Reached only if no partner was already 50 or 51
                                                                                                    // and none had three links, so i is still unsettled
                                                                                                    // and takes the last five-member rule.
                                                                                                    if (MB.RCC[i] == 0)
                                                                                                    {
                                                                                                        continue;
                                                                                                    }
                                                                                                    // Third five-member rule: i itself becomes 51 and
                                                                                                    // every unsettled 117 partner becomes 144. Example:
                                                                                                    // take a ring of five 117 indices, each with exactly
                                                                                                    // two links and none settled before. The member the
                                                                                                    // outer loop reaches first becomes 51, the other
                                                                                                    // four become 144, and TFNUM[144] rises by four.
                                                                                                    if ((MB.MMG[i][i] == 117) && (MB.RCC[i] != 0))
                                                                                                    {
                                                                                                        // 51 is assigned nowhere else in this method. It is
                                                                                                        // also read as a settled partner's code in the first
                                                                                                        // five-member rule, so an index labelled 51 by an
                                                                                                        // earlier walk can make a later ring's members 144.
                                                                                                        MB.TFNUM[51] = MB.TFNUM[51] + 1;
                                                                                                        MB.TFC[51] = MB.TFC[51] + 1;
                                                                                                        MB.MMF[i][i] = 51;
                                                                                                        MB.MMFN[i] = MB.TFC[51];
                                                                                                        MB.RCC[i] = 0;
                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                        // Only unsettled 117 partners are labelled. A 116
                                                                                                        // partner keeps its RCC, so its own later turn in
                                                                                                        // the outer loop can still settle it through the 116
                                                                                                        // branch.
                                                                                                        if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[j][j] = 144;
                                                                                                            MB.MMFN[j] = MB.TFC[144];
                                                                                                            MB.RCC[j] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[k][k] = 144;
                                                                                                            MB.MMFN[k] = MB.TFC[144];
                                                                                                            MB.RCC[k] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[l][l] = 144;
                                                                                                            MB.MMFN[l] = MB.TFC[144];
                                                                                                            MB.RCC[l] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                        if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                        {
                                                                                                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                            MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                            MB.MMF[m][m] = 144;
                                                                                                            MB.MMFN[m] = MB.TFC[144];
                                                                                                            MB.RCC[m] = 0;
                                                                                                            MB.Ring2P = MB.Ring2P + 1;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                // Six-member case: n extends the walk when it links
                                                                                                // to m with 1, has a 116 or 117 diagonal and differs
                                                                                                // from all five earlier members. Unlike the
                                                                                                // five-member case, no 50/51 partner or three-link
                                                                                                // partner is consulted. A closure simply makes i and
                                                                                                // every unsettled 117 among j to n become 144.
                                                                                                if (MB.RCC[i] != 0 && MB.MMG[n][m] == 1)
                                                                                                {
                                                                                                    if (MB.MMG[n][n] == 116 || MB.MMG[n][n] == 117)
                                                                                                    {
                                                                                                        if (n != m && n != l && n != k && n != j && n != i)
                                                                                                        {
                                                                                                            // Only o == i can pass, so this loop checks that
                                                                                                            // MMG[i][n] is 1. The closure block runs at most
                                                                                                            // once per i, because the n-level guard needs i
                                                                                                            // unsettled.
                                                                                                            for (int o = 0; o < MB.NN; o++)
                                                                                                            {
                                                                                                                if (MB.MMG[o][n] == 1 && o == i)
                                                                                                                {
                                                                                                                    // Example: take a six-member ring of indices 10 to
                                                                                                                    // 15 with diagonals 117, 116, 117, 116, 117, 116,
                                                                                                                    // walked from i = 10 as j = 11 through n = 15. It
                                                                                                                    // labels i, k = 12 and m = 14 as 144, leaves the 116
                                                                                                                    // members unsettled and raises TFNUM[144] by three.
                                                                                                                    MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                    MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                    // i is settled first, so it takes the lowest MMFN
                                                                                                                    // number among the members this closure settles.
                                                                                                                    MB.MMF[i][i] = 144;
                                                                                                                    MB.MMFN[i] = MB.TFC[144];
                                                                                                                    MB.RCC[i] = 0;
                                                                                                                    MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    if ((MB.MMG[j][j] == 117) && (MB.RCC[j] != 0))
                                                                                                                    {
                                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                        MB.MMF[j][j] = 144;
                                                                                                                        MB.MMFN[j] = MB.TFC[144];
                                                                                                                        MB.RCC[j] = 0;
                                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    }
                                                                                                                    if ((MB.MMG[k][k] == 117) && (MB.RCC[k] != 0))
                                                                                                                    {
                                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                        MB.MMF[k][k] = 144;
                                                                                                                        MB.MMFN[k] = MB.TFC[144];
                                                                                                                        MB.RCC[k] = 0;
                                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    }
                                                                                                                    if ((MB.MMG[l][l] == 117) && (MB.RCC[l] != 0))
                                                                                                                    {
                                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                        MB.MMF[l][l] = 144;
                                                                                                                        MB.MMFN[l] = MB.TFC[144];
                                                                                                                        MB.RCC[l] = 0;
                                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    }
                                                                                                                    if ((MB.MMG[m][m] == 117) && (MB.RCC[m] != 0))
                                                                                                                    {
                                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                        MB.MMF[m][m] = 144;
                                                                                                                        MB.MMFN[m] = MB.TFC[144];
                                                                                                                        MB.RCC[m] = 0;
                                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    }
                                                                                                                    // n is the sixth member and the only one with no
                                                                                                                    // counterpart in the five-member blocks.
                                                                                                                    if ((MB.MMG[n][n] == 117) && (MB.RCC[n] != 0))
                                                                                                                    {
                                                                                                                        MB.TFNUM[144] = MB.TFNUM[144] + 1;
                                                                                                                        MB.TFC[144] = MB.TFC[144] + 1;
                                                                                                                        MB.MMF[n][n] = 144;
                                                                                                                        MB.MMFN[n] = MB.TFC[144];
                                                                                                                        MB.RCC[n] = 0;
                                                                                                                        MB.Ring2P = MB.Ring2P + 1;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Fallback: any 117 index still unsettled becomes 144. This covers a
                        // two-link index that closes no five- or six-member walk, and an index
                        // whose link count is neither two nor three, including zero.
                        if (MB.RCC[i] != 0)
                        {
                            // Example: a 117 index with one link ends here as 144. So does one
                            // with two links whose partners have diagonals other than 116 and 117.
                            MB.TFNUM[144] = MB.TFNUM[144] + 1;
                            MB.TFC[144] = MB.TFC[144] + 1;
                            MB.MMF[i][i] = 144;
                            MB.MMFN[i] = MB.TFC[144];
                            MB.RCC[i] = 0;
                            MB.Ring2P = MB.Ring2P + 1;
                        }
                    }
                    // 116 branch: the result depends on the link count and on whether the partner
                    // diagonals are above or below 100. There is no fallback, so a 116 index that
                    // matches no rule keeps RCC non-zero after the pass.
                    if ((MB.MMG[i][i] == 116) && (MB.RCC[i] != 0))
                    {
                        NEi = 0;
                        // This count chooses between the pair test and the triple test. Counts
                        // other than two or three reach neither, and the index stays unsettled.
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                NEi = NEi + 1;
                            }
                        }
                        if (NEi == 2)
                        {
                            // Two links: both partners must have a diagonal above 100 for type
                            // 145; if either is 100 or below, nothing is assigned. With only two
                            // partners, every ordered pair tested is the same two indices, and
                            // clearing RCC stops repeats after the first.
                            for (int j = 0; j < MB.NN; j++)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    if ((MB.RCC[i] != 0) && (i != j) && (i != k) && (j != k) && (MB.MMG[i][j] > 0) && (MB.MMG[i][k] > 0) && (MB.MMG[j][j] > 100) && (MB.MMG[k][k] > 100))
                                    {
                                        MB.TFNUM[145] = MB.TFNUM[145] + 1;
                                        MB.TFC[145] = MB.TFC[145] + 1;
                                        MB.MMF[i][i] = 145;
                                        MB.MMFN[i] = MB.TFC[145];
                                        MB.RCC[i] = 0;
                                        MB.Ring2P = MB.Ring2P + 1;
                                    }
                                }
                            }
                        }
                        // Three links: all partners above 100 gives 159, the one code in this
                        // method that raises Ring34 instead of Ring2P. At least one partner below
                        // 100 gives 146.
                        if (NEi == 3)
                        {
                            for (int j = 0; j < MB.NN; j++)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    for (int l = 0; l < MB.NN; l++)
                                    {
                                        // All six orderings of the same three partners reach the
                                        // same verdict, so the first valid triple decides. A
                                        // partner diagonal of exactly 100 passes neither the
                                        // above-100 test nor the below-100 test, so if no other
                                        // partner is below 100 the index stays unsettled. Example:
                                        // partner diagonals 117, 116 and 8 give 146; 117, 116 and
                                        // 126 give 159.
                                        if ((MB.RCC[i] != 0) && (i != j) && (i != k) && (i != l) && (j != k) && (j != l) && (k != l) && (MB.MMG[i][j] > 0) && (MB.MMG[i][k] > 0) && (MB.MMG[i][l] > 0) && (MB.MMG[j][j] > 100) && (MB.MMG[k][k] > 100) && (MB.MMG[l][l] > 100))
                                        {
                                            MB.TFNUM[159] = MB.TFNUM[159] + 1;
                                            MB.TFC[159] = MB.TFC[159] + 1;
                                            MB.MMF[i][i] = 159;
                                            MB.MMFN[i] = MB.TFC[159];
                                            MB.RCC[i] = 0;
                                            MB.Ring34 = MB.Ring34 + 1;
                                        }
                                        else if ((MB.RCC[i] != 0) && (i != j) && (i != k) && (i != l) && (j != k) && (j != l) && (k != l) && (MB.MMG[i][j] > 0) && (MB.MMG[i][k] > 0) && (MB.MMG[i][l] > 0))
                                        {
                                            // Checked only when the first test failed for this
                                            // triple, so at least one partner is 100 or below.
                                            // This test separates the below-100 case from a
                                            // partner at exactly 100.
                                            if ((MB.MMG[j][j] < 100) || (MB.MMG[k][k] < 100) || (MB.MMG[l][l] < 100))
                                            {
                                                MB.TFNUM[146] = MB.TFNUM[146] + 1;
                                                MB.TFC[146] = MB.TFC[146] + 1;
                                                MB.MMF[i][i] = 146;
                                                MB.MMFN[i] = MB.TFC[146];
                                                MB.RCC[i] = 0;
                                                MB.Ring2P = MB.Ring2P + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // 126 branch, shaped like the 118 branch: exactly two links give 108, and any
                    // other count leaves the index unsettled.
                    if ((MB.MMG[i][i] == 126) && (MB.RCC[i] != 0))
                    {
                        NEi = 0;
                        for (int j = 0; j < MB.NN; j++)
                        {
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                NEi = NEi + 1;
                            }
                        }
                        if (NEi == 2)
                        {
                            MB.TFNUM[108] = MB.TFNUM[108] + 1;
                            MB.TFC[108] = MB.TFC[108] + 1;
                            MB.MMF[i][i] = 108;
                            MB.MMFN[i] = MB.TFC[108];
                            MB.RCC[i] = 0;
                            MB.Ring2P = MB.Ring2P + 1;
                        }
                    }
                }
            }
            // Constant result; callers read labels, counters and ring tallies from the MB fields
            // instead.
            return 0;
        }
    }
}
