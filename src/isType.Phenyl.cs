/*
 * Finds one six-atom cycle in the shared MB tables and stamps codes onto its atoms. isPh walks six
 * nested loops from a start atom i through a, m, s, u and x. Along the way the MMG entries must
 * read 2, 1, 2, 1, 2, with a closing entry of 1 from i to x. Each atom needs a diagonal of 6 or 7,
 * a nonzero RCC, an RC of 1, and three or four positive entries in its MMG column. Atoms with four
 * are flagged in others. The flag pattern and the number of type 7 atoms choose the MMF code, the
 * MMFN serial and the TFC and TFNUM counts. The ring is then marked so that later calls skip it.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Returns 1 after it has matched and labelled a single ring. Returns 0 when no start index
        /// below MB.NN leads to a full match. Every write to the MB tables sits after the closing
        /// test, so a result of 0 leaves them exactly as they were. The first complete match
        /// returns at once, so one call handles at most one ring. Handled atoms end with an MMG
        /// diagonal of 116 or 117 and an RCC of 0, and both fail the entry test, so another call
        /// moves on to a ring not yet handled.
        /// </summary>
        public int isPh()
        {
            // aS ends as the number of flagged positions on the matched ring, less any flagged
            // type 7 atoms; the increments made during the search only matter until it is rebuilt
            // from the flags. k indexes the column counts. cou first holds each candidate's column
            // count and is overwritten at every level. After the ring closes it is reused as the
            // count of type 7 atoms, which every labelling branch tests.
            int aS, k, cou;
            // Slots 1 to 6 hold one flag per ring position, in walk order i, a, m, s, u, x: 1 when
            // that atom's column has four positive entries, 0 when it has three. Slot 0 is never
            // read or written. Because the slots follow ring order, slots 6 and 1 are joined too,
            // through the closing entry between x and i, and the pair tests for two flagged atoms
            // rely on that wraparound.
            int[] others = new int[7];
            // Starts at zero, but its running value is thrown away. Once a ring closes, aS is
            // reassigned from the six flags, so increments left by candidates that were tried and
            // abandoned earlier never reach the labelling branches.
            aS = 0;
            // Zeroes slots 1 to 6 before the search starts. Each level also zeroes its own slot at
            // the top of every iteration, so a slot describes the candidate now held at its
            // position, never one tried before it.
            for (int q = 1; q < 7; q++)
            {
                // q runs from 1 to 6, skipping slot 0, which no code in this method uses.
                others[q] = 0;
            }
            // Each index below MB.NN is tried in turn as the first ring atom. The search is depth
            // first in plain index order: the lowest start index with a complete match wins, then
            // the lowest a under it, and so on. That order decides which atom lands at which walk
            // position. Walk position in turn fixes which serial each atom receives in branches
            // that number atoms in walk order, such as the plain 145 case and the type 7 labels.
            for (int i = 0; i < MB.NN; i++)
            {
                // Cleared for every i, including those that fail the test below, so a flag set for
                // an earlier start atom cannot leak into the tally for this one.
                others[1] = 0;
                // This is the entry test every position repeats: the diagonal must be 6 or 7, RCC
                // must be nonzero and RC must be exactly 1. Atoms placed on a ring by an earlier
                // call fail it on two counts, since their diagonal has become 116 or 117 and their
                // RCC has been set to 0.
                if ((MB.MMG[i][i] == 6 || MB.MMG[i][i] == 7) && MB.RCC[i] != 0 && MB.RC[i] == 1)
                {
                    // cou is shared by all six levels, so each level resets it before counting its
                    // own candidate's column.
                    cou = 0;
                    // Counts the rows k whose entry in column i is positive. The diagonal
                    // MMG[i][i] is among them and always counts, because the test above requires
                    // it to be 6 or 7. Example: a diagonal of 6 plus entries of 2 and 1 from two
                    // other rows gives cou = 3. One more positive entry from a third row gives 4.
                    for (k = 0; k < MB.NN; k++)
                    {

                        // Only the sign matters here. An entry of 2 counts the same as an entry of
                        // 1, and zero or negative entries are not counted at all.
                        if (MB.MMG[k][i] > 0)
                        {

                            cou++;
                        }
                    }
                    // Only counts of 3 or 4 are accepted, meaning two or three positive entries
                    // besides the diagonal. Any other count, such as 2 or 5, drops this start atom
                    // before any deeper loop runs, so no ring is searched from it.
                    if (cou == 4 || cou == 3)
                    {
                        // A count of 4 flags position 1 and a count of 3 leaves its flag at 0. The
                        // flags later decide which labelling branch runs and, with two flags,
                        // which of the codes 65, 66 or 67 is used.
                        if (cou == 4)
                        {

                            // This increment is only provisional: aS is overwritten from the flags
                            // once all six atoms are found.
                            aS++;
                           
                            // Flag for walk position 1. It is read by every labelling branch, by
                            // the subtraction for a type 7 atom at i, and by the 145 or 146 choice
                            // for a type 6 atom at i.
                            others[1] = 1;
                        }
                        // Second position: any index a other than i whose row holds a 2 in column
                        // i. Only the entry MMG[a][i] is read, with the new atom as the row.
                        // MMG[i][a] is not looked at, so the match depends on that one
                        // orientation.
                        for (int a = 0; a < MB.NN; a++)
                        {
                            // Reset for each candidate a, so a flag set for a rejected candidate
                            // does not carry into the next one tried.
                            others[2] = 0;
                            // Besides the entry value of 2, a must pass the same diagonal, RCC and
                            // RC conditions as i. The check a != i keeps the first two positions
                            // distinct.
                            if (a != i && MB.MMG[a][i] == 2 && (MB.MMG[a][a] == 6 || MB.MMG[a][a] == 7) && MB.RCC[a] != 0 && MB.RC[a] == 1)
                            {

                                // Same column count as for i, now over column a. It uses the same
                                // 3 or 4 acceptance and flags position 2 when the count is 4.
                                cou = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][a] > 0)
                                    {
                                        cou++;
                                    }
                                }
                                // A rejection here ends only this candidate a; the loop moves on
                                // to the next a under the same i, so one unsuitable atom does not
                                // end the search from i.
                                if (cou == 4 || cou == 3)
                                {
                                    if (cou == 4)
                                    {
                                        // Provisional, like the increment for i; only the flag
                                        // written next survives to the rebuild of aS.
                                        aS++;
                                       
                                        others[2] = 1;
                                    }
                                    // Third position m: the entry read is MMG[a][m], with the
                                    // previous atom a as the row, and it must be 1. The
                                    // orientation differs from the step before, which read
                                    // MMG[a][i] with the new atom as the row.
                                    for (int m = 0; m < MB.NN; m++)
                                    {
                                        // Cleared for each m candidate. Deeper slots such as
                                        // others[4] may still hold a value from an earlier path
                                        // until their own loops run. Each deeper level clears its
                                        // slot before that slot can be read, so no stale flag
                                        // reaches the labelling code.
                                        others[3] = 0;
                                        // m must differ from both i and a. It must also meet the
                                        // diagonal, RCC and RC conditions shared by every
                                        // position.
                                        if (m != i && m != a && MB.MMG[a][m] == 1 && (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 7) && MB.RCC[m] != 0 && MB.RC[m] == 1)
                                        {
                                            // The count is done again for every candidate that
                                            // reaches it, so an atom tried at several positions or
                                            // along several paths is rescanned each time. Each
                                            // scan costs a full pass over MB.NN rows.
                                            cou = 0;
                                            for (k = 0; k < MB.NN; k++)
                                            {
                                                if (MB.MMG[k][m] > 0)
                                                {
                                                    cou++;
                                                }
                                            }
                                            // A count of 3 is accepted without a flag. A ring
                                            // whose six atoms all count 3 therefore reaches the
                                            // closing test with every slot at 0 and aS at 0.
                                            if (cou == 4 || cou == 3)
                                            {
                                                if (cou == 4)
                                                {
                                                    aS++;
                                                    
                                                    // Flag for position 3. Under two flags it is paired
                                                    // with slots 2 and 4 as neighbours, with 1 and 5 as
                                                    // one apart, and with 6 as opposite.
                                                    others[3] = 1;
                                                }
                                                // Fourth position s: the entry MMG[m][s] must be 2,
                                                // with m as the row. The distinctness tests are
                                                // split across nested ifs. s != a and s != m are
                                                // tested here and s != i in the test below, and
                                                // together they keep s apart from all three atoms
                                                // already placed.
                                                for (int s = 0; s < MB.NN; s++)
                                                {
                                                    others[4] = 0;
                                                    if (s != a && m != s)
                                                    {
                                                        // Apart from the value 2, this repeats the diagonal,
                                                        // RCC and RC conditions. Every atom on the ring must
                                                        // meet them, not only the start atom.
                                                        if (s != i && MB.MMG[m][s] == 2 && (MB.MMG[s][s] == 6 || MB.MMG[s][s] == 7) && MB.RCC[s] != 0 && MB.RC[s] == 1)
                                                        {
                                                            // The fourth column count, over column s. It follows
                                                            // the same 3 or 4 rule, and a count of 4 sets slot
                                                            // 4.
                                                            cou = 0;
                                                            for (k = 0; k < MB.NN; k++)
                                                            {
                                                                if (MB.MMG[k][s] > 0)
                                                                {
                                                                    cou++;
                                                                }
                                                            }
                                                            if (cou == 4 || cou == 3)
                                                            {
                                                                if (cou == 4)
                                                                {
                                                                    aS++;
                                                               
                                                                    // Flag for position 4, which sits opposite position
                                                                    // 1. If these two are the only flagged atoms, the
                                                                    // pair test for slots 4 and 1 selects code 67.
                                                                    others[4] = 1;
                                                                }
                                                                // Fifth position u: the entry MMG[s][u] must be 1,
                                                                // with s as the row. Across the nested ifs, u must
                                                                // differ from m, s, a and i.
                                                                for (int u = 0; u < MB.NN; u++)
                                                                {
                                                                    others[5] = 0;
                                                                    if (m != u && s != u)
                                                                    {
                                                                        if (u != a)
                                                                        {
                                                                            // The required entry value is fixed by the place in
                                                                            // the walk: 2 into a, s and x, and 1 into m, u and
                                                                            // the closing link back to i. u therefore needs a 1
                                                                            // from s.
                                                                            if (u != i && MB.MMG[s][u] == 1 && (MB.MMG[u][u] == 6 || MB.MMG[u][u] == 7) && MB.RCC[u] != 0 && MB.RC[u] == 1)
                                                                            {
                                                                                // The count for u follows the same rule as the other
                                                                                // positions. Example: diagonal 7 plus three positive
                                                                                // entries from other rows gives 4, so slot 5 is set.
                                                                                cou = 0;
                                                                                for (k = 0; k < MB.NN; k++)
                                                                                {
                                                                                    if (MB.MMG[k][u] > 0)
                                                                                    {
                                                                                        cou++;
                                                                                    }
                                                                                }
                                                                                if (cou == 4 || cou == 3)
                                                                                {
                                                                                    if (cou == 4)
                                                                                    {
                                                                                        aS++;
                                                                                   
                                                                                        // Flag for position 5, which is one step from x and,
                                                                                        // through the closing link, two steps from i.
                                                                                        // Position 5 paired with 1 falls under 66 and paired
                                                                                        // with 2 under 67.
                                                                                        others[5] = 1;
                                                                                    }
                                                                                    // Sixth position x: the entry MMG[u][x] must be 2,
                                                                                    // with u as the row, and x must differ from all five
                                                                                    // atoms already placed. After this only the closing
                                                                                    // entry back to i remains to be checked.
                                                                                    for (int x = 0; x < MB.NN; x++)
                                                                                    {
                                                                                        others[6] = 0;
                                                                                        if (s != x && x != u && x != m)
                                                                                        {
                                                                                            if (x != a)
                                                                                            {
                                                                                                // The test x != i keeps the walk from closing after
                                                                                                // five atoms. Only a cycle of exactly six distinct
                                                                                                // atoms reaches the labelling code.
                                                                                                if (x != i && MB.MMG[u][x] == 2 && (MB.MMG[x][x] == 6 || MB.MMG[x][x] == 7) && MB.RCC[x] != 0 && MB.RC[x] == 1)
                                                                                                {
                                                                                                    // The count is still required for the last position.
                                                                                                    // An x with a count of 2 or 5 fails here even if the
                                                                                                    // closing entry would match.
                                                                                                    cou = 0;
                                                                                                    for (k = 0; k < MB.NN; k++)
                                                                                                    {
                                                                                                        if (MB.MMG[k][x] > 0)
                                                                                                        {
                                                                                                            cou++;
                                                                                                        }
                                                                                                    }
                                                                                                    // Passing this makes all six atoms accepted. Only
                                                                                                    // the closing check against i still stands between
                                                                                                    // the search and the labelling code.
                                                                                                    if (cou == 4 || cou == 3)
                                                                                                    {
                                                                                                        if (cou == 4)
                                                                                                        {
                                                                                                            aS++;
                                                                                                      
                                                                                                            // Last flag set; slots 1 to 6 now describe exactly
                                                                                                            // the six atoms on the current path.
                                                                                                            others[6] = 1;
                                                                                                        }
                                                                                                        // Rebuilds aS from the six flags, which now match
                                                                                                        // the six current atoms because every level clears
                                                                                                        // its slot per candidate. Example: flags 1, 0, 0, 1,
                                                                                                        // 0, 0 give aS = 2, whatever value the increments
                                                                                                        // above had reached after earlier failed candidates.
                                                                                                        aS = others[1] + others[2] + others[3] + others[4] + others[5] + others[6];
                                                                                                        // Only the iteration with z equal to i can pass the
                                                                                                        // test below. This loop therefore amounts to a
                                                                                                        // single test of MMG[i][x], repeated MB.NN times.
                                                                                                        for (int z = 0; z < MB.NN; z++)
                                                                                                        {
                                                                                                            // Closes the ring: the entry MMG[i][x], with i as
                                                                                                            // the row, must be 1. The full cycle then reads 2,
                                                                                                            // 1, 2, 1, 2, 1 along i to a, a to m, m to s, s to
                                                                                                            // u, u to x and x back to i. Everything inside runs
                                                                                                            // at most once per call, since it ends in return 1.
                                                                                                            if (i == z && MB.MMG[z][x] == 1)
                                                                                                            {
                                                                                                                // cou no longer holds a column count. It is zeroed
                                                                                                                // here and then counts how many of the six atoms
                                                                                                                // have a diagonal of 7, and every labelling branch
                                                                                                                // below tests it. The count must therefore be
                                                                                                                // complete before any branch runs.
                                                                                                                cou = 0;
                                                                                                                // Each type 7 ring atom gets code 144 and its own
                                                                                                                // serial from TFC[144], which rises by one per atom,
                                                                                                                // and leaves aS, which then counts the flagged type 6
                                                                                                                // atoms only.
                                                                                                                // Example: with TFC[144] at 5 beforehand, two type 7
                                                                                                                // atoms get serials 6 and 7. Later branches either
                                                                                                                // require cou to be 0 or touch only type 6 atoms, so
                                                                                                                // these labels stay in place.
                                                                                                                if (MB.MMG[i][i] == 7)
                                                                                                                {
                                                                                                                    // One per type 7 atom, so a ring with two such atoms
                                                                                                                    // ends with cou = 2.
                                                                                                                    cou++;
                                                                                                                    // Removing this position's flag keeps a flagged type
                                                                                                                    // 7 atom out of the 146 tally and out of the 6 - cou
                                                                                                                    // - aS remainder, so each atom is counted once in
                                                                                                                    // TFNUM. Example: a flagged type 7 atom at position
                                                                                                                    // 1 plus one flagged type 6 atom takes aS from 2
                                                                                                                    // down to 1.
                                                                                                                    aS -= others[1];
                                                                                                                    // The counter is advanced before its value is copied
                                                                                                                    // into MMFN. With TFC[144] at 0 before, the first
                                                                                                                    // type 7 atom labelled gets serial 1.
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[i][i] = 144;
                                                                                                                    // For 144 the serial is unique to each atom. By
                                                                                                                    // contrast, the flagged atoms of one ring share a
                                                                                                                    // single serial under codes 63 to 67 and 123 to 126.
                                                                                                                    MB.MMFN[i] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                // Positions are tested in walk order, so type 7
                                                                                                                // serials follow it. Two type 7 atoms at a and s get
                                                                                                                // consecutive serials, with a taking the lower one.
                                                                                                                if (MB.MMG[a][a] == 7)
                                                                                                                {
                                                                                                                    cou++;
                                                                                                                    aS -= others[2];
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[a][a] = 144;
                                                                                                                    MB.MMFN[a] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                if (MB.MMG[m][m] == 7)
                                                                                                                {
                                                                                                                    cou++;
                                                                                                                    aS -= others[3];
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[m][m] = 144;
                                                                                                                    MB.MMFN[m] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                if (MB.MMG[s][s] == 7)
                                                                                                                {
                                                                                                                    cou++;
                                                                                                                    aS -= others[4];
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[s][s] = 144;
                                                                                                                    MB.MMFN[s] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                if (MB.MMG[u][u] == 7)
                                                                                                                {
                                                                                                                    cou++;
                                                                                                                    aS -= others[5];
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[u][u] = 144;
                                                                                                                    MB.MMFN[u] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                // After this last test, cou equals the number of
                                                                                                                // type 7 atoms, from 0 to 6, and aS the number of
                                                                                                                // flagged atoms whose diagonal is 6.
                                                                                                                if (MB.MMG[x][x] == 7)
                                                                                                                {
                                                                                                                    cou++;
                                                                                                                    aS -= others[6];
                                                                                                                    MB.TFC[144]++;
                                                                                                                    MB.MMF[x][x] = 144;
                                                                                                                    MB.MMFN[x] =
                                                                                                                    MB.TFC[144];
                                                                                                                }
                                                                                                                // The branches for cou == 0 are mutually exclusive,
                                                                                                                // one for each aS value from 0 to 6. Without type 7
                                                                                                                // atoms aS equals the flag count, which lies in that
                                                                                                                // range, so exactly one of them runs. When cou is
                                                                                                                // above 0 none of them runs.
                                                                                                                if (aS == 0 && cou == 0)
                                                                                                                {
                                                                                                                    // With no substituent and no type 7 atom, TFNUM[145]
                                                                                                                    // and TFC[145] rise by 6, and the atoms take the six
                                                                                                                    // next serials in walk order.
                                                                                                                    MB.TFNUM[145] += 6;
                                                                                                                    // Example: with TFC[145] at 10 before, i gets 11, a
                                                                                                                    // 12, m 13, s 14, u 15 and x 16. The counter then
                                                                                                                    // ends at 16 after the final step of this branch.
                                                                                                                    MB.MMF[i][i] = 145;
                                                                                                                    MB.MMFN[i] = MB.TFC[145] + 1;
                                                                                                                    MB.MMF[a][a] = 145;
                                                                                                                    MB.MMFN[a] = MB.TFC[145] + 2;
                                                                                                                    MB.MMF[m][m] = 145;
                                                                                                                    MB.MMFN[m] = MB.TFC[145] + 3;
                                                                                                                    MB.MMF[s][s] = 145;
                                                                                                                    MB.MMFN[s] = MB.TFC[145] + 4;
                                                                                                                    MB.MMF[u][u] = 145;
                                                                                                                    MB.MMFN[u] = MB.TFC[145] + 5;
                                                                                                                    MB.MMF[x][x] = 145;
                                                                                                                    MB.MMFN[x] = MB.TFC[145] + 6;
                                                                                                                    // The counter is advanced only after all six serials
                                                                                                                    // are written, because each serial adds its offset
                                                                                                                    // to the old value. Moving this step first would
                                                                                                                    // shift every serial up by six.
                                                                                                                    MB.TFC[145] += 6;
                                                                                                                }

                                                                                                                // Exactly one flagged atom. The ring counts once
                                                                                                                // under 63, and that atom alone takes code 63 and
                                                                                                                // the new serial. The five unflagged atoms get no
                                                                                                                // MMF diagonal or MMFN write in this branch, so they
                                                                                                                // keep whatever they held before.
                                                                                                                if (aS == 1 && cou == 0)
                                                                                                                {
                                                                                                                    // In every branch of this method, the TFNUM and TFC
                                                                                                                    // of a chosen code rise by the same amount. Here
                                                                                                                    // each rises by one per ring, while in the plain 145
                                                                                                                    // branch above each rises by six.
                                                                                                                    MB.TFNUM[63]++;
                                                                                                                    MB.TFC[63]++;
                                                                                                                    // Code and serial are written under separate tests
                                                                                                                    // of the same flag. Both run or neither does, so a
                                                                                                                    // flagged atom always receives both values.
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[i][i] = 63;
                                                                                                                    }
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[i] = MB.TFC[63];
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[a][a] = 63;
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[a] = MB.TFC[63];
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[m][m] = 63;
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[m] = MB.TFC[63];
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[s][s] = 63;
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[s] = MB.TFC[63];
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[u][u] = 63;
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[u] = MB.TFC[63];
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[x][x] = 63;
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[x] = MB.TFC[63];
                                                                                                                    }
                                                                                                                }
                                                                                                                // Three flagged atoms. The ring counts once under
                                                                                                                // 123, and all three flagged atoms share the new
                                                                                                                // serial. Example: with TFC[123] at 4 before, each
                                                                                                                // flagged atom gets MMFN 5. Unlike the two-flag
                                                                                                                // case, where the flags sit is not examined.
                                                                                                                if (aS == 3 && cou == 0)
                                                                                                                {
                                                                                                                    // TFNUM[123] and TFC[123] each rise by one per ring,
                                                                                                                    // however the three flags are placed around it.
                                                                                                                    MB.TFNUM[123]++;
                                                                                                                    MB.TFC[123]++;
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[i][i] = 123;
                                                                                                                    }
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[i] = MB.TFC[123];
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[a][a] = 123;
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[a] = MB.TFC[123];
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[m][m] = 123;
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[m] = MB.TFC[123];
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[s][s] = 123;
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[s] = MB.TFC[123];
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[u][u] = 123;
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[u] = MB.TFC[123];
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[x][x] = 123;
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[x] = MB.TFC[123];
                                                                                                                    }
                                                                                                                }
                                                                                                                // Four flagged atoms: code 124, counted once per
                                                                                                                // ring, with all four sharing one serial. The two
                                                                                                                // unflagged atoms keep their earlier MMF diagonal
                                                                                                                // and MMFN, and their positions play no part in
                                                                                                                // choosing the code.
                                                                                                                if (aS == 4 && cou == 0)
                                                                                                                {
                                                                                                                    MB.TFNUM[124]++;
                                                                                                                    MB.TFC[124]++;
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[i][i] = 124;
                                                                                                                    }
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[i] = MB.TFC[124];
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[a][a] = 124;
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[a] = MB.TFC[124];
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[m][m] = 124;
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[m] = MB.TFC[124];
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[s][s] = 124;
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[s] = MB.TFC[124];
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[u][u] = 124;
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[u] = MB.TFC[124];
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[x][x] = 124;
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[x] = MB.TFC[124];
                                                                                                                    }
                                                                                                                }
                                                                                                                // Five flagged atoms: code 125, in the same pattern
                                                                                                                // as 123 and 124, with five atoms sharing the
                                                                                                                // serial. Only the number of flags chooses among 63,
                                                                                                                // 123, 124 and 125. For two flags the positions
                                                                                                                // matter as well, and that case is handled further
                                                                                                                // down.
                                                                                                                if (aS == 5 && cou == 0)
                                                                                                                {
                                                                                                                    MB.TFNUM[125]++;
                                                                                                                    MB.TFC[125]++;
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[i][i] = 125;
                                                                                                                    }
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[i] = MB.TFC[125];
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[a][a] = 125;
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[a] = MB.TFC[125];
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[m][m] = 125;
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[m] = MB.TFC[125];
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[s][s] = 125;
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[s] = MB.TFC[125];
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[u][u] = 125;
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[u] = MB.TFC[125];
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMF[x][x] = 125;
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.MMFN[x] = MB.TFC[125];
                                                                                                                    }
                                                                                                                }
                                                                                                                // All six positions are flagged, so no per-atom flag
                                                                                                                // test is needed. Every ring atom takes code 126 and
                                                                                                                // the single new serial. Example: with TFC[126] at 0
                                                                                                                // before, all six atoms get MMFN 1.
                                                                                                                if (aS == 6 && cou == 0)
                                                                                                                {
                                                                                                                    // TFNUM[126] rises by one per matched ring, although
                                                                                                                    // six MMF diagonal entries change.
                                                                                                                    MB.TFNUM[126]++;
                                                                                                                    MB.TFC[126]++;
                                                                                                                    MB.MMF[i][i] = 126;
                                                                                                                    MB.MMFN[i] =
                                                                                                                    MB.TFC[126];
                                                                                                                    MB.MMF[a][a] = 126;
                                                                                                                    MB.MMFN[a] =
                                                                                                                    MB.TFC[126];
                                                                                                                    MB.MMF[m][m] = 126;
                                                                                                                    MB.MMFN[m] =
                                                                                                                    MB.TFC[126];
                                                                                                                    MB.MMF[s][s] = 126;
                                                                                                                    MB.MMFN[s] =
                                                                                                                    MB.TFC[126];
                                                                                                                    MB.MMF[u][u] = 126;
                                                                                                                    MB.MMFN[u] =
                                                                                                                    MB.TFC[126];
                                                                                                                    MB.MMF[x][x] = 126;
                                                                                                                    MB.MMFN[x] =
                                                                                                                    MB.TFC[126];
                                                                                                                }
                                                                                                                // Two flagged atoms: the code depends on how far
                                                                                                                // apart they sit. With slot 6 next to slot 1, the
                                                                                                                // fifteen possible pairs split into six adjacent
                                                                                                                // pairs under 65, six pairs one atom apart under 66
                                                                                                                // and three opposite pairs under 67. Each pair
                                                                                                                // appears in exactly one test, so exactly one
                                                                                                                // counter moves.
                                                                                                                if (aS == 2 && cou == 0)
                                                                                                                {
                                                                                                                    // sw carries the chosen class, 1, 2 or 3, into the
                                                                                                                    // assignments below. The else on the first test
                                                                                                                    // gives it a value on every path, which C# requires
                                                                                                                    // before it is read. With exactly two flags set, one
                                                                                                                    // of the later tests, or the first one, always sets
                                                                                                                    // it to a class.
                                                                                                                    int sw;
                                                                                                                    // Adjacent pair at positions 1 and 2, i and a, the
                                                                                                                    // atoms joined by the entry of 2 checked first in
                                                                                                                    // the walk.
                                                                                                                    if (others[1] == 1 && others[2] == 1)
                                                                                                                    {
                                                                                                                        // TFNUM[65] and TFC[65] rise together by one for the
                                                                                                                        // pair. With only two flags set, no other pair test
                                                                                                                        // in this branch can add to them.
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65] += 1;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        sw = 0;
                                                                                                                    }
                                                                                                                    if (others[2] == 1 && others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[3] == 1 && others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[4] == 1 && others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[5] == 1 && others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    // Positions 6 and 1, x and i, are joined through the
                                                                                                                    // closing entry, so this pair counts as adjacent
                                                                                                                    // under 65 like the five before it.
                                                                                                                    if (others[6] == 1 && others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[65] += 1;
                                                                                                                        sw = 1;
                                                                                                                        MB.TFC[65]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    // Pairs with one atom between them: 1 and 3, 1 and
                                                                                                                    // 5, 2 and 4, 2 and 6, 3 and 5, and 4 and 6. The
                                                                                                                    // pairs 1 and 5 and 2 and 6 are one apart going
                                                                                                                    // round through the closing link between x and i.
                                                                                                                    if (others[1] == 1 && others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        // sw changes only when a test passes. Exactly one
                                                                                                                        // passes, so its final value reflects that pair and
                                                                                                                        // not the last test evaluated.
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[1] == 1 && others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[2] == 1 && others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[2] == 1 && others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[3] == 1 && others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[4] == 1 && others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[66] += 1;
                                                                                                                        sw = 2;
                                                                                                                        MB.TFC[66]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    // Opposite pairs, three steps apart either way
                                                                                                                    // round: 3 and 6, 2 and 5, 1 and 4, written with the
                                                                                                                    // higher slot first. Ring distance does not depend
                                                                                                                    // on the start atom or walk direction, so the same
                                                                                                                    // two atoms fall into the same class whichever i the
                                                                                                                    // search picked.
                                                                                                                    if (others[6] == 1 && others[3] == 1)
                                                                                                                    {
                                                                                                                        // TFNUM[67] and TFC[67] rise by one per ring whose
                                                                                                                        // two flags sit opposite each other.
                                                                                                                        MB.TFNUM[67] += 1;
                                                                                                                        sw = 3;
                                                                                                                        MB.TFC[67]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[5] == 1 && others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[67] += 1;
                                                                                                                        sw = 3;
                                                                                                                        MB.TFC[67]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    if (others[4] == 1 && others[1] == 1)
                                                                                                                    {
                                                                                                                        MB.TFNUM[67] += 1;
                                                                                                                        sw = 3;
                                                                                                                        MB.TFC[67]
                                                                                                                        += 1;
                                                                                                                    }
                                                                                                                    // The class is applied only to the two flagged
                                                                                                                    // atoms, and the other four keep their earlier MMF
                                                                                                                    // diagonal and MMFN. Each position has one block
                                                                                                                    // that sets the code and a second block that sets
                                                                                                                    // the serial.
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        // The three sw tests exclude each other, so a
                                                                                                                        // flagged atom receives exactly one of 65, 66 or 67.
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[i][i] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[i][i] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[i][i] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    // Both flagged atoms get the counter value just
                                                                                                                    // reached, so they share one serial. Example: flags
                                                                                                                    // at i and m with TFC[66] at 2 before. The test for
                                                                                                                    // slots 1 and 3 moves it to 3, and i and m both get
                                                                                                                    // MMF 66 and MMFN 3.
                                                                                                                    if (others[1] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            // The serial comes from the TFC of the same code
                                                                                                                            // just chosen, which the pair test advanced by one
                                                                                                                            // for this ring.
                                                                                                                            MB.MMFN[i] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[i] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[i] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                    // Position a gets the same treatment as i. If a is
                                                                                                                    // one of the two flagged atoms, it takes the same
                                                                                                                    // code and serial as its partner.
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[a][a] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[a][a] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[a][a] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[2] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMFN[a] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[a] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[a] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[m][m] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[m][m] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[m][m] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[3] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMFN[m] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[m] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[m] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[s][s] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[s][s] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[s][s] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[4] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMFN[s] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[s] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[s] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[u][u] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[u][u] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[u][u] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[5] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMFN[u] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[u] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[u] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                    // x is the last position checked. By the end of this
                                                                                                                    // block both flagged atoms carry the same code and
                                                                                                                    // serial.
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMF[x][x] = 65;
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMF[x][x] = 66;
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMF[x][x] = 67;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (others[6] == 1)
                                                                                                                    {
                                                                                                                        if (sw == 1)
                                                                                                                        {
                                                                                                                            MB.MMFN[x] =
                                                                                                                            MB.TFC[65];
                                                                                                                        }
                                                                                                                        if (sw == 2)
                                                                                                                        {
                                                                                                                            MB.MMFN[x] =
                                                                                                                            MB.TFC[66];
                                                                                                                        }
                                                                                                                        if (sw == 3)
                                                                                                                        {
                                                                                                                            MB.MMFN[x] =
                                                                                                                            MB.TFC[67];
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                // Any type 7 atom in the ring sends it here instead
                                                                                                                // of to the branches above. TFNUM gains per-atom
                                                                                                                // counts: type 7 atoms under 144, flagged type 6
                                                                                                                // atoms under 146 and the remainder under 145. Example:
                                                                                                                // one type 7 atom and one flagged atom add 1 under
                                                                                                                // 144, 1 under 146 and 6 - 1 - 1 = 4 under 145.
                                                                                                                if (cou > 0)
                                                                                                                {
                                                                                                                    MB.TFNUM[144] += cou;
                                                                                                                    MB.TFNUM[146] += aS;
                                                                                                                    MB.TFNUM[145] += 6 - cou - aS;
                                                                                                                    // Type 6 atoms are now labelled one by one in walk
                                                                                                                    // order. A flagged atom takes 146 and the next
                                                                                                                    // TFC[146] serial, and an unflagged one takes 145
                                                                                                                    // and the next TFC[145] serial. Unlike the cou == 0
                                                                                                                    // branches, every atom here gets its own serial, so
                                                                                                                    // two flagged atoms do not share one.
                                                                                                                    if (MB.MMG[i][i] == 6 && others[1] == 1)
                                                                                                                    {
                                                                                                                        // The counter is advanced and then copied, so two
                                                                                                                        // flagged type 6 atoms on this ring get consecutive
                                                                                                                        // 146 serials.
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[i][i] = 146;
                                                                                                                        MB.MMFN[i] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    // Example: TFC[145] at 3, with m, s, u and x as
                                                                                                                    // unflagged type 6 atoms. They get serials 4, 5, 6
                                                                                                                    // and 7 in that order, and TFC[145] ends at 7, which
                                                                                                                    // matches the 4 added to TFNUM[145] for that ring.
                                                                                                                    if (MB.MMG[i][i] == 6 && others[1] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[i][i] = 145;
                                                                                                                        MB.MMFN[i] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                    if (MB.MMG[a][a] == 6 && others[2] == 1)
                                                                                                                    {
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[a][a] = 146;
                                                                                                                        MB.MMFN[a] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    if (MB.MMG[a][a] == 6 && others[2] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[a][a] = 145;
                                                                                                                        MB.MMFN[a] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                    if (MB.MMG[m][m] == 6 && others[3] == 1)
                                                                                                                    {
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[m][m] = 146;
                                                                                                                        MB.MMFN[m] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    if (MB.MMG[m][m] == 6 && others[3] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[m][m] = 145;
                                                                                                                        MB.MMFN[m] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                    if (MB.MMG[s][s] == 6 && others[4] == 1)
                                                                                                                    {
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[s][s] = 146;
                                                                                                                        MB.MMFN[s] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    if (MB.MMG[s][s] == 6 && others[4] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[s][s] = 145;
                                                                                                                        MB.MMFN[s] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                    if (MB.MMG[u][u] == 6 && others[5] == 1)
                                                                                                                    {
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[u][u] = 146;
                                                                                                                        MB.MMFN[u] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    if (MB.MMG[u][u] == 6 && others[5] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[u][u] = 145;
                                                                                                                        MB.MMFN[u] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                    // x is handled last. When x and an earlier position
                                                                                                                    // both need the same code, x ends with the higher
                                                                                                                    // serial.
                                                                                                                    if (MB.MMG[x][x] == 6 && others[6] == 1)
                                                                                                                    {
                                                                                                                        MB.TFC[146]++;
                                                                                                                        MB.MMF[x][x] = 146;
                                                                                                                        MB.MMFN[x] =
                                                                                                                        MB.TFC[146];
                                                                                                                    }
                                                                                                                    if (MB.MMG[x][x] == 6 && others[6] == 0)
                                                                                                                    {
                                                                                                                        MB.TFC[145]++;
                                                                                                                        MB.MMF[x][x] = 145;
                                                                                                                        MB.MMFN[x] =
                                                                                                                        MB.TFC[145];
                                                                                                                    }
                                                                                                                }
                                                                                                                // The diagonal of each ring atom is rewritten only
                                                                                                                // after every branch above has read it. Doing this
                                                                                                                // earlier would make the tests against 6 and 7 in
                                                                                                                // the labelling code miss. All type 7 atoms become
                                                                                                                // 117 first, then all type 6 atoms become 116.
                                                                                                                // Neither new value is 6 or 7, so the two passes
                                                                                                                // cannot affect each other.
                                                                                                                if (MB.MMG[i][i] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[i][i] = 117;
                                                                                                                }
                                                                                                                if (MB.MMG[a][a] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[a][a] = 117;
                                                                                                                }
                                                                                                                if (MB.MMG[m][m] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[m][m] = 117;
                                                                                                                }
                                                                                                                if (MB.MMG[s][s] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[s][s] = 117;
                                                                                                                }
                                                                                                                if (MB.MMG[u][u] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[u][u] = 117;
                                                                                                                }
                                                                                                                if (MB.MMG[x][x] == 7)
                                                                                                                {
                                                                                                                    MB.MMG[x][x] = 117;
                                                                                                                }
                                                                                                                // Every ring atom passed the 6 or 7 test on the way
                                                                                                                // in, and its MMG diagonal has not changed since.
                                                                                                                // After these passes all six therefore hold 116 or
                                                                                                                // 117.
                                                                                                                if (MB.MMG[i][i] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[i][i] = 116;
                                                                                                                }
                                                                                                                if (MB.MMG[a][a] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[a][a] = 116;
                                                                                                                }
                                                                                                                if (MB.MMG[m][m] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[m][m] = 116;
                                                                                                                }
                                                                                                                if (MB.MMG[s][s] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[s][s] = 116;
                                                                                                                }
                                                                                                                if (MB.MMG[u][u] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[u][u] = 116;
                                                                                                                }
                                                                                                                if (MB.MMG[x][x] == 6)
                                                                                                                {
                                                                                                                    MB.MMG[x][x] = 116;
                                                                                                                }
                                                                                                                // Setting RCC to 0 for all six atoms gives a second
                                                                                                                // reason they fail the entry test on later calls,
                                                                                                                // separate from the diagonal rewrite above.
                                                                                                                MB.RCC[i] = 0;
                                                                                                                MB.RCC[a] = 0;
                                                                                                                MB.RCC[m] = 0;
                                                                                                                MB.RCC[s] = 0;
                                                                                                                MB.RCC[u] = 0;
                                                                                                                MB.RCC[x] = 0;
                                                                                                                // MMF off the diagonal is set to 1 in both
                                                                                                                // orientations for the six ring links, while its
                                                                                                                // diagonal keeps the codes written above. MMG keeps
                                                                                                                // its link values of 1 and 2.
                                                                                                                MB.MMF[i][a] = 1;
                                                                                                                MB.MMF[a][i] = 1;
                                                                                                                MB.MMF[m][a] = 1;
                                                                                                                MB.MMF[a][m] = 1;
                                                                                                                // These writes touch only cells off the diagonal,
                                                                                                                // since the six atoms are distinct. Their order
                                                                                                                // relative to the code writes above therefore makes
                                                                                                                // no difference.
                                                                                                                MB.MMF[m][s] = 1;
                                                                                                                MB.MMF[s][m] = 1;
                                                                                                                MB.MMF[u][s] = 1;
                                                                                                                MB.MMF[s][u] = 1;
                                                                                                                MB.MMF[u][x] = 1;
                                                                                                                MB.MMF[x][u] = 1;
                                                                                                                // Closing link between x and i, set in both
                                                                                                                // orientations like the five path links.
                                                                                                                MB.MMF[i][x] = 1;
                                                                                                                MB.MMF[x][i] = 1;
                                                                                                                // Returns as soon as one ring is labelled, leaving
                                                                                                                // the remaining start indices untried. Another call
                                                                                                                // is needed to reach any further ring.
                                                                                                                return 1;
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
            }
            // Reached only when no start index completes the cycle. No MB table was written in
            // that case, since every write sits after the closing test.
            return 0;
        }
    }
}
