/*
 * Classifies and tallies the nodes of graphs kept in static tables reached through MB, where each
 * matrix holds a type code on its diagonal and a positive off-diagonal value wherever two nodes
 * are linked, MMFN holds a group number per node and TFNUM a count per code. Link-cutting searches
 * (checkpoly with onePoly on MMF, RingCheck with onemolcheckb on MMG) flag one side of a split in
 * MSSS, or mark nodes whose links lie on cycles and count three- and four-node cycles. MB2nd and
 * CrossTerm rewrite codes and count patterns by scanning MMFu and MMFNu, where a zeroed MMFNu
 * entry stops a node from matching again, and MB2nd adjusts TFNUM as it rewrites codes. The
 * remaining methods turn TFNUM into weighted sums, build a formula string, or tally distinct
 * groups by MaSd value in ConvM_S, which first calls initMS and fixOEt. Nothing here writes MMFu,
 * raises an MMFNu entry or fills the per-code weight tables, so those must hold data before the
 * methods that read them run.
 */
using static MB.MB;

namespace MB
{
    /// <summary>
    /// Every method reads and writes static tables reached through MB, so two instances of this
    /// class still act on the same shared data; the only per-instance state is MTFG.
    /// </summary>
    public class OtherJob
    {
        /// <summary>
        /// Read only by the final pass of MB2nd, which adds up its Check_Ring3D results over each
        /// linked neighbour of a node and compares the sum with 2 or 3.
        /// </summary>
        MT2FG MTFG = new MT2FG();
        /// <summary>
        /// Links together MMF nodes that carry the same diagonal code and the same MMFN group
        /// number, writing 1 into both directions so the matrix stays symmetric. The group size
        /// depends on the code: 65, 66, 67 and 142 need two matching nodes, 123 and 143 three, 124
        /// four, 125 five and 126 six, and with fewer matches nothing is linked. checkpoly calls it
        /// before cutting links, so these joins count as paths when onePoly tests reachability.
        /// </summary>
        public void fixBond()
        {
            // check marks every node that has already joined a group; a marked node is skipped as
            // a later start and as a later partner, so nodes linked from one start are never
            // picked up by another.
            int[] check = new int[MB.MaxAtomYMB];
            for (int j = 0; j < MB.NN; j++)
            {
                check[j] = 0;
            }
            for (int i = 0; i < MB.NN; i++)
            {
                // The branches are exclusive by diagonal code, and the start node i is the lowest
                // index of its group because partners are searched only at higher indices.
                // Example: nodes 2 and 5 coded 65 with MMFN 1 give MMF[2][5] = MMF[5][2] = 1 and
                // both get marked, so i = 5 is skipped later. A third such node at index 7 is also
                // linked to 2, because check[i] is not tested again inside the partner loop, but
                // it is not linked to 5.
                if (MB.MMF[i][i] == 65 && check[i] == 0)
                {
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 65 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            // Writing both directions keeps MMF symmetric, which onePoly depends
                            // on, since it follows a link only from the node it has already
                            // reached.
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            // Marking i makes the outer loop pass over it later; marking j keeps
                            // later starts from claiming it.
                            check[i] = 1;
                            check[j] = 1;
                        }
                    }
                }
                else if (MB.MMF[i][i] == 66 && check[i] == 0)
                {
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 66 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            check[i] = 1;
                            check[j] = 1;
                        }
                    }
                }
                else if (MB.MMF[i][i] == 67 && check[i] == 0)
                {
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 67 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            check[i] = 1;
                            check[j] = 1;
                        }
                    }
                }
                else if (MB.MMF[i][i] == 142 && check[i] == 0)
                {
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 142 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            MB.MMF[i][j] = 1;
                            MB.MMF[j][i] = 1;
                            check[i] = 1;
                            check[j] = 1;
                        }
                    }
                }
                else if (MB.MMF[i][i] == 123 && check[i] == 0)
                {
                    // Code 123 needs a third member: k is compared with j's group, which already
                    // equals i's, and only when such a k exists are the three links i-j, j-k and
                    // i-k written, so two 123 nodes on their own stay unlinked.
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 123 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            for (int k = j + 1; k < MB.NN; k++)
                            {
                                if (MB.MMF[k][k] == 123 && MB.MMFN[k] == MB.MMFN[j] && check[k] == 0)
                                {
                                    MB.MMF[i][j] = 1;
                                    MB.MMF[j][i] = 1;
                                    MB.MMF[k][j] = 1;
                                    MB.MMF[j][k] = 1;
                                    MB.MMF[i][k] = 1;
                                    MB.MMF[k][i] = 1;
                                    check[i] = 1;
                                    check[j] = 1;
                                    check[k] = 1;
                                }
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 143 && check[i] == 0)
                {
                    // Same three-member rule as the 123 branch, applied to code 143.
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 143 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            for (int k = j + 1; k < MB.NN; k++)
                            {
                                if (MB.MMF[k][k] == 143 && MB.MMFN[k] == MB.MMFN[j] && check[k] == 0)
                                {
                                    MB.MMF[i][j] = 1;
                                    MB.MMF[j][i] = 1;
                                    MB.MMF[k][j] = 1;
                                    MB.MMF[j][k] = 1;
                                    MB.MMF[i][k] = 1;
                                    MB.MMF[k][i] = 1;
                                    check[i] = 1;
                                    check[j] = 1;
                                    check[k] = 1;
                                }
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 124 && check[i] == 0)
                {
                    // Code 124 needs four members in index order i < j < k < l, and all six pairs
                    // among them are linked, so each member ends up adjacent to every other
                    // member.
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 124 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            for (int k = j + 1; k < MB.NN; k++)
                            {
                                if (MB.MMF[k][k] == 124 && MB.MMFN[k] == MB.MMFN[j] && check[k] == 0)
                                {
                                    for (int l = k + 1; l < MB.NN; l++)
                                    {
                                        if (MB.MMF[l][l] == 124 && MB.MMFN[k] == MB.MMFN[l] && check[l] == 0)
                                        {
                                            MB.MMF[i][j] = 1;
                                            MB.MMF[j][i] = 1;
                                            MB.MMF[k][j] = 1;
                                            MB.MMF[j][k] = 1;
                                            MB.MMF[i][k] = 1;
                                            MB.MMF[k][i] = 1;
                                            MB.MMF[k][l] = 1;
                                            MB.MMF[l][k] = 1;
                                            MB.MMF[j][l] = 1;
                                            MB.MMF[l][j] = 1;
                                            MB.MMF[i][l] = 1;
                                            MB.MMF[l][i] = 1;
                                            check[i] = 1;
                                            check[j] = 1;
                                            check[k] = 1;
                                            check[l] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 125 && check[i] == 0)
                {
                    // Code 125 extends the same pattern to five members in index order and writes
                    // the ten pairwise links among them, twenty matrix entries in all.
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 125 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            for (int k = j + 1; k < MB.NN; k++)
                            {
                                if (MB.MMF[k][k] == 125 && MB.MMFN[k] == MB.MMFN[j] && check[k] == 0)
                                {
                                    for (int l = k + 1; l < MB.NN; l++)
                                    {
                                        if (MB.MMF[l][l] == 125 && MB.MMFN[k] == MB.MMFN[l] && check[l] == 0)
                                        {
                                            for (int m = l + 1; m < MB.NN; m++)
                                            {
                                                if (MB.MMF[m][m] == 125 && MB.MMFN[m] == MB.MMFN[l] && check[m] == 0)
                                                {
                                                    MB.MMF[i][j] = 1;
                                                    MB.MMF[j][i] = 1;
                                                    MB.MMF[k][j] = 1;
                                                    MB.MMF[j][k] = 1;
                                                    MB.MMF[i][k] = 1;
                                                    MB.MMF[k][i] = 1;

                                                    MB.MMF[k][l] = 1;
                                                    MB.MMF[l][k] = 1;
                                                    MB.MMF[j][l] = 1;
                                                    MB.MMF[l][j] = 1;
                                                    MB.MMF[i][l] = 1;
                                                    MB.MMF[l][i] = 1;

                                                    MB.MMF[k][m] = 1;
                                                    MB.MMF[m][k] = 1;
                                                    MB.MMF[j][m] = 1;
                                                    MB.MMF[m][j] = 1;
                                                    MB.MMF[i][m] = 1;
                                                    MB.MMF[m][i] = 1;

                                                    MB.MMF[l][m] = 1;
                                                    MB.MMF[m][l] = 1;
                                                    check[i] = 1;
                                                    check[j] = 1;
                                                    check[k] = 1;
                                                    check[l] = 1;
                                                    check[m] = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 126 && check[i] == 0)
                {
                    // Code 126 needs six members in index order and writes the fifteen pairwise
                    // links among them; the innermost index is named k2 because k is already in
                    // use.
                    for (int j = i + 1; j < MB.NN; j++)
                    {
                        if (MB.MMF[j][j] == 126 && MB.MMFN[i] == MB.MMFN[j] && check[j] == 0)
                        {
                            for (int k = j + 1; k < MB.NN; k++)
                            {
                                if (MB.MMF[k][k] == 126 && MB.MMFN[k] == MB.MMFN[j] && check[k] == 0)
                                {
                                    for (int l = k + 1; l < MB.NN; l++)
                                    {
                                        if (MB.MMF[l][l] == 126 && MB.MMFN[k] == MB.MMFN[l] && check[l] == 0)
                                        {
                                            for (int m = l + 1; m < MB.NN; m++)
                                            {
                                                if (MB.MMF[m][m] == 126 && MB.MMFN[m] == MB.MMFN[l] && check[m] == 0)
                                                {

                                                    for (int k2 = m + 1; k2 < MB.NN; k2++)
                                                    {
                                                        if (MB.MMF[k2][k2] == 126 && MB.MMFN[k2] == MB.MMFN[m] && check[k2] == 0)
                                                        {
                                                            MB.MMF[i][j] = 1;
                                                            MB.MMF[j][i] = 1;
                                                            MB.MMF[k][j] = 1;
                                                            MB.MMF[j][k] = 1;
                                                            MB.MMF[i][k] = 1;
                                                            MB.MMF[k][i] = 1;
                                                            MB.MMF[k][l] = 1;
                                                            MB.MMF[l][k] = 1;
                                                            MB.MMF[j][l] = 1;
                                                            MB.MMF[l][j] = 1;
                                                            MB.MMF[i][l] = 1;
                                                            MB.MMF[l][i] = 1;
                                                            MB.MMF[k][m] = 1;
                                                            MB.MMF[m][k] = 1;
                                                            MB.MMF[j][m] = 1;
                                                            MB.MMF[m][j] = 1;
                                                            MB.MMF[i][m] = 1;
                                                            MB.MMF[m][i] = 1;
                                                            MB.MMF[l][m] = 1;
                                                            MB.MMF[m][l] = 1;
                                                            MB.MMF[k][k2] = 1;
                                                            MB.MMF[k2][k] = 1;
                                                            MB.MMF[j][k2] = 1;
                                                            MB.MMF[k2][j] = 1;
                                                            MB.MMF[i][k2] = 1;
                                                            MB.MMF[k2][i] = 1;
                                                            MB.MMF[l][k2] = 1;
                                                            MB.MMF[k2][l] = 1;
                                                            MB.MMF[m][k2] = 1;
                                                            MB.MMF[k2][m] = 1;
                                                            check[i] = 1;
                                                            check[j] = 1;
                                                            check[k] = 1;
                                                            check[l] = 1;
                                                            check[m] = 1;
                                                            check[k2] = 1;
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
        /// <summary>
        /// Finds nodes that a single cut link would separate from the end markers: MSSS is cleared,
        /// fixBond adds its group links, and each link of MMF is then removed in turn while onePoly
        /// decides which side to flag. onePoly only ever sets MSSS entries to 1, so a node stays
        /// flagged if any one cut separates it.
        /// </summary>
        public void checkpoly()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                MB.MSSS[i] = 0;
            }
            // Runs before the cut loop so that the links fixBond adds between group members are
            // already present when connectivity is judged.
            fixBond();
            for (int i = 0; i < MB.NN; i++)
            {
                for (int j = 0; j < MB.NN; j++)
                {
                    // Each undirected link is met twice, as (i, j) and as (j, i), so onePoly runs
                    // twice per link; both runs see the same cut and flag the same nodes. The
                    // MMF[i][i] != 0 test skips rows of nodes with a zero diagonal.
                    if (i != j && MB.MMF[i][i] != 0 && MB.MMF[i][j] > 0)
                    {
                        // The link value is saved because it can be greater than 1, both
                        // directions are zeroed so neither end can reach across the cut, and
                        // restoring afterwards leaves MMF as it was for the next pair.
                        int tempn = MB.MMF[i][j];
                        MB.MMF[i][j] = 0;
                        MB.MMF[j][i] = 0;
                        // onePoly receives NN, so it scans the same node range as this loop.
                        onePoly(MB.NN);
                        MB.MMF[i][j] = tempn;
                        MB.MMF[j][i] = tempn;
                    }
                }
            }
        }
        /// <summary>
        /// Decides, for the current state of MMF, which of the first kkk nodes lie on the side away
        /// from the end markers. It spreads reach outward from node 0, and when some nodes stay
        /// unreached while both end markers lie on one side, each node of the other side gets MSSS
        /// set to 1. The end markers are nodes whose diagonal is -1, which is what isPolyX writes.
        /// </summary>
        public void onePoly(int kkk)
        {
            int[] check = new int[MB.MaxAtomYMB];
            int firstEnd = -1;
            int lastEnd = -1;
            // firstEnd is the first end marker and lastEnd the last. With a single end marker both
            // point to the same fragment. The method expects at least one fragment marked -1,
            // because check[firstEnd] is read further down.
            for (int i = 0; i < kkk; i++)
            {
                if (MB.MMF[i][i] == -1 && firstEnd == -1)
                {
                    firstEnd = i;
                }
                if (MB.MMF[i][i] == -1 && firstEnd != -1)
                {
                    lastEnd = i;
                }
            }
            // Nodes with a zero diagonal start at -1 so they can never be counted as unreached,
            // although a reached neighbour can still raise them to 1 during the spread.
            for (int j = 0; j < kkk; j++)
            {
                if (MB.MMF[j][j] != 0)
                {
                    check[j] = 0;
                }
                else
                {
                    check[j] = -1;
                }
            }
            // Node 0 seeds the reach whatever its diagonal; if that diagonal is 0 nothing spreads
            // from it, because a node is expanded only when its own diagonal is nonzero.
            check[0] = 1;
            int count1 = 0;
            // Each sweep expands the reached nodes in index order, so reach can travel several
            // steps in one sweep; kkk * kkk + 1 sweeps are run, for example 101 when kkk is 10,
            // which is more than any path among kkk nodes can need.
            do
            {
                for (int j = 0; j < kkk; j++)
                {
                    if (check[j] == 1)
                    {
                        for (int k = 0; k < kkk; k++)
                        {
                            // Only the entry from j to k is tested, which is enough because
                            // fixBond and checkpoly keep MMF symmetric.
                            if (j != k && MB.MMF[j][j] != 0 && MB.MMF[j][k] > 0)
                            {
                                check[k] = 1;
                            }
                        }
                    }
                }
                count1++;
            } while (count1 <= kkk * kkk);
            // Any node still at 0 was never reached; it becomes 2, and count2 becomes 1 to record
            // that the cut split something off.
            int count2 = 0;
            for (int j = 0; j < kkk; j++)
            {
                if (check[j] == 0)
                {
                    check[j] = 2;
                    count2 = 1;
                }
            }
            // Both end markers were reached from node 0, so the unreached nodes (2) are flagged.
            // Example: with markers at nodes 0 and 9 and a cut that leaves nodes 4 to 6 unreached,
            // those three get MSSS = 1.
            if (count2 == 1 && check[firstEnd] == 1 && check[lastEnd] == 1)
            {
                for (int i = 0; i < kkk; i++)
                {
                    if (check[i] == 2)
                    {
                        MB.MSSS[i] = 1;
                    }
                }
            }
            // Both end markers are on the unreached side, so the reached side (1), which includes
            // node 0, is flagged instead. If the markers fall on different sides, or no node was
            // cut off, neither branch runs and MSSS is left as it was.
            if (count2 == 1 && check[firstEnd] == 2 && check[lastEnd] == 2)
            {
                for (int i = 0; i < kkk; i++)
                {
                    if (check[i] == 1)
                    {
                        MB.MSSS[i] = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 when each of the first kkk nodes can be reached from node 0 through positive
        /// off-diagonal entries of MMG, and -1 otherwise. Unlike onePoly it ignores diagonal
        /// values, so a node with no links at all makes the result -1. With kkk equal to 0 or 1
        /// there is nothing to miss and the result is 1.
        /// </summary>
        public int onemolcheckb(int kkk)
        {
            // All MaxAtomYMB slots are cleared, but only the first kkk take part in the search and
            // in the result.
            int[] check = new int[MB.MaxAtomYMB];
            for (int j = 0; j < MB.MaxAtomYMB; j++)
            {
                check[j] = 0;
            }
            check[0] = 1;
            int count1 = 0;
            // Runs 2 * kkk * kkk + 1 sweeps, for example 51 when kkk is 5; each sweep expands the
            // reached nodes in index order, as in onePoly.
            do
            {
                for (int j = 0; j < kkk; j++)
                {
                    if (check[j] == 1)
                    {
                        for (int k = 0; k < kkk; k++)
                        {
                            if (j != k && MB.MMG[j][k] > 0)
                            {
                                check[k] = 1;
                            }
                        }
                    }
                }
                count1++;
            } while (count1 <= 2 * kkk * kkk);
            // Turning unreached nodes into 2 and then looking for any 2 amounts to returning -1 as
            // soon as one of the first kkk nodes was never reached.
            for (int j = 0; j < kkk; j++)
            {
                if (check[j] == 0)
                {
                    check[j] = 2;
                }
            }
            for (int j = 0; j < kkk; j++)
            {
                if (check[j] == 2)
                {
                    return -1;
                }
            }
            return 1;
        }
        /// <summary>
        /// Marks node j in RC when at least one of its MMG links can be cut with all NN nodes still
        /// reachable from node 0, as onemolcheckb reports with 1; in a connected graph that happens
        /// exactly when the link lies on a cycle. It then counts the marked nodes into MR and
        /// counts three- and four-node cycles into Mem3Ring and Mem4Ring. If MMG is already split
        /// before any cut, every test returns -1 and no node is marked.
        /// </summary>
        public void RingCheck()
        {
            // M1 holds one onemolcheckb result per link of the current node j, in the order the
            // links are met.
            int[] M1 = new int[10];
            int[] check = new int[MB.MaxAtomYMB];
            int Mnum1 = 0;
            int ringcount = 0;
            int Mltype = 0;
            for (int j = 0; j < MB.NN; j++)
            {
                // Mnum1 and M1 are reset for each j so results from the previous node do not mix
                // in.
                Mnum1 = 0;
                for (int i = 0; i < 10; i++)
                {
                    M1[i] = 0;
                }
                for (int i = 0; i < MB.NN; i++)
                {
                    // The link value is saved and restored so MMG is unchanged after the test, and
                    // both directions are cleared because onemolcheckb follows links from
                    // whichever end it has reached.
                    if (j != i && MB.MMG[j][i] > 0)
                    {
                        int tempn = MB.MMG[j][i];
                        MB.MMG[j][i] = 0;
                        MB.MMG[i][j] = 0;
                        // onemolcheckb receives NN, so the whole graph must stay reachable for the
                        // cut link to count, not only the nodes around j.
                        M1[Mnum1] = onemolcheckb(MB.NN);
                        Mnum1++;
                        MB.MMG[j][i] = tempn;
                        MB.MMG[i][j] = tempn;
                    }
                }
                // ringcount counts cuts that left the graph connected and Mltype counts cuts that
                // split it; only ringcount decides RC.
                ringcount = 0;
                Mltype = 0;
                for (int i = 0; i < Mnum1; i++)
                {
                    if (M1[i] == -1)
                    {
                        Mltype++;
                    }
                    if (M1[i] == 1)
                    {
                        ringcount++;
                    }
                }
                // RC entries are only raised to 1 here and never cleared, so an entry that was
                // already 1 on entry stays 1 and is counted in MR.
                if (ringcount > 0)
                {
                    MB.RC[j] = 1;
                }
            }
            // MR is rebuilt from zero by counting every node with RC above 0.
            MB.MR = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.RC[i] > 0)
                {
                    MB.MR++;
                }
            }
            // check starts at 1 for each node; a triangle is counted when at least one of its
            // nodes is still 1, and then all three drop to 0. The loops meet each triangle in six
            // orders, but after the first count all its nodes are 0, so it is counted once.
            // Example: triangles 0-1-2 and 0-1-3 sharing the link 0-1 give 2, since node 3 is
            // still 1 when the second one is met.
            MB.Mem3Ring = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                check[i] = 1;
            }
            for (int i = 0; i < MB.NN; i++)
            {
                for (int j = 0; j < MB.NN; j++)
                {
                    for (int k = 0; k < MB.NN; k++)
                    {
                        if (i != j && i != k && j != k && MB.MMG[i][j] > 0 && MB.MMG[j][k] > 0 && MB.MMG[i][k] > 0)
                        {
                            if (check[i] == 1 || check[j] == 1 || check[k] == 1)
                            {
                                check[i] = 0;
                                check[j] = 0;
                                check[k] = 0;
                                MB.Mem3Ring++;
                            }
                        }
                    }
                }
            }
            // Four-node cycles follow the same rule: i-j-k-l-i must be linked all the way round,
            // the four indices must differ, and at least one of the four nodes must not yet belong
            // to a counted cycle.
            MB.Mem4Ring = 0;
            for (int i = 0; i < MB.NN; i++)
            {
                check[i] = 1;
            }
            for (int i = 0; i < MB.NN; i++)
            {
                for (int j = 0; j < MB.NN; j++)
                {
                    for (int k = 0; k < MB.NN; k++)
                    {
                        for (int l = 0; l < MB.NN; l++)
                        {
                            if (i != j && i != k && i != l && j != k && j != l && k != l && MB.MMG[i][j] > 0 && MB.MMG[j][k] > 0 && MB.MMG[k][l] > 0 && MB.MMG[i][l] > 0)
                            {
                                if (check[i] == 1 || check[j] == 1 || check[k] == 1 || check[l] == 1)
                                {
                                    check[i] = 0;
                                    check[j] = 0;
                                    check[k] = 0;
                                    check[l] = 0;
                                    MB.Mem4Ring++;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Takes the first node whose MMG diagonal is 105 and whose RCC is nonzero, turns it into
        /// an end marker by writing -1 on its MMF diagonal, and gives it a new group number from
        /// TFC[0]. Zeroing RCC stops the same node from being taken again, so repeated calls handle
        /// one node each and the method returns 0 once none is left.
        /// </summary>
        public int isPolyX()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                // Only the MMG diagonal is tested, while the marker is written into MMF, so the
                // same index i is used for the node in both matrices.
                if (MB.MMG[i][i] == 105 && MB.RCC[i] != 0.0)
                {
                    // TFNUM[0] is left out of the weighted sums and of checkPEG, which all start
                    // at code 1, so marking end nodes here does not change those totals.
                    MB.TFNUM[0]++;
                    MB.TFC[0]++;
                    MB.MMF[i][i] = -1;
                    // TFC[0] is raised before it is copied, so each marked node gets a group
                    // number one above the previous one.
                    MB.MMFN[i] = MB.TFC[0];
                    MB.RCC[i] = 0;
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Rewrites diagonal codes of the first NNF nodes of MMF in several passes, moving one
        /// TFNUM count from the old code to the new one. The neighbour tests read MMFu and MMFNu
        /// rather than MMF, so codes rewritten earlier in the same call do not change what later
        /// tests see, and each successful test zeroes the tested node's MMFNu entry so that node
        /// cannot pass another test. S3CT and S4CT also require a positive MMFNu entry, so nodes
        /// that passed a test here are not matched there either. The final pass adjusts Ring34 and
        /// Ring2P from the codes as rewritten by the earlier passes, so the pass order matters.
        /// </summary>
        public void MB2nd()
        {
            // First pass: each listed code is tested once with aromcheck, which succeeds when the
            // node has a flagged MMFu neighbour carrying one of the codes aromcheck tries; on
            // success the node takes the paired new code.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 35)
                {
                    if (aromcheck(35, i) == 1)
                    {
                        MB.TFNUM[35]--;
                        MB.TFNUM[64]++;
                        MB.MMF[i][i] = 64;
                    }
                }
                else if (MB.MMF[i][i] == 38)
                {
                    if (aromcheck(38, i) == 1)
                    {
                        MB.TFNUM[38]--;
                        MB.TFNUM[87]++;
                        MB.MMF[i][i] = 87;
                    }
                }
                else if (MB.MMF[i][i] == 44)
                {
                    if (aromcheck(44, i) == 1)
                    {
                        MB.TFNUM[44]--;
                        MB.TFNUM[97]++;
                        MB.MMF[i][i] = 97;
                    }
                }
                else if (MB.MMF[i][i] == 45)
                {
                    if (aromcheck(45, i) == 1)
                    {
                        MB.TFNUM[45]--;
                        MB.TFNUM[98]++;
                        MB.MMF[i][i] = 98;
                    }
                }
                else if (MB.MMF[i][i] == 46)
                {
                    if (aromcheck(46, i) == 1)
                    {
                        MB.TFNUM[46]--;
                        MB.TFNUM[160]++;
                        MB.MMF[i][i] = 160;
                    }
                }
                else if (MB.MMF[i][i] == 36)
                {
                    if (aromcheck(36, i) == 1)
                    {
                        MB.TFNUM[36]--;
                        MB.TFNUM[161]++;
                        MB.MMF[i][i] = 161;
                        // A node that turns from 36 into 161 also turns each linked 1036 node into
                        // 1161, keeping the companion code 1000 above the main code; ConvM_S
                        // subtracts 1000 from codes of 200 and above, so such a companion is read
                        // under the main code.
                        for (int j = 0; j < MB.NNF; j++)
                        {
                            if (i != j && MB.MMF[i][j] > 0 && MB.MMF[j][j] == 1036)
                            {
                                MB.MMF[j][j] = 1161;
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 37)
                {
                    if (aromcheck(37, i) == 1)
                    {
                        MB.TFNUM[37]--;
                        MB.TFNUM[162]++;
                        MB.MMF[i][i] = 162;
                        // Same companion update for 37 turning into 162: each linked 1037 node
                        // becomes 1162.
                        for (int j = 0; j < MB.NNF; j++)
                        {
                            if (i != j && MB.MMF[i][j] > 0 && MB.MMF[j][j] == 1037)
                            {
                                MB.MMF[j][j] = 1162;
                            }
                        }
                    }
                }
                else if (MB.MMF[i][i] == 39)
                {
                    if (aromcheck(39, i) == 1)
                    {
                        MB.TFNUM[39]--;
                        MB.TFNUM[163]++;
                        MB.MMF[i][i] = 163;
                    }
                }
                else if (MB.MMF[i][i] == 40)
                {
                    if (aromcheck(40, i) == 1)
                    {
                        MB.TFNUM[40]--;
                        MB.TFNUM[164]++;
                        MB.MMF[i][i] = 164;
                    }
                }
                else if (MB.MMF[i][i] == 32)
                {
                    if (aromcheck(32, i) == 1)
                    {
                        MB.TFNUM[32]--;
                        MB.TFNUM[165]++;
                        MB.MMF[i][i] = 165;
                    }
                }
                else if (MB.MMF[i][i] == 33)
                {
                    if (aromcheck(33, i) == 1)
                    {
                        MB.TFNUM[33]--;
                        MB.TFNUM[166]++;
                        MB.MMF[i][i] = 166;
                    }
                }
                else if (MB.MMF[i][i] == 30)
                {
                    if (aromcheck(30, i) == 1)
                    {
                        MB.TFNUM[30]--;
                        MB.TFNUM[167]++;
                        MB.MMF[i][i] = 167;
                    }
                }
                else if (MB.MMF[i][i] == 31)
                {
                    if (aromcheck(31, i) == 1)
                    {
                        MB.TFNUM[31]--;
                        MB.TFNUM[102]++;
                        MB.MMF[i][i] = 102;
                    }
                }
                else if (MB.MMF[i][i] == 47)
                {
                    if (aromcheck(47, i) == 1)
                    {
                        MB.TFNUM[47]--;
                        MB.TFNUM[103]++;
                        MB.MMF[i][i] = 103;
                    }
                }
                else if (MB.MMF[i][i] == 48)
                {
                    if (aromcheck(48, i) == 1)
                    {
                        MB.TFNUM[48]--;
                        MB.TFNUM[105]++;
                        MB.MMF[i][i] = 105;
                    }
                }
                else if (MB.MMF[i][i] == 41)
                {
                    if (aromcheck(41, i) == 1)
                    {
                        MB.TFNUM[41]--;
                        MB.TFNUM[139]++;
                        MB.MMF[i][i] = 139;
                    }
                }
                else if (MB.MMF[i][i] == 42)
                {
                    if (aromcheck(42, i) == 1)
                    {
                        MB.TFNUM[42]--;
                        MB.TFNUM[140]++;
                        MB.MMF[i][i] = 140;
                    }
                }
                else if (MB.MMF[i][i] == 34)
                {
                    if (aromcheck(34, i) == 1)
                    {
                        MB.TFNUM[34]--;
                        MB.TFNUM[100]++;
                        MB.MMF[i][i] = 100;
                    }
                }
            }
            // Second pass: a node still coded 30 in MMF is tested for the chain that serch3length
            // looks for; on success its diagonal becomes 1112, and TFNUM loses one 30 and one 23
            // and gains one 112. serch3length has already rewritten the rest of the chain in MMF
            // by then.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 30)
                {
                    // serch3length tests the code in MMFu, so the node must be 30 there as well as
                    // in MMF, and its MMFNu entry must still be positive.
                    if (HetCH2CH2O_check(i) == 1)
                    {
                        MB.TFNUM[30]--;
                        MB.TFNUM[23]--;
                        MB.TFNUM[112]++;
                        MB.MMF[i][i] = 1112;
                    }
                }
            }
            // Third pass: a 31 node that closes one of the triangles EPO_check looks for becomes
            // 156.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 31)
                {
                    if (EPO_check(31, i) == 1)
                    {
                        MB.TFNUM[31]--;
                        MB.TFNUM[156]++;
                        MB.MMF[i][i] = 156;
                    }
                }
            }
            // Codes 90 and 89 are tested by FClCheck in separate passes and become 118 and 109
            // respectively.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 90)
                {
                    if (FClCheck(90, i) == 1)
                    {
                        MB.TFNUM[90]--;
                        MB.TFNUM[118]++;
                        MB.MMF[i][i] = 118;
                    }
                }
            }
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 89)
                {
                    if (FClCheck(89, i) == 1)
                    {
                        MB.TFNUM[89]--;
                        MB.TFNUM[109]++;
                        MB.MMF[i][i] = 109;
                    }
                }
            }
            // A 104 node linked to an 88 node becomes 151 and the 88 node becomes 147, with the
            // entry from the 88 node to the 104 node set to 1. This pass runs before the next one,
            // so an 88 node taken here no longer carries 88 when the 43 test looks for it.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 104)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[j][j] == 88 && MB.MMF[i][j] > 0)
                        {
                            MB.TFNUM[104]--;
                            MB.TFNUM[88]--;
                            MB.TFNUM[147]++;
                            MB.TFNUM[151]++;
                            MB.MMF[i][i] = 151;
                            MB.MMF[j][j] = 147;
                            MB.MMF[j][i] = 1;
                            MB.MMF[j][i] = 1;
                        }
                    }
                }
            }
            // An 88 node linked to any 43 node becomes 61.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 88)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[j][j] == 43 && MB.MMF[i][j] > 0)
                        {
                            MB.TFNUM[88]--;
                            MB.TFNUM[61]++;
                            MB.MMF[i][i] = 61;
                        }
                    }
                }
            }
            // Final pass: for each listed code, ringco adds up MTFG.Check_Ring3D over every node
            // linked to i. The tests are separate ifs, but one diagonal value matches only one of
            // them, so each node adjusts Ring34 and Ring2P at most once. Because codes were
            // rewritten above, a 42 node that passed aromcheck is now 140 and is handled by the
            // 140 test.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 12)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    // For 12, 13, 15, 42, 140 and 114 a sum below 3 moves one unit from Ring34 to
                    // Ring2P. Example: if three neighbours give 1, 1 and 0, ringco is 2 and the
                    // move happens; with 1, 1 and 1 it is 3 and nothing changes.
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 13)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 15)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 42)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 140)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 56)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    // Code 56 moves two units from Ring34 to Ring2P instead of one when the sum is
                    // below 3.
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring34--;
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 114)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco < 3)
                    {
                        Ring34--;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 136)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    // From code 136 on, a sum of exactly 2 only adds to Ring2P and leaves Ring34
                    // alone; sums of 0, 1 or 3 and above change nothing.
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 112)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    // Codes 112, 99 and 152 add three to Ring2P, codes 155, 104 and 107 add two,
                    // and the other codes in this group add one. Only nodes whose diagonal is
                    // exactly 112 match here, such as the middle nodes serch3length rewrote, not
                    // the 1112 nodes.
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 155)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 104)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 151)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 43)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 49)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 99)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 52)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 119)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 107)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 127)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 130)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 131)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 132)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 133)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 149)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 150)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 137)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 152)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                        Ring2P++;
                        Ring2P++;
                    }
                }
                if (MB.MMF[i][i] == 84)
                {
                    int ringco = 0;
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0)
                        {
                            ringco += MTFG.Check_Ring3D(j);
                        }
                    }
                    if (ringco == 2)
                    {
                        Ring2P++;
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 when serchNEa finds a flagged neighbour of node i coded 6, 7, 10 or 15, tried
        /// in that order, and 0 otherwise. Each while body returns on its first pass, so each while
        /// acts as a single test, and the first hit zeroes MMFNu[i] before the method returns.
        /// </summary>
        private int FClCheck(int FCl, int i)
        {
            while (serchNEa(6, FCl, i) == 1)
            {
                return 1;
            }
            while (serchNEa(7, FCl, i) == 1)
            {
                return 1;
            }
            while (serchNEa(10, FCl, i) == 1)
            {
                return 1;
            }
            while (serchNEa(15, FCl, i) == 1)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Same single-test pattern with the one neighbour code 88; a hit zeroes MMFNu[i] as in the
        /// other checks.
        /// </summary>
        private int OOHCheck(int OOH, int i)
        {
            while (serchNEa(88, OOH, i) == 1)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Tries twelve neighbour codes in turn through serchNEa and returns 1 on the first hit,
        /// which has already zeroed MMFNu[i]; MB2nd uses the result to decide whether a node takes
        /// its rewritten code.
        /// </summary>
        private int aromcheck(int arch, int i)
        {
            while (serchNEa(63, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(65, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(66, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(67, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(123, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(124, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(125, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(126, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(141, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(142, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(143, arch, i) == 1)
            {
                return 1;
            }
            while (serchNEa(146, arch, i) == 1)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Looks for any node i other than j that carries code aa in MMFu, has a positive MMFNu
        /// entry and is linked to j. The test on j itself, code bb and a positive MMFNu entry, sits
        /// inside the loop, so if j does not qualify no node matches and 0 is returned. A hit
        /// zeroes MMFNu[j], the tested node rather than the neighbour, so j fails every later call.
        /// Example: node 4 coded 35 and node 7 coded 65, both flagged and linked, make serchNEa(65,
        /// 35, 4) return 1, and a repeat return 0.
        /// </summary>
        private int serchNEa(int aa, int bb, int j)
        {
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0 && i != j && MB.MMFu[j][j] == bb && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                {
                    MB.MMFNu[j] = 0;
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Tries the chain test of serch3length with start code 30, middle code 23 and fourteen end
        /// codes, stopping at the first chain found.
        /// </summary>
        private int HetCH2CH2O_check(int i)
        {
            while (serch3length(30, 23, 1036, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 1161, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 57, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 50, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 27, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 38, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 46, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 39, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 30, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 41, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 47, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 167, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 163, i) == 1)
            {
                return 1;
            }
            while (serch3length(30, 23, 139, i) == 1)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Looks in MMFu for a chain i-j-k-l where i has code aa, j and k both have code bb, l has
        /// code cc, and i, j and k have positive MMFNu entries; l needs only its code and its link
        /// to k. The first chain found is collapsed in MMF: j's diagonal and group number are
        /// zeroed and its links to i and k cut, while k takes code 112, is linked straight to i,
        /// and gets i's group number after that has been raised by one. Example: chain 3-4-5-6
        /// leaves MMF[3][5] = 1, MMF[4][4] = 0, MMF[5][5] = 112 and MMFN[5] equal to the new
        /// MMFN[3].
        /// </summary>
        private int serch3length(int aa, int bb, int cc, int i)
        {
            if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0)
            {
                for (int j = 0; j < MB.NNF; j++)
                {
                    if (i != j && MB.MMFu[j][j] == bb && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                    {
                        for (int k = 0; k < MB.NNF; k++)
                        {
                            if (k != j && k != i && MB.MMFu[k][k] == bb && MB.MMFu[j][k] > 0 && MB.MMFNu[k] > 0)
                            {
                                for (int l = 0; l < MB.NNF; l++)
                                {
                                    if (l != j && l != i && l != k && MB.MMFu[l][l] == cc && MB.MMFu[l][k] > 0)
                                    {
                                        // Zeroing the three flags means none of i, j or k can
                                        // start or fill another chain, or pass any other flagged
                                        // test, later in the same run.
                                        MB.MMFNu[i] = 0;
                                        MB.MMFNu[j] = 0;
                                        MB.MMFNu[k] = 0;
                                        MB.MMF[k][k] = 112;
                                        MB.MMF[j][j] = 0;
                                        MB.MMF[k][i] = 1;
                                        MB.MMF[i][k] = 1;
                                        MB.MMFN[i]++;
                                        MB.MMFN[k] = MB.MMFN[i];
                                        MB.MMFN[j] = 0;
                                        MB.MMF[k][j] = 0;
                                        MB.MMF[j][k] = 0;
                                        MB.MMF[i][j] = 0;
                                        MB.MMF[j][i] = 0;
                                        return 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns 1, zeroing MMFNu[i], when node i with code aa closes a triangle with two linked
        /// nodes j and k. The first form takes j and k from a list of twelve codes, the second
        /// takes two nodes coded 24, and in both only j must be flagged. The second search runs
        /// only if the first found nothing, and a failed first search leaves MMFNu[i] as it was, so
        /// its flag test gives the same answer again.
        /// </summary>
        private int EPO_check(int aa, int i)
        {
            if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0)
            {
                for (int j = 0; j < MB.NNF; j++)
                {
                    if (i != j && (MB.MMFu[j][j] == 11 || MB.MMFu[j][j] == 12 || MB.MMFu[j][j] == 13 || MB.MMFu[j][j] == 14 || MB.MMFu[j][j] == 15 || MB.MMFu[j][j] == 114 || MB.MMFu[j][j] == 113 || MB.MMFu[j][j] == 111 || MB.MMFu[j][j] == 74 || MB.MMFu[j][j] == 115 || MB.MMFu[j][j] == 116 || MB.MMFu[j][j] == 26) && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                    {
                        for (int k = 0; k < MB.NNF; k++)
                        {
                            if (i != j && k != j && k != i && (MB.MMFu[k][k] == 11 || MB.MMFu[k][k] == 12 || MB.MMFu[k][k] == 13 || MB.MMFu[k][k] == 14 || MB.MMFu[k][k] == 15 || MB.MMFu[k][k] == 114 || MB.MMFu[k][k] == 113 || MB.MMFu[k][k] == 111 || MB.MMFu[k][k] == 74 || MB.MMFu[k][k] == 115 || MB.MMFu[k][k] == 116 || MB.MMFu[k][k] == 26) && MB.MMFu[j][k] > 0 && MB.MMFu[i][k] > 0)
                            {
                                MB.MMFNu[i] = 0;
                                return 1;
                            }
                        }
                    }
                }
            }
            if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0)
            {
                for (int j = 0; j < MB.NNF; j++)
                {
                    if (i != j && MB.MMFu[j][j] == 24 && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                    {
                        for (int k = 0; k < MB.NNF; k++)
                        {
                            if (j != k && i != k && MB.MMFu[j][k] > 0 && MB.MMFu[k][k] == 24 && MB.MMFu[k][i] > 0)
                            {
                                MB.MMFNu[i] = 0;
                                return 1;
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Sums TFNUM over code groups and starts only the pattern counts whose codes are present:
        /// CCT covers 27, 28 and 29, ACT 38, 39 and 40, DCT 35, and BCT 87, 163, 164 and 51. MB2nd
        /// turns some 38, 39 and 40 nodes into 87, 163 and 164, so the split between ACT and BCT
        /// depends on whether it ran first. Nothing here resets CTcount, so each called routine
        /// adds to what it already holds.
        /// </summary>
        public void CrossTerm()
        {
            int ACT = 0;
            int DCT = 0;
            int BCT = 0;
            BCT = MB.TFNUM[87] + MB.TFNUM[163] + MB.TFNUM[164] + MB.TFNUM[51];
            int CCT = MB.TFNUM[27] + MB.TFNUM[28] + MB.TFNUM[29];
            ACT = MB.TFNUM[38] + MB.TFNUM[39] + MB.TFNUM[40];
            DCT = MB.TFNUM[35];
            if (ACT > 0 && DCT > 0)
            {
                checkCT4();
            }
            // checkCT1 pairs codes within the CCT group, so it needs at least two such nodes,
            // while the cross-group checks need at least one node from each side.
            if (CCT > 1)
            {
                checkCT1();
            }
            if (CCT > 0 && DCT > 0)
            {
                checkCT2();
            }
            if (CCT > 0 && ACT > 0)
            {
                checkCT3();
            }
            // The CheckArom routines are gated on TFNUM[117], alone or together with TFNUM[64] or
            // BCT, and then search MMG rather than MMFu, so MMFNu flags do not limit them.
            if (MB.TFNUM[117] > 1)
            {
                CheckAromOH();
            }
            if (MB.TFNUM[117] > 0 && MB.TFNUM[64] > 0)
            {
                CheckAromAOH();
            }
            if (MB.TFNUM[117] > 0 && BCT > 0)
            {
                CheckAromNOH();
            }
            if (MB.TFNUM[64] > 0 && BCT > 0)
            {
                CheckAromNA();
            }
        }
        /// <summary>
        /// Counts into CTcount[5] pairs of code-8 nodes in MMG that hang off two linked 116 nodes,
        /// j on i and l on k. j must have exactly one positive link, while l must have exactly one
        /// link whose value is 1. CTu, cleared first, records each counted pair in both directions,
        /// so the mirror match found from k's side is skipped. Example: 116 nodes 0 and 1 linked,
        /// node 2 linked only to 0 and node 3 linked only to 1 by a value-1 link give one count.
        /// </summary>
        public void CheckAromOH()
        {
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 116)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][j] == 8 && MB.MMG[i][j] > 0)
                        {
                            // count1 counts every positive link of j apart from the diagonal, so j
                            // qualifies only when i is its sole neighbour.
                            int count1 = 0;
                            for (int k = 0; k < MB.NN; k++)
                            {
                                if (j != k && MB.MMG[j][k] > 0)
                                {
                                    count1++;
                                }
                            }
                            if (count1 == 1)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    if (i != k && MB.MMG[k][k] == 116 && MB.MMG[i][k] > 0)
                                    {
                                        for (int l = 0; l < MB.NN; l++)
                                        {
                                            if (MB.MMG[l][l] == 8 && MB.MMG[k][l] > 0)
                                            {
                                                int count2 = 0;
                                                for (int m = 0; m < MB.NN; m++)
                                                {
                                                    // Only links of value exactly 1 are counted for l,
                                                    // so a value-2 link on l neither adds to nor blocks
                                                    // the test.
                                                    if (l != m && MB.MMG[l][m] == 1)
                                                    {
                                                        count2++;
                                                    }
                                                }
                                                if (count2 == 1 && MB.CTu[j][l] == 0 && MB.CTu[l][j] == 0)
                                                {
                                                    MB.CTu[j][l] = 1;
                                                    MB.CTu[l][j] = 1;
                                                    MB.CTcount[5]++;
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
        /// <summary>
        /// Counts into CTcount[6] pairs made of a single-link code-8 node j on a 116 node i and a
        /// code-6 node l on a linked 116 node k. l must also have a value-2 link to a code-8 node m
        /// and a value-1 link to a different code-8 node n that has exactly one value-1 link. The
        /// pair recorded in CTu is (j, l), so several qualifying m or n nodes around the same l
        /// still give one count.
        /// </summary>
        public void CheckAromAOH()
        {
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 116)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][j] == 8 && MB.MMG[i][j] > 0)
                        {
                            int count1 = 0;
                            for (int k = 0; k < MB.NN; k++)
                            {
                                if (j != k && MB.MMG[j][k] > 0)
                                {
                                    count1++;
                                }
                            }
                            if (count1 == 1)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    if (i != k && MB.MMG[k][k] == 116 && MB.MMG[i][k] > 0)
                                    {
                                        for (int l = 0; l < MB.NN; l++)
                                        {
                                            if (MB.MMG[l][l] == 6 && MB.MMG[k][l] > 0)
                                            {
                                                for (int m = 0; m < MB.NN; m++)
                                                {
                                                    // m must carry code 8 with a link value of exactly 2
                                                    // to l, and n must be a different code-8 node with a
                                                    // link value of exactly 1; l's own number of links
                                                    // is not tested.
                                                    if (MB.MMG[m][m] == 8 && MB.MMG[m][l] == 2)
                                                    {
                                                        for (int n = 0; n < MB.NN; n++)
                                                        {
                                                            if (MB.MMG[n][n] == 8 && m != n && MB.MMG[n][l] == 1)
                                                            {
                                                                int count2 = 0;
                                                                for (int o = 0; o < MB.NN; o++)
                                                                {
                                                                    if (n != o && MB.MMG[n][o] == 1)
                                                                    {
                                                                        count2++;
                                                                    }
                                                                }
                                                                if (count2 == 1 && MB.CTu[j][l] == 0 && MB.CTu[l][j] == 0)
                                                                {
                                                                    MB.CTu[j][l] = 1;
                                                                    MB.CTu[l][j] = 1;
                                                                    MB.CTcount[6]++;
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
        /// <summary>
        /// Like CheckAromOH, but the far node l is a code-7 node on the second 116 node, accepted
        /// when it has one or two value-1 links and no value-2 link; both ifs have the same effect
        /// and add to CTcount[7].
        /// </summary>
        public void CheckAromNOH()
        {
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 116)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][j] == 8 && MB.MMG[i][j] > 0)
                        {
                            int count1 = 0;
                            for (int k = 0; k < MB.NN; k++)
                            {
                                if (j != k && MB.MMG[j][k] > 0)
                                {
                                    count1++;
                                }
                            }
                            if (count1 == 1)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    if (i != k && MB.MMG[k][k] == 116 && MB.MMG[i][k] > 0)
                                    {
                                        for (int l = 0; l < MB.NN; l++)
                                        {
                                            if (MB.MMG[l][l] == 7 && MB.MMG[k][l] > 0)
                                            {
                                                int count2 = 0;
                                                int count3 = 0;
                                                for (int m = 0; m < MB.NN; m++)
                                                {
                                                    if (l != m && MB.MMG[l][m] == 1)
                                                    {
                                                        count2++;
                                                    }
                                                    if (l != m && MB.MMG[l][m] == 2)
                                                    {
                                                        count3++;
                                                    }
                                                }
                                                if (count2 == 1 && count3 == 0 && MB.CTu[j][l] == 0 && MB.CTu[l][j] == 0)
                                                {
                                                    MB.CTu[j][l] = 1;
                                                    MB.CTu[l][j] = 1;
                                                    MB.CTcount[7]++;
                                                }
                                                if (count2 == 2 && count3 == 0 && MB.CTu[j][l] == 0 && MB.CTu[l][j] == 0)
                                                {
                                                    MB.CTu[j][l] = 1;
                                                    MB.CTu[l][j] = 1;
                                                    MB.CTcount[7]++;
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
        /// <summary>
        /// Like CheckAromAOH, but the node on the first 116 node is a code-7 node j with one or two
        /// value-1 links and no value-2 link, paired with the code-6 node l; hits add to
        /// CTcount[8].
        /// </summary>
        public void CheckAromNA()
        {
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 116)
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][j] == 7 && MB.MMG[i][j] > 0)
                        {
                            int count1 = 0;
                            int count2 = 0;
                            for (int k = 0; k < MB.NN; k++)
                            {
                                if (j != k && MB.MMG[j][k] == 1)
                                {
                                    count1++;
                                }
                                if (j != k && MB.MMG[j][k] == 2)
                                {
                                    count2++;
                                }
                            }
                            if ((count1 == 1 || count1 == 2) && count2 == 0)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    if (i != k && MB.MMG[k][k] == 116 && MB.MMG[i][k] > 0)
                                    {
                                        for (int l = 0; l < MB.NN; l++)
                                        {
                                            if (MB.MMG[l][l] == 6 && MB.MMG[k][l] > 0)
                                            {
                                                for (int m = 0; m < MB.NN; m++)
                                                {
                                                    if (MB.MMG[m][m] == 8 && MB.MMG[m][l] == 2)
                                                    {
                                                        for (int n = 0; n < MB.NN; n++)
                                                        {
                                                            if (MB.MMG[n][n] == 8 && m != n && MB.MMG[n][l] == 1)
                                                            {
                                                                int count3 = 0;
                                                                for (int o = 0; o < MB.NN; o++)
                                                                {
                                                                    if (n != o && MB.MMG[n][o] == 1)
                                                                    {
                                                                        count3++;
                                                                    }
                                                                }
                                                                if (count3 == 1 && MB.CTu[j][l] == 0 && MB.CTu[l][j] == 0)
                                                                {
                                                                    MB.CTu[j][l] = 1;
                                                                    MB.CTu[l][j] = 1;
                                                                    MB.CTcount[8]++;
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
        /// <summary>
        /// Counts code pairs within the 27, 28 and 29 group into CTcount[1]. CTATOM gets one slot
        /// per counted node, for example TFNUM[27] = 2 and TFNUM[28] = 1 give 27, 27, 28, and every
        /// pair of slots calls S3CT once. Each successful S3CT claims a new node pair in CTu, so
        /// repeating the same code pair finds a different node pair or none.
        /// </summary>
        public void checkCT1()
        {
            int[] CTATOM = new int[30];
            int num = 0;
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            num = 0;
            for (int i = 0; i < MB.TFNUM[27]; i++)
            {
                CTATOM[num] = 27;
                num++;
            }
            for (int i = 0; i < MB.TFNUM[28]; i++)
            {
                CTATOM[num] = 28;
                num++;
            }
            for (int i = 0; i < MB.TFNUM[29]; i++)
            {
                CTATOM[num] = 29;
                num++;
            }

            // j starts at i + 1 so each unordered pair of slots is tried once; three slots give
            // three calls.
            for (int i = 0; i < num; i++)
            {
                for (int j = i + 1; j < num; j++)
                {
                    if (S3CT(CTATOM[i], CTATOM[j]) == 1)
                    {
                        MB.CTcount[1]++;
                    }
                }
            }
            // Clearing CTu between rounds lets a node pair already counted through a three-node
            // path count once more through a four-node path.
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < num; i++)
            {
                for (int j = i + 1; j < num; j++)
                {
                    if (S4CT(CTATOM[i], CTATOM[j]) == 1)
                    {
                        MB.CTcount[1]++;
                    }
                }
            }
        }
        /// <summary>
        /// Pairs every 27, 28 or 29 slot with every 35 slot, first through S3CT and then, after
        /// clearing CTu, through S4CT, adding each hit to CTcount[2]. Both lists are walked in full
        /// because the two codes come from different groups, so no pair is tried twice.
        /// </summary>
        public void checkCT2()
        {
            int[] CTATOM = new int[30];
            int[] bb = new int[30];
            int num1 = 0;
            int num2 = 0;
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            num1 = 0;
            for (int i = 0; i < MB.TFNUM[27]; i++)
            {
                CTATOM[num1] = 27;
                num1++;
            }
            for (int i = 0; i < MB.TFNUM[28]; i++)
            {
                CTATOM[num1] = 28;
                num1++;
            }
            for (int i = 0; i < MB.TFNUM[29]; i++)
            {
                CTATOM[num1] = 29;
                num1++;
            }
            num2 = 0;
            for (int i = 0; i < MB.TFNUM[35]; i++)
            {
                bb[num2] = 35;
                num2++;
            }

            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S3CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[2]++;
                    }
                }
            }
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S4CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[2]++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme as checkCT2 with the second list holding 38, 39 and 40 slots; hits go to
        /// CTcount[3].
        /// </summary>
        public void checkCT3()
        {
            int[] CTATOM = new int[30];
            int[] bb = new int[30];
            int num1 = 0;
            int num2 = 0;
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            num1 = 0;
            for (int i = 0; i < MB.TFNUM[27]; i++)
            {
                CTATOM[num1] = 27;
                num1++;
            }
            for (int i = 0; i < MB.TFNUM[28]; i++)
            {
                CTATOM[num1] = 28;
                num1++;
            }
            for (int i = 0; i < MB.TFNUM[29]; i++)
            {
                CTATOM[num1] = 29;
                num1++;
            }
            num2 = 0;
            for (int i = 0; i < MB.TFNUM[38]; i++)
            {
                bb[num2] = 38;
                num2++;
            }
            for (int i = 0; i < MB.TFNUM[39]; i++)
            {
                bb[num2] = 39;
                num2++;
            }
            for (int i = 0; i < MB.TFNUM[40]; i++)
            {
                bb[num2] = 40;
                num2++;
            }
            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S3CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[3]++;
                    }
                }
            }
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S4CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[3]++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme with 35 slots against 38, 39 and 40 slots; hits go to CTcount[4].
        /// </summary>
        public void checkCT4()
        {
            int[] CTATOM = new int[30];
            int[] bb = new int[30];
            int num1 = 0;
            int num2 = 0;
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            num1 = 0;
            for (int i = 0; i < MB.TFNUM[35]; i++)
            {
                CTATOM[num1] = 35;
                num1++;
            }
            num2 = 0;
            for (int i = 0; i < MB.TFNUM[38]; i++)
            {
                bb[num2] = 38;
                num2++;
            }
            for (int i = 0; i < MB.TFNUM[39]; i++)
            {
                bb[num2] = 39;
                num2++;
            }
            for (int i = 0; i < MB.TFNUM[40]; i++)
            {
                bb[num2] = 40;
                num2++;
            }
            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S3CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[4]++;
                    }
                }
            }
            for (int i = 0; i < MB.TF; i++)
            {
                for (int j = 0; j < MB.TF; j++)
                {
                    MB.CTu[i][j] = 0;
                }
            }
            for (int i = 0; i < num1; i++)
            {
                for (int j = 0; j < num2; j++)
                {
                    if (S4CT(CTATOM[i], bb[j]) == 1)
                    {
                        MB.CTcount[4]++;
                    }
                }
            }
        }
        /// <summary>
        /// Finds a path i-j-k in MMFu where i has code aa, k has code cc, the middle node j carries
        /// one of nine listed codes, all three have positive MMFNu entries, and the pair (i, k) is
        /// not yet marked in CTu. The first such path marks (i, k) in both directions and returns
        /// 1; MMFNu is not touched, so nodes can join further pairs. Example: an S3CT(27, 27) that
        /// marks nodes 0 and 5 makes a second S3CT(27, 27) skip both (0, 5) and (5, 0).
        /// </summary>
        public int S3CT(int aa, int cc)
        {
            for (int i = 0; i < MB.NNF; i++)
            {
                // Only flagged i nodes are tried; a node whose MMFNu entry MB2nd zeroed cannot
                // start, sit in the middle of, or end a path here.
                if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && (MB.MMFu[j][j] == 2 || MB.MMFu[j][j] == 3 || MB.MMFu[j][j] == 4 || MB.MMFu[j][j] == 7 || MB.MMFu[j][j] == 11 || MB.MMFu[j][j] == 12 || MB.MMFu[j][j] == 13 || MB.MMFu[j][j] == 15 || MB.MMFu[j][j] == 26) && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                        {
                            for (int k = 0; k < MB.NNF; k++)
                            {
                                if (k != j && k != i && MB.MMFu[k][k] == cc && MB.MMFu[j][k] > 0 && MB.MMFNu[k] > 0 && MB.CTu[i][k] == 0 && MB.CTu[k][i] == 0)
                                {
                                    MB.CTu[i][k] = 1;
                                    MB.CTu[k][i] = 1;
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
        /// Finds a path i-j-k-l in MMFu with i coded aa, l coded cc, and j and k each carrying one
        /// of twelve listed codes, the nine S3CT allows plus 6, 14 and 23. i, j and k must be
        /// flagged in MMFNu; as in S3CT, the first unmarked pair (i, l) is marked both ways in CTu
        /// and the method returns 1.
        /// </summary>
        public int S4CT(int aa, int cc)
        {
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMFu[i][i] == aa && MB.MMFNu[i] > 0)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && (MB.MMFu[j][j] == 2 || MB.MMFu[j][j] == 3 || MB.MMFu[j][j] == 4 || MB.MMFu[j][j] == 6 || MB.MMFu[j][j] == 7 || MB.MMFu[j][j] == 11 || MB.MMFu[j][j] == 12 || MB.MMFu[j][j] == 13 || MB.MMFu[j][j] == 14 || MB.MMFu[j][j] == 15 || MB.MMFu[j][j] == 26 || MB.MMFu[j][j] == 23) && MB.MMFNu[j] > 0 && MB.MMFu[i][j] > 0)
                        {
                            for (int k = 0; k < MB.NNF; k++)
                            {
                                if (k != j && k != i && (MB.MMFu[k][k] == 2 || MB.MMFu[k][k] == 3 || MB.MMFu[k][k] == 4 || MB.MMFu[k][k] == 6 || MB.MMFu[k][k] == 7 || MB.MMFu[k][k] == 11 || MB.MMFu[k][k] == 12 || MB.MMFu[k][k] == 13 || MB.MMFu[k][k] == 14 || MB.MMFu[k][k] == 15 || MB.MMFu[k][k] == 26 || MB.MMFu[k][k] == 23) && MB.MMFu[j][k] > 0 && MB.MMFNu[k] > 0)
                                {
                                    for (int l = 0; l < MB.NNF; l++)
                                    {
                                        // Unlike k in S3CT, the end node l is not required to have
                                        // a positive MMFNu entry, only its code and its link to k.
                                        if (l != j && l != i && l != k && MB.MMFu[l][l] == cc && MB.MMFu[l][k] > 0 && MB.CTu[i][l] == 0 && MB.CTu[l][i] == 0)
                                        {
                                            MB.CTu[i][l] = 1;
                                            MB.CTu[l][i] = 1;
                                            return 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// The count helpers below share one form: a sum over codes 1 to TF - 1 of TFNUM times a
        /// per-code table entry. Code 0 is left out, which keeps the count isPolyX adds to TFNUM[0]
        /// out of every total. Example: TFNUM[5] = 2 with FLGRN[5] = 1 adds 2.
        /// </summary>
        public int ring_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGRN[i];
            }
            return a;
        }
        /// <summary>
        /// Same sum accumulated in a double, so the result keeps any fractional per-code weights.
        /// </summary>
        public double MW_calc()
        {
            double a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGMW[i];
            }
            return a;
        }
        public int HA_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGHA[i];
            }
            return a;
        }
        public int H_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGH[i];
            }
            return a;
        }
        public int NOPS_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGNOPS[i];
            }
            return a;
        }
        public int HAmHal_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.HAmHal[i];
            }
            return a;
        }
        public int monoHand_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGH[i] + MB.TFNUM[i] * MB.FLGF[i] + MB.TFNUM[i] * MB.FLGCl[i] + MB.TFNUM[i] * MB.FLGBr[i] + MB.TFNUM[i] * MB.FLGI[i];
            }
            return a;
        }
        public int F_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGF[i];
            }
            return a;
        }
        public int Cl_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGCl[i];
            }
            return a;
        }
        public int Br_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGBr[i];
            }
            return a;
        }
        public int I_count()
        {
            int a = 0;
            for (int i = 1; i < MB.TF; i++)
            {
                a += MB.TFNUM[i] * MB.FLGI[i];
            }
            return a;
        }
        /// <summary>
        /// Builds a formula string from the first NNb diagonal codes of MMbd plus the count hyd,
        /// which is written under H, using the shared Ntype array as the tally, so Ntype still
        /// holds these counts after the call. Codes 116, 117, 118 and 126 are counted under 6, 7, 8
        /// and 16, and any code not listed is ignored.
        /// </summary>
        public string get_formula3(int NNb, int hyd, int[][] MMbd)
        {
            string formula = "";
            // Ntype must have at least 110 slots; all of them are cleared so counts from an
            // earlier call do not carry over.
            for (int j = 0; j < 110; j++)
            {
                MB.Ntype[j] = 0;
            }
            // hyd is written after the clear and no diagonal code is counted into slot 1, so the H
            // count comes only from hyd.
            MB.Ntype[1] = hyd;
            for (int i = 0; i < NNb; i++)
            {
                // Separate ifs, but the tested values do not overlap, so each node adds to at most
                // one slot.
                if (MMbd[i][i] == 6 || MMbd[i][i] == 116)
                {
                    MB.Ntype[6]++;
                }
                if (MMbd[i][i] == 5)
                {
                    MB.Ntype[5]++;
                }
                if (MMbd[i][i] == 35)
                {
                    MB.Ntype[35]++;
                }
                if (MMbd[i][i] == 17)
                {
                    MB.Ntype[17]++;
                }
                if (MMbd[i][i] == 9)
                {
                    MB.Ntype[9]++;
                }
                if (MMbd[i][i] == 53)
                {
                    MB.Ntype[53]++;
                }
                if (MMbd[i][i] == 7 || MMbd[i][i] == 117)
                {
                    MB.Ntype[7]++;
                }
                if (MMbd[i][i] == 8 || MMbd[i][i] == 118)
                {
                    MB.Ntype[8]++;
                }
                if (MMbd[i][i] == 15)
                {
                    MB.Ntype[15]++;
                }
                if (MMbd[i][i] == 16 || MMbd[i][i] == 126)
                {
                    MB.Ntype[16]++;
                }
                if (MMbd[i][i] == 14)
                {
                    MB.Ntype[14]++;
                }
                if (MMbd[i][i] == 11)
                {
                    MB.Ntype[11]++;
                }
                if (MMbd[i][i] == 20)
                {
                    MB.Ntype[20]++;
                }
                if (MMbd[i][i] == 12)
                {
                    MB.Ntype[12]++;
                }
                if (MMbd[i][i] == 3)
                {
                    MB.Ntype[3]++;
                }
                if (MMbd[i][i] == 13)
                {
                    MB.Ntype[13]++;
                }
                if (MMbd[i][i] == 19)
                {
                    MB.Ntype[19]++;
                }
                if (MMbd[i][i] == 105)
                {
                    MB.Ntype[105]++;
                }
            }


            // C and H come first, then the other symbols in alphabetical order, with code 105
            // written as X at the end. A symbol appears only for a positive count and its number
            // only when the count is above 1. Example: two code-6 nodes, hyd = 6 and one code-8
            // node give C2H6O; no counted nodes and hyd = 0 give an empty string.
            if (MB.Ntype[6] > 0)
            {
                formula += "C";
            }
            if (MB.Ntype[6] > 1)
            {
                formula += MB.Ntype[6];
            }
            if (MB.Ntype[1] > 0)
            {
                formula += "H";
            }
            if (MB.Ntype[1] > 1)
            {
                formula += MB.Ntype[1];
            }
            if (MB.Ntype[13] > 0)
            {
                formula += "Al";
            }
            if (MB.Ntype[13] > 1)
            {
                formula += MB.Ntype[13];
            }
            if (MB.Ntype[5] > 0)
            {
                formula += "B";
            }
            if (MB.Ntype[5] > 1)
            {
                formula += MB.Ntype[5];
            }
            if (MB.Ntype[35] > 0)
            {
                formula += "Br";
            }
            if (MB.Ntype[35] > 1)
            {
                formula += MB.Ntype[35];
            }
            if (MB.Ntype[20] > 0)
            {
                formula += "Ca";
            }
            if (MB.Ntype[20] > 1)
            {
                formula += MB.Ntype[20];
            }
            if (MB.Ntype[17] > 0)
            {
                formula += "Cl";
            }
            if (MB.Ntype[17] > 1)
            {
                formula += MB.Ntype[17];
            }
            if (MB.Ntype[9] > 0)
            {
                formula += "F";
            }
            if (MB.Ntype[9] > 1)
            {
                formula += MB.Ntype[9];
            }
            if (MB.Ntype[53] > 0)
            {
                formula += "I";
            }
            if (MB.Ntype[53] > 1)
            {
                formula += MB.Ntype[53];
            }
            if (MB.Ntype[19] > 0)
            {
                formula += "K";
            }
            if (MB.Ntype[19] > 1)
            {
                formula += MB.Ntype[19];
            }
            if (MB.Ntype[3] > 0)
            {
                formula += "Li";
            }
            if (MB.Ntype[3] > 1)
            {
                formula += MB.Ntype[3];
            }
            if (MB.Ntype[12] > 0)
            {
                formula += "Mg";
            }
            if (MB.Ntype[12] > 1)
            {
                formula += MB.Ntype[12];
            }
            if (MB.Ntype[7] > 0)
            {
                formula += "N";
            }
            if (MB.Ntype[7] > 1)
            {
                formula += MB.Ntype[7];
            }
            if (MB.Ntype[11] > 0)
            {
                formula += "Na";
            }
            if (MB.Ntype[11] > 1)
            {
                formula += MB.Ntype[11];
            }
            if (MB.Ntype[8] > 0)
            {
                formula += "O";
            }
            if (MB.Ntype[8] > 1)
            {
                formula += MB.Ntype[8];
            }
            if (MB.Ntype[15] > 0)
            {
                formula += "P";
            }
            if (MB.Ntype[15] > 1)
            {
                formula += MB.Ntype[15];
            }
            if (MB.Ntype[16] > 0)
            {
                formula += "S";
            }
            if (MB.Ntype[16] > 1)
            {
                formula += MB.Ntype[16];
            }
            if (MB.Ntype[14] > 0)
            {
                formula += "Si";
            }
            if (MB.Ntype[14] > 1)
            {
                formula += MB.Ntype[14];
            }
            if (MB.Ntype[105] > 0)
            {
                formula += "X";
            }
            if (MB.Ntype[105] > 1)
            {
                formula += MB.Ntype[105];
            }
            return formula;
        }
        /// <summary>
        /// Builds a list of distinct entries, one per pair of code and group number, tallies them
        /// into TFNUMa or TFNUMb by their MaSd value, and then sets EstType4Poly, MethylMain and
        /// MethylMainB. initMS runs first, so all of these start from zero. When isPEG is 1 the
        /// result is fixed to one 39 in TFNUMYPB and one 112 in TFNUMa, and nothing else is
        /// computed.
        /// </summary>
        public void ConvM_S()
        {
            int inum = 0;
            initMS();
            // The early return leaves FGA, TFNUMb and the other results at the zeros initMS set.
            if (MB.isPEG == 1)
            {
                MB.TFNUMYPB[39] = 1;
                MB.TFNUMa[112] = 1;
                return;
            }
            // fixOEt gives 112 nodes the group number of their linked 1112 node, so the two
            // collapse into one entry in the loop below.
            fixOEt();
            // The bound is inclusive, so natomsNN + 1 nodes are scanned here and in the expansion
            // loops below.
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] > 0)
                {
                    int ck = 0;
                    for (int j = 0; j < inum; j++)
                    {
                        // A code and the same code plus 1000 are treated as one, so an existing
                        // entry blocks a new one when the group numbers also match. Example: a 112
                        // node and a 1112 node both in group 3 give a single entry 112 with group
                        // 3.
                        if (MB.FGA[j] == MB.MMF[i][i] || MB.FGA[j] == MB.MMF[i][i] - 1000)
                        {
                            if (MB.FGN[j] == MB.MMFN[i])
                            {
                                ck = 1;
                            }
                        }
                    }
                    if (ck == 0)
                    {
                        // Codes from 1 to 199 are stored as they are and any larger code is stored
                        // 1000 lower; FGMS takes the MaSd value of the first node seen for the
                        // entry.
                        if (MB.MMF[i][i] > 0 && MB.MMF[i][i] < 200)
                        {
                            MB.FGA[inum] = MB.MMF[i][i];
                        }
                        else
                        {
                            MB.FGA[inum] = MB.MMF[i][i] - 1000;
                        }
                        MB.FGN[inum] = MB.MMFN[i];
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            // For each node coded 137, TFNUM[138] entries of code 138 are appended with group
            // numbers 1, 2 and so on and that node's MaSd value; each such node appends the full
            // set.
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 137 && MB.TFNUM[138] > 0)
                {
                    for (int j = 0; j < MB.TFNUM[138]; j++)
                    {
                        MB.FGA[inum] = 138;
                        MB.FGN[inum] = j + 1;
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            // The same expansion appends TFNUM[88] entries of code 88 for each node coded 149,
            // 150, 43 or 104.
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 149 && MB.TFNUM[88] > 0)
                {
                    for (int j = 0; j < MB.TFNUM[88]; j++)
                    {
                        MB.FGA[inum] = 88;
                        MB.FGN[inum] = j + 1;
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 150 && MB.TFNUM[88] > 0)
                {
                    for (int j = 0; j < MB.TFNUM[88]; j++)
                    {
                        MB.FGA[inum] = 88;
                        MB.FGN[inum] = j + 1;
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 43 && MB.TFNUM[88] > 0)
                {
                    for (int j = 0; j < MB.TFNUM[88]; j++)
                    {
                        MB.FGA[inum] = 88;
                        MB.FGN[inum] = j + 1;
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 104 && MB.TFNUM[88] > 0)
                {
                    for (int j = 0; j < MB.TFNUM[88]; j++)
                    {
                        MB.FGA[inum] = 88;
                        MB.FGN[inum] = j + 1;
                        MB.FGMS[inum] = MB.MaSd[i];
                        inum++;
                    }
                }
            }
            // Entries with FGMS 0 count into TFNUMa and those with 1 into TFNUMb; other MaSd
            // values and empty slots, where FGA is 0, are not counted.
            for (int i = 0; i < MB.MAXNATOM; i++)
            {
                if (MB.FGA[i] > 0 && MB.FGMS[i] == 0)
                {
                    MB.TFNUMa[MB.FGA[i]]++;
                }
                if (MB.FGA[i] > 0 && MB.FGMS[i] == 1)
                {
                    MB.TFNUMb[MB.FGA[i]]++;
                }
            }
            // EstType4Poly becomes 1 when a 36 node with MaSd 1 links to a 1036 node that also has
            // a neighbour with MaSd 0.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 36 && MB.MaSd[i] == 1)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0 && MB.MMF[j][j] == 1036)
                        {
                            for (int k = 0; k < MB.NNF; k++)
                            {
                                if (k != i && k != j && MB.MMF[k][j] > 0 && MB.MaSd[k] == 0)
                                {
                                    MB.EstType4Poly = 1;
                                }
                            }
                        }
                    }
                }
            }
            // MethylMain counts links from code-1 nodes with MaSd 1 to code-4 nodes with MaSd 0,
            // one per link; the next loop does the same for code-3 nodes into MethylMainB.
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 1 && MB.MaSd[i] == 1)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0 && MB.MMF[j][j] == 4 && MB.MaSd[j] == 0)
                        {
                            MB.MethylMain++;
                        }
                    }
                }
            }
            for (int i = 0; i < MB.NNF; i++)
            {
                if (MB.MMF[i][i] == 1 && MB.MaSd[i] == 1)
                {
                    for (int j = 0; j < MB.NNF; j++)
                    {
                        if (i != j && MB.MMF[i][j] > 0 && MB.MMF[j][j] == 3 && MB.MaSd[j] == 0)
                        {
                            MB.MethylMainB++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears everything ConvM_S fills: the entry arrays over MAXNATOM slots, the three
        /// per-code tallies over TF codes and the three scalar results.
        /// </summary>
        public void initMS()
        {
            for (int i = 0; i < MB.MAXNATOM; i++)
            {
                MB.FGA[i] = 0;
                MB.FGN[i] = 0;
                MB.FGMS[i] = 0;
            }
            for (int i = 0; i < MB.TF; i++)
            {
                MB.TFNUMa[i] = 0;
                MB.TFNUMb[i] = 0;
                MB.TFNUMYPB[i] = 0;
            }
            MB.EstType4Poly = 0;
            MB.MethylMain = 0;
            MB.MethylMainB = 0;
        }
        /// <summary>
        /// For each 1112 node, copies its MMFN group number into each linked 112 node at a higher
        /// index, which lets ConvM_S treat the pair as one entry; a 112 node at a lower index than
        /// its 1112 partner is not updated here.
        /// </summary>
        public void fixOEt()
        {
            for (int i = 0; i <= MB.natomsNN; i++)
            {
                if (MB.MMF[i][i] == 1112)
                {
                    for (int j = i + 1; j <= MB.natomsNN; j++)
                    {
                        if (MB.MMF[j][j] == 112 && MB.MMF[i][j] > 0)
                        {
                            MB.MMFN[j] = MB.MMFN[i];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 for two exact compositions of the positive TFNUM counts over codes 1 to TF -
        /// 1: a total of 2 made of one 23 and one 30, or a total of 3 made of two 2 and one 30.
        /// Example: TFNUM[2] = 2, TFNUM[30] = 1 and nothing else returns 1; one more node of any
        /// code makes the total 4 and returns 0.
        /// </summary>
        public int checkPEG()
        {
            int b = 0;
            for (int j = 1; j < MB.TF; j++)
            {
                if (MB.TFNUM[j] > 0)
                {
                    b += MB.TFNUM[j];
                }
            }
            if (b == 2 && MB.TFNUM[23] == 1 && MB.TFNUM[30] == 1)
            {
                return 1;
            }
            if (b == 3 && MB.TFNUM[2] == 2 && MB.TFNUM[30] == 1)
            {
                return 1;
            }
            return 0;
        }
    }
}
