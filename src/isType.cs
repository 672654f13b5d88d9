/*
 * Sorts the atoms of a molecule held in the shared MB state into numbered group types. The
 * diagonal of MB.MMG holds an element number (6, 7, 8 and 16 are tested as carbon, nitrogen,
 * oxygen and sulfur), and the other entries hold bond orders. A nonzero MB.RCC marks an atom not
 * yet assigned. Each classifier scans atoms in index order, matches a local pattern of neighbor
 * counts and bonds, writes the type into MB.MMF and MB.MMFN, raises that type's tallies in
 * MB.TFNUM and MB.TFC, and clears MB.RCC for every atom it consumes so that later scans skip it.
 * Five methods label one pattern per call and return 1, or 0 when nothing matches; isResOS and
 * isResNH instead rewrite ring atoms in MB.MMG and always return 0, so the order in which the
 * methods run decides which pattern an atom joins.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Labels one unassigned carbon from its neighbor count and its double- and triple-bond
        /// counts. It tries the rules in the order written and stops at the first that fits,
        /// returning 1 after a single label, or 0 once no unassigned carbon matches any rule. A
        /// carbon that fits no rule is skipped and left for the other classifiers, for example one
        /// with three entries and no double or triple bond.
        /// </summary>
        public int isOlefine()//烯烃类型的判断函数
        {
            int i, k, chenghuan, IDN, dupbondn, tribondn, a;

            // Atoms are visited by ascending index, so when several carbons qualify the lowest
            // index is labeled on this call and the others wait for later calls.
            for (IDN = 0; IDN < MB.NN; IDN++)
            {
                // Only carbons (diagonal 6) whose MB.RCC entry is still nonzero are considered; an
                // RCC of 0 means an earlier call already placed the atom in a group.
                if (MB.MMG[IDN][IDN] == 6 && MB.RCC[IDN] != 0)
                {
                    chenghuan = 0;
                    // The count runs down column IDN and includes the diagonal, whose value 6 is
                    // positive, so chenghuan is one more than the number of bonded atoms: a carbon
                    // bonded to two atoms gives 3.
                    for (i = 0; i < MB.NN; i++)
                    {
                        if (MB.MMG[i][IDN] > 0)
                        {
                            chenghuan++;
                        }  //计算碳原子是几级碳
                    }
                    // Counts entries equal to 2 in column IDN; the diagonal's 6 can never match,
                    // so only double bonds to other atoms are counted.
                    dupbondn = 0;
                    for (k = 0; k < MB.NN; k++)
                    {
                        if (MB.MMG[k][IDN] == 2)
                        {
                            dupbondn++;  //双键的个数
                        }
                    }
                    // Triple bonds are counted the same way; a carbon with one triple bond and one
                    // other neighbor gives chenghuan 3 and tribondn 1.
                    tribondn = 0;
                    for (a = 0; a < MB.NN; a++)
                    {
                        if (MB.MMG[a][IDN] == 3)
                        {
                            tribondn++;  //三键的个数
                        }
                    }

                    // One bonded atom reached through a double bond gives chenghuan 2 (itself plus
                    // one) and dupbondn 1, which yields type 5.
                    if (chenghuan == 2 && dupbondn == 1)//=CH-R类型的判断
                    {
                        // Every label follows the same steps: raise the type's tallies in TFNUM
                        // and TFC, write the type code on the atom's diagonal in MMF, and store
                        // the new TFC value in MMFN as the atom's ordinal within its type. For
                        // example, if TFC[5] was 2, this atom gets MMFN 3.
                        MB.TFNUM[5]++;
                        MB.TFC[5]++;
                        MB.MMF[IDN][IDN] = 5;
                        MB.MMFN[IDN] = MB.TFC[5];
                        // Clearing RCC removes the atom from every later scan in this class, which
                        // lets the next call move on to another atom.
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                    // Two bonded atoms, one of them through a double bond; which type is written
                    // depends only on the sign of RC for this atom.
                    if (chenghuan == 3 && dupbondn == 1)//=CH2类型的判断
                    {
                        // A positive RC picks type 14 and adds one to MB.Ring2P; otherwise type 6
                        // is used and no ring tally changes. Both branches reach the same RCC
                        // clear and return.
                        if (MB.RC[IDN] > 0.0)
                        {
                            MB.TFNUM[14]++;
                            MB.TFC[14]++;
                            MB.MMF[IDN][IDN] = 14;
                            MB.MMFN[IDN] = MB.TFC[14];
                            MB.Ring2P++;
                        }
                        else
                        {
                            MB.TFNUM[6]++;
                            MB.TFC[6]++;
                            MB.MMF[IDN][IDN] = 6;
                            MB.MMFN[IDN] = MB.TFC[6];
                        }
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                    // Three bonded atoms with one double bond. A positive RC picks type 15 and
                    // adds to MB.Ring34 rather than Ring2P; otherwise the type is 7.
                    if (chenghuan == 4 && dupbondn == 1)//=C<类型的判断
                    {
                        if (MB.RC[IDN] > 0.0)
                        {
                            MB.TFNUM[15]++;
                            MB.TFC[15]++;
                            MB.MMF[IDN][IDN] = 15;
                            MB.MMFN[IDN] = MB.TFC[15];
                            MB.Ring34++;
                        }
                        else
                        {
                            MB.TFNUM[7]++;
                            MB.TFC[7]++;
                            MB.MMF[IDN][IDN] = 7;
                            MB.MMFN[IDN] = MB.TFC[7];
                        }
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                    // Two bonded atoms with both bonds double. No RC test is made here, so this
                    // case always gets type 8.
                    if (chenghuan == 3 && dupbondn == 2)//CH=C类型的判断
                    {
                        MB.TFNUM[8]++;
                        MB.TFC[8]++;
                        MB.MMF[IDN][IDN] = 8;
                        MB.MMFN[IDN] = MB.TFC[8];
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                    // Reached only when no double-bond rule matched. One bonded atom through a
                    // triple bond gives type 9.
                    if (chenghuan == 2 && tribondn == 1)//#CH类型的判断
                    {
                        MB.TFNUM[9]++;
                        MB.TFC[9]++;
                        MB.MMF[IDN][IDN] = 9;
                        MB.MMFN[IDN] = MB.TFC[9];
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                    // Two bonded atoms with one triple bond give type 10. Combinations not listed
                    // here leave the carbon unassigned, for example a single-bonded carbon with no
                    // multiple bond.
                    if (chenghuan == 3 && tribondn == 1)//#C-类型的判断
                    {
                        MB.TFNUM[10]++;
                        MB.TFC[10]++;
                        MB.MMF[IDN][IDN] = 10;
                        MB.MMFN[IDN] = MB.TFC[10];
                        MB.RCC[IDN] = 0;
                        return 1;
                    }

                }
            }
            // Reached only after every carbon was checked without a match, so 0 signals that this
            // classifier has nothing left to label.
            return 0;
        }

        /// <summary>
        /// Looks for an unassigned carbon center with four or three bonded atoms and groups it with
        /// its single-bonded, unassigned terminal carbon neighbors. A terminal carbon has a count
        /// of 2, meaning the center is its only bonded atom. The method returns 1 after labeling
        /// one group and clears RCC on every atom in it, or returns 0 when no center qualifies.
        /// </summary>
        public int isBigC()//大环烯烃的类型判断
        {
            int i, j, k, m, n, cn, bign1, bign2, bubino234, bubino5;

            for (cn = 0; cn < MB.NN; cn++)
            {
                if (MB.MMG[cn][cn] == 6 && MB.RCC[cn] != 0)
                {
                    // bubino5 counts the diagonal too, so a value of 5 means four bonded atoms and
                    // 4 means three.
                    bubino5 = 0;
                    for (i = 0; i < MB.NN; i++)
                    {
                        if (MB.MMG[i][cn] > 0)
                        {
                            bubino5++;
                        } //计算碳是否是5取代
                    }
                    // Four bonded atoms: the branch searches for two, then three, distinct
                    // terminal carbon neighbors joined to cn by single bonds.
                    if (bubino5 == 5)
                    {
                        for (i = 0; i < MB.NN; i++)
                        {
                            // i must be a carbon joined to cn by a single bond and still
                            // unassigned, and its own count must be 2, so cn is its only bonded
                            // atom.
                            if (MB.MMG[i][cn] == 1 && MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                            {
                                bubino234 = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][i] > 0)
                                    {
                                        bubino234++;
                                    }
                                }
                                if (bubino234 == 2)
                                {
                                    for (j = 0; j < MB.NN; j++)
                                    {
                                        // j must differ from i, and k below must differ from both,
                                        // so type 19 needs three distinct terminal neighbors.
                                        if (j != i && MB.MMG[j][cn] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                        {
                                            bign1 = 0;
                                            for (m = 0; m < MB.NN; m++)
                                            {
                                                if (MB.MMG[m][j] > 0)
                                                {
                                                    bign1++;
                                                }
                                            }
                                            if (bign1 == 2)
                                            {
                                                for (k = 0; k < MB.NN; k++)
                                                {
                                                    // k is reused here after its earlier role as a
                                                    // counter in the i loop; that earlier count has
                                                    // already been compared, so only its new role
                                                    // matters.
                                                    if (k != j && k != i && MB.MMG[k][cn] == 1 && MB.MMG[k][k] == 6 && MB.RCC[k] != 0)
                                                    {
                                                        bign2 = 0;
                                                        for (n = 0; n < MB.NN; n++)
                                                        {
                                                            if (MB.MMG[n][k] > 0)
                                                            {
                                                                bign2++;
                                                            }
                                                        }
                                                        if (bign2 == 2)
                                                        {
                                                            // Three terminal neighbors: cn gets type 19 and all
                                                            // four carbons are consumed. Unlike type 26 below,
                                                            // this branch changes neither ring tally.
                                                            MB.TFNUM[19]++;
                                                            MB.TFC[19]++;
                                                            MB.MMF[cn][cn] = 19;
                                                            MB.MMFN[cn] = MB.TFC[19];
                                                            MB.RCC[cn] = 0; MB.RCC[i] = 0; 
                                                            MB.RCC[j] = 0; MB.RCC[k] = 0;
                                                            return 1;
                                                        }
                                                    }
                                                }
                                                // Once i and j are found the method always returns.
                                                // If no third terminal neighbor exists, cn gets type
                                                // 26 and cn, i and j are consumed, so a center with
                                                // exactly two terminal neighbors ends here.
                                                MB.TFNUM[26]++;
                                                MB.TFC[26]++;
                                                MB.MMF[cn][cn] = 26;
                                                MB.MMFN[cn] = MB.TFC[26];
                                                MB.RCC[cn] = 0; MB.RCC[i] = 0; MB.RCC[j] = 0;
                                                // The ring tally rises only for type 26, and only
                                                // when RC at the center is positive.
                                                if (MB.RC[cn] > 0.0)
                                                {
                                                    MB.Ring34++;
                                                }
                                                return 1;
                                            }
                                        }
                                     }
                                }
                            }
                        }
                    }
                    // Reached both by centers with three bonded atoms and by four-atom centers
                    // that had fewer than two terminal neighbors; the latter fail this test and
                    // the scan moves on to the next cn.
                    if (bubino5 == 4)
                    {
                        for (i = 0; i < MB.NN; i++)
                        {
                            // The first terminal neighbor i is tested exactly as in the four-atom
                            // branch.
                            if (MB.MMG[i][cn] == 1 && MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                            {
                                bubino234 = 0;
                                for (j = 0; j < MB.NN; j++)
                                {
                                    if (MB.MMG[j][i] > 0)
                                    {
                                        bubino234++;
                                    }
                                }
                                if (bubino234 == 2)
                                {
                                    for (j = 0; j < MB.NN; j++)
                                    {
                                        // The second neighbor j is single-bonded to cn, and its
                                        // own count decides the branch: 2 means another terminal
                                        // carbon, while 3 means j continues the chain to one more
                                        // carbon.
                                        if (j != i && MB.MMG[j][cn] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                        {
                                            bign1 = 0;
                                            for (k = 0; k < MB.NN; k++)
                                            {
                                                if (MB.MMG[k][j] > 0)
                                                {
                                                    bign1++;
                                                }
                                            }
                                            if (bign1 == 2)
                                            {
                                                for (m = 0; m < MB.NN; m++)
                                                {
                                                    // With two terminal neighbors in hand, the loop
                                                    // looks for a third neighbor m that has exactly two
                                                    // bonded atoms (count 3).
                                                    if (m != i && m != j && MB.MMG[m][cn] == 1 && MB.MMG[m][m] == 6 && MB.RCC[m] != 0)
                                                    {
                                                        bign2 = 0;
                                                        for (n=0;n<MB.NN;n++)
                                                        {
                                                            if (MB.MMG[n][m] > 0)
                                                            {
                                                                bign2++;
                                                            }
                                                        }
                                                        if (bign2 == 3)
                                                        {
                                                            // Type 18 is written on m rather than on cn, so MMF
                                                            // and MMFN mark the chain carbon, while all four
                                                            // atoms are consumed.
                                                            MB.TFNUM[18]++;
                                                            MB.TFC[18]++;
                                                            MB.MMF[m][m] = 18;
                                                            MB.MMFN[m] = MB.TFC[18];
                                                            MB.RCC[cn] = 0; MB.RCC[i] = 0; 
                                                            MB.RCC[j] = 0; MB.RCC[m] = 0;
                                                            return 1;
                                                        }
                                                    }
                                                }
                                                // No qualifying m: cn gets type 21 together with its
                                                // two terminal neighbors, and the method returns
                                                // even if other centers remain.
                                                MB.TFNUM[21]++;
                                                MB.TFC[21]++;
                                                MB.MMF[cn][cn] = 21;
                                                MB.MMFN[cn] = MB.TFC[21];
                                                MB.RCC[cn] = 0; MB.RCC[i] = 0; 
                                                MB.RCC[j] = 0;
                                                return 1;
                                            }

                                           // Reached only when j's count is not 2. With a count of
                                           // 3, j is bonded to cn and one other atom. n must be
                                           // that other atom, and it must be a terminal unassigned
                                           // carbon; the test n != cn keeps the walk from stepping
                                           // back to the center.
                                           if( bign1 == 3 )
                                            {
                                                for (n = 0; n < MB.NN; n++)
                                                {
                                                    if (n != cn && MB.MMG[n][j] == 1 && MB.MMG[n][n] == 6 && MB.RCC[n] != 0)
                                                    {
                                                        bign2 = 0;
                                                        for (m = 0; m < MB.NN; m++)
                                                        {
                                                            if (MB.MMG[m][n] > 0)
                                                            {
                                                                bign2++;
                                                            }
                                                        }
                                                        if (bign2 == 2)
                                                        {
                                                            // Type 17 goes on cn and consumes cn, i, j and n. If
                                                            // j has no terminal partner, the j loop continues
                                                            // with the next neighbor of cn.
                                                            MB.TFNUM[17]++;
                                                            MB.TFC[17]++;
                                                            MB.MMF[cn][cn] = 17;
                                                            MB.MMFN[cn] = MB.TFC[17];
                                                            MB.RCC[cn] = 0;
                                                            MB.RCC[i] = 0; 
                                                            MB.RCC[j] = 0; MB.RCC[n] = 0;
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
            // 0 means no unassigned carbon center had the required terminal neighbors.
            return 0;
        }

        /// <summary>
        /// Starts from an unassigned carbon bonded to exactly one atom (count 2) and walks along
        /// single bonds through unassigned carbons that each have two bonded atoms, labeling a
        /// chain of up to four carbons. The type depends on chain length: 16 for four carbons, 20
        /// for three, 22 for two, and 1 for the start carbon alone. The type is written on the last
        /// carbon reached. The method returns 1 after one label and 0 when no start carbon exists.
        /// </summary>
        public int isMedC()//中环烯烃的类型判断
        {
            int i, j, k, l, cn, mednode;

            for (cn = 0; cn < MB.NN; cn++)
            {
                if (MB.MMG[cn][cn] == 6 && MB.RCC[cn] != 0)
                {
                    // Counts include the diagonal, so mednode 2 means cn is bonded to one atom.
                    mednode = 0;
                    for (i = 0; i < MB.NN; i++)
                    {
                        if (MB.MMG[i][cn] > 0)
                        {
                            mednode++;
                        }
                    }
                    // Every start carbon that reaches this point gets labeled, because at worst
                    // the method falls through to type 1 below.
                    if (mednode == 2)
                    {
                        for (i = 0; i < MB.NN; i++)
                        {
                            // Neighbors are found through row cn, while the counts read columns,
                            // so the walk relies on MMG being symmetric. A diagonal holds 6 and
                            // never equals 1, so no atom is taken as its own neighbor.
                            if (MB.MMG[cn][i] == 1 && MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                            {
                                // mednode is reused for each atom along the walk; its value for cn
                                // is no longer needed because the branch has already been chosen.
                                mednode = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][i] > 0)
                                    {
                                        mednode++;
                                    }
                                }
                                // The second carbon must have two bonded atoms, cn and one more.
                                // Once it does, the method commits to at least type 22 for this i.
                                if (mednode == 3)
                                {
                                    for (j = 0; j < MB.NN; j++)
                                    {
                                        // The test cn != j stops the walk from stepping back. i
                                        // itself cannot match because its diagonal is 6.
                                        if (cn != j && MB.MMG[i][j] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                        {
                                            mednode = 0;
                                            for (k = 0; k < MB.NN; k++)
                                            {
                                                if (MB.MMG[k][j] > 0)
                                                {
                                                    mednode++;
                                                }
                                            }
                                            if (mednode == 3)
                                            {
                                                for (k = 0; k < MB.NN; k++)
                                                {
                                                    // The test k != i stops a step back to i, and cn
                                                    // cannot pass either, because its count is 2, not 3.
                                                    if (k != i && MB.MMG[j][k] == 1 && MB.MMG[k][k] == 6 && MB.RCC[k] != 0)
                                                    {
                                                        mednode = 0;
                                                        for (l = 0; l < MB.NN; l++)
                                                        {
                                                            if (MB.MMG[l][k] > 0)
                                                            {
                                                                mednode++;
                                                            }
                                                        }
                                                        if (mednode == 3)
                                                        {
                                                            // Four carbons: type 16 is stored on k, the far end,
                                                            // and all four atoms are consumed. For a chain of
                                                            // atoms 0-1-2-3 starting at atom 0, atom 3 gets the
                                                            // label.
                                                            MB.TFNUM[16]++;
                                                            MB.TFC[16]++;
                                                            MB.MMF[k][k] = 16;
                                                            MB.MMFN[k] = MB.TFC[16];
                                                            MB.RCC[cn] = 0; MB.RCC[i] = 0; MB.RCC[j] = 0;
                                                            MB.RCC[k] = 0;
                                                            return 1;
                                                        }
                                                    }
                                                }
                                                // No fourth carbon follows j, so j gets type 20 and
                                                // cn, i and j are consumed. This runs for the first
                                                // j with two bonded atoms, so other j candidates are
                                                // never tried.
                                                MB.TFNUM[20]++;
                                                MB.TFC[20]++;
                                                MB.MMF[j][j] = 20;
                                                MB.MMFN[j] = MB.TFC[20];
                                                MB.RCC[cn] = 0; MB.RCC[i] = 0; 
                                                MB.RCC[j] = 0;
                                                return 1;
                                            }
                                        }
                                    }
                                   
                                    // Reached when i had two bonded atoms but no j qualified. i
                                    // gets type 22 and the method returns without trying any other
                                    // i.
                                    MB.TFNUM[22]++;
                                    MB.TFC[22]++;
                                    MB.MMF[i][i] = 22;
                                    MB.MMFN[i] = MB.TFC[22];
                                    MB.RCC[cn] = 0; MB.RCC[i] = 0;
                                    return 1;
                                }
                            }
                        }

                        // cn had no single-bonded carbon neighbor with two bonded atoms, so it is
                        // labeled alone as type 1.
                        MB.TFNUM[1]++;
                        MB.TFC[1]++;
                        MB.MMF[cn][cn] = 1;
                        MB.MMFN[cn] = MB.TFC[1];
                        MB.RCC[cn] = 0;
                        return 1;
                    }
                }
            }

            // 0 only when no unassigned carbon had exactly one bonded atom.
            return 0;
        }

        /// <summary>
        /// Groups unassigned carbons that have two bonded atoms (count 3) into chains along single
        /// bonds. It makes four passes over all atoms, looking for chains of four carbons, then
        /// three, then two, then one. Each pass scans every head before the next pass starts, so a
        /// longer chain anywhere in the molecule wins over a shorter one. A match labels the
        /// chain's two ends, links them in MMF, consumes the chain and returns 1; 0 means no such
        /// carbon is left.
        /// </summary>
        public int isCH2()//CH2烯烃的类型判断
        {
            int i, j, k, m, n, o, r, s, head, chenghuan;

            for (head = 0; head < MB.NN; head++)
            {
                if (MB.MMG[head][head] == 6 && MB.RCC[head] != 0)
                {
                    chenghuan = 0;
                    for (i = 0; i < MB.NN; i++)
                    {
                        if (MB.MMG[i][head] > 0)
                        {
                            chenghuan++;
                        }  //计算碳原子是几级碳
                    }

                    // chenghuan 3 means head has two bonded atoms.
                    if (chenghuan == 3)//head为3级杂化碳的判断情况
                    {
                        for (i = 0; i < MB.NN; i++)
                        {
                            // Each step of the chain needs a single bond, a carbon, an unassigned
                            // atom and a count of 3. The != tests keep the walk from revisiting
                            // head, i or j.
                            if (head != i && MB.MMG[head][i] == 1 && MB.MMG[i][i] == 6 && MB.RCC[i] != 0)
                            {
                                chenghuan = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][i] > 0)
                                    {
                                        chenghuan++;
                                    }
                                }
                                if (chenghuan == 3)
                                {
                                    for (j = 0; j < MB.NN; j++)
                                    {
                                        if (head != j && j != i && MB.MMG[i][j] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                                        {
                                            chenghuan = 0;
                                            for (k = 0; k < MB.NN; k++)
                                            {
                                                if (MB.MMG[k][j] > 0)
                                                {
                                                    chenghuan++;
                                                }
                                            }
                                            if (chenghuan == 3)
                                            {
                                                for (o = 0; o < MB.NN; o++)
                                                {
                                                    // o is the fourth chain carbon; excluding i, head
                                                    // and j keeps the four atoms distinct.
                                                    if (i != o && o != head && o != j && MB.MMG[j][o] == 1 && MB.MMG[o][o] == 6 && MB.RCC[o] != 0)
                                                    {
                                                        chenghuan = 0;
                                                        for (k = 0; k < MB.NN; k++)
                                                        {
                                                            if (MB.MMG[k][o] > 0)
                                                            {
                                                                chenghuan++;
                                                            }
                                                        }
                                                        if (chenghuan == 3)
                                                        {
                                                            // The chain matches only if o has a single-bonded
                                                            // atom r outside the chain, and r may be of any
                                                            // element and may already be assigned. Because r
                                                            // cannot be head, a four-membered ring head-i-j-o
                                                            // fails here.
                                                            for (r = 0; r < MB.NN; r++)
                                                            {
                                                                if (r != o && r != j && r != i && r != head && MB.MMG[r][o] == 1)
                                                                {
                                                                    // Both ends, head and o, get the same type and the
                                                                    // same MMFN ordinal, because TFC is raised once
                                                                    // before both reads.
                                                                    if (MB.RC[head] > 0.0)
                                                                    {
                                                                        MB.TFNUM[129]++;
                                                                        MB.TFC[129]++;
                                                                        MB.MMF[head][head] = 129;
                                                                        MB.MMFN[head] = MB.TFC[129];
                                                                        MB.MMF[o][o] = 129;
                                                                        MB.MMFN[o] = MB.TFC[129];
                                                                        // Setting MMF[o][head] and MMF[head][o] to 1 records
                                                                        // in MMF that the two ends belong to one group.
                                                                        MB.MMF[o][head] = 1;
                                                                        MB.MMF[head][o] = 1;
                                                                        // In the positive-RC branch, Ring2P grows by the
                                                                        // number of chain carbons: 4 here, 3 in the second
                                                                        // pass, 2 in the third and 1 in the fourth.
                                                                        MB.Ring2P = MB.Ring2P + 4;
                                                                    }
                                                                    else
                                                                    {
                                                                        MB.TFNUM[128]++;
                                                                        MB.TFC[128]++;
                                                                        MB.MMF[head][head] = 128;
                                                                        MB.MMFN[head] = MB.TFC[128];
                                                                        MB.MMF[o][o] = 128;
                                                                        MB.MMFN[o] = MB.TFC[128];
                                                                        MB.MMF[o][head] = 1;
                                                                        MB.MMF[head][o] = 1;
                                                                    }
                                                                    // i and j are consumed without an MMF type of their
                                                                    // own; only the two ends carry the label.
                                                                    MB.RCC[head] = 0; MB.RCC[i] = 0; 
                                                                    MB.RCC[j] = 0; MB.RCC[o] = 0;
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

            // Second pass: a three-carbon chain head-j-n in which each carbon has two bonded
            // atoms. It is reached only when no four-carbon chain matched anywhere.
            for (head = 0; head < MB.NN; head++)
            {
                if (MB.MMG[head][head] == 6 && MB.RCC[head] != 0)
                {
                    chenghuan = 0;
                    for (m = 0; m < MB.NN; m++)
                    {
                        if (MB.MMG[m][head] > 0)
                        {
                            chenghuan++;
                        }  //计算碳原子是几级碳
                    }
                    if (chenghuan == 3)//head为3级杂化碳的判断情况
                    {
                        for (j = 0; j < MB.NN; j++)
                        {
                            if (head != j && MB.MMG[head][j] == 1 && MB.MMG[j][j] == 6 && MB.RCC[j] != 0)
                            {
                                chenghuan = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][j] > 0)
                                    {
                                        chenghuan++;
                                    }
                                }
                                if (chenghuan == 3)
                                {
                                    for (n = 0; n < MB.NN; n++)
                                    {
                                        if (head != n && n != j && MB.MMG[j][n] == 1 && MB.MMG[n][n] == 6 && MB.RCC[n] != 0)
                                        {
                                            chenghuan = 0;
                                            for (k= 0; k < MB.NN; k++)
                                            {
                                                if (MB.MMG[k][n] > 0)
                                                {
                                                    chenghuan++;
                                                }
                                            }
                                            if (chenghuan == 3)
                                            {
                                                for (s = 0; s < MB.NN; s++)
                                                {
                                                    // n must have a single-bonded atom s outside the
                                                    // chain, and excluding head rejects a three-membered
                                                    // ring. s does not need to be a carbon or
                                                    // unassigned.
                                                    if (MB.MMG[s][n] == 1 && s != head && s != j && s != n)
                                                    {
                                                        // A positive RC at head gives type 110 and adds 3 to
                                                        // Ring2P; otherwise the type is 25.
                                                        if (MB.RC[head] > 0.0)
                                                        {
                                                            MB.TFNUM[110]++;
                                                            MB.TFC[110]++;
                                                            MB.MMF[head][head] = 110;
                                                            MB.MMFN[head] = MB.TFC[110];
                                                            MB.MMF[n][n] = 110;
                                                            MB.MMFN[n] = MB.TFC[110];
                                                            MB.MMF[n][head] = 1;
                                                            MB.MMF[head][n] = 1;
                                                            MB.Ring2P++;
                                                            MB.Ring2P++;
                                                            MB.Ring2P++;
                                                        }
                                                        else
                                                        {
                                                            MB.TFNUM[25]++;
                                                            MB.TFC[25]++;
                                                            MB.MMF[head][head] = 25;
                                                            MB.MMFN[head] = MB.TFC[25];
                                                            MB.MMF[n][n] = 25;
                                                            MB.MMFN[n] = MB.TFC[25];
                                                            MB.MMF[n][head] = 1;
                                                            MB.MMF[head][n] = 1;
                                                        }
                                                        // The middle carbon j is consumed without a label of
                                                        // its own.
                                                        MB.RCC[head] = 0; MB.RCC[j] = 0;
                                                        MB.RCC[n] = 0;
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



            // Third pass: two adjacent carbons that each have two bonded atoms; no further
            // neighbor is required.
            for (head = 0; head < MB.NN; head++)
            {
                if (MB.MMG[head][head] == 6 && MB.RCC[head] != 0)
                {
                    chenghuan = 0;
                    for (m = 0; m < MB.NN; m++)
                    {
                        if (MB.MMG[m][head] > 0)
                        {
                            chenghuan++;
                        }  //计算碳原子是几级碳
                    }

                    if (chenghuan == 3)//head为3级杂化碳的判断情况
                    {
                        for (o = 0; o < MB.NN; o++)
                        {
                            if (head != o && MB.MMG[head][o] == 1 && MB.MMG[o][o] == 6 && MB.RCC[o] != 0)
                            {
                                chenghuan = 0;
                                for (k = 0; k < MB.NN; k++)
                                {
                                    if (MB.MMG[k][o] > 0)
                                    {
                                        chenghuan++;
                                    }
                                }
                                if (chenghuan == 3)
                                {
                                    // A positive RC at head gives type 24 and raises Ring2P by 2;
                                    // otherwise the type is 23. Either way, head and o share one
                                    // MMFN ordinal.
                                    if (MB.RC[head] > 0.0)
                                    {
                                        MB.TFNUM[24]++;
                                        MB.TFC[24]++;
                                        MB.MMF[head][head] = 24;
                                        MB.MMFN[head] = MB.TFC[24];
                                        MB.MMF[o][o] = 24;
                                        MB.MMFN[o] = MB.TFC[24];
                                        MB.MMF[o][head] = 1;
                                        MB.MMF[head][o] = 1;
                                        MB.Ring2P++;
                                        MB.Ring2P++;
                                    }
                                    else
                                    {
                                        MB.TFNUM[23]++;
                                        MB.TFC[23]++;
                                        MB.MMF[head][head] = 23;
                                        MB.MMFN[head] = MB.TFC[23];
                                        MB.MMF[o][o] = 23;
                                        MB.MMFN[o] = MB.TFC[23];
                                        MB.MMF[o][head] = 1;
                                        MB.MMF[head][o] = 1;
                                    }
                                    MB.RCC[head] = 0; MB.RCC[o] = 0; 
                                    return 1;
                                }
                            }
                        }
                    }

                }
            }

            // Last pass: any remaining unassigned carbon with two bonded atoms is labeled alone,
            // so once a head qualifies this pass always returns 1.
            for (head = 0; head < MB.NN; head++)
            {
                if (MB.MMG[head][head] == 6 && MB.RCC[head] != 0)
                {
                    chenghuan = 0;
                    for (m = 0; m < MB.NN; m++)
                    {
                        if (MB.MMG[m][head] > 0)
                        {
                            chenghuan++;
                        }  //计算碳原子是几级碳
                    }

                    if (chenghuan == 3)//head为3级杂化碳的判断情况
                    {
                        // A positive RC gives type 11 and adds one to Ring2P; otherwise the type
                        // is 2. No MMF link is written because the group has one atom.
                        if (MB.RC[head] > 0.0)
                        {
                            MB.TFNUM[11]++;
                            MB.TFC[11]++;
                            MB.MMF[head][head] = 11;
                            MB.MMFN[head] = MB.TFC[11];
                            MB.Ring2P++;
                        }
                        else
                        {
                            MB.TFNUM[2]++;
                            MB.TFC[2]++;
                            MB.MMF[head][head] = 2;
                            MB.MMFN[head] = MB.TFC[2];
                        }
                        MB.RCC[head] = 0;
                        return 1;
                    }
                }
            }
            // 0 only when no unassigned carbon with two bonded atoms remains, since the last pass
            // would otherwise have labeled it.
            return 0;
        }

        /// <summary>
        /// Labels the first unassigned carbon with three or four bonded atoms (count 4 or 5) as a
        /// one-atom group and returns 1, or returns 0 when none is left. A positive RC picks types
        /// 12 and 13 and adds to Ring34; otherwise types 3 and 4 are used.
        /// </summary>
        public int isCHC()//CH 烯烃的类型判断
        {
            int i, head, chenghuan;

            for (head = 0; head < MB.NN; head++)
            {
                if (MB.MMG[head][head] == 6 && MB.RCC[head] != 0)
                {
                    chenghuan = 0;
                    for (i = 0; i < MB.NN; i++)
                    {
                        if (MB.MMG[i][head] > 0)
                        {
                            chenghuan++;
                        } //计算碳原子是几级碳
                    }
                    // A count of 4 includes the diagonal, so the carbon has three bonded atoms.
                    if (chenghuan == 4)
                    {
                        if (MB.RC[head] > 0.0)
                        {
                            MB.TFNUM[12]++;
                            MB.TFC[12]++;
                            MB.MMF[head][head] = 12;
                            MB.MMFN[head] = MB.TFC[12];
                            MB.Ring34++;
                        }
                        else
                        {
                            MB.TFNUM[3]++;
                            MB.TFC[3]++;
                            MB.MMF[head][head] = 3;
                            MB.MMFN[head] = MB.TFC[3];
                        }
                        MB.RCC[head] = 0;
                        return 1;
                    }
                    // A count of 5 means four bonded atoms; any other count skips the carbon.
                    if (chenghuan == 5)
                    {
                        if (MB.RC[head] > 0.0)
                        {
                            MB.TFNUM[13]++;
                            MB.TFC[13]++;
                            MB.MMF[head][head] = 13;
                            MB.MMFN[head] = MB.TFC[13];
                            MB.Ring34++;
                        }
                        else
                        {
                            MB.TFNUM[4]++;
                            MB.TFC[4]++;
                            MB.MMF[head][head] = 4;
                            MB.MMFN[head] = MB.TFC[4];
                        }
                        MB.RCC[head] = 0;
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds five-membered rings that run from an unassigned oxygen or sulfur through carbon or
        /// nitrogen atoms, alternating single and double bonds, and back to the heteroatom. It
        /// labels the heteroatom and rewrites the ring in MB.MMG. Each ring atom's diagonal rises
        /// by 110 and both double bonds become 1, which takes these atoms out of every later test
        /// for diagonals 6, 7, 8 or 16 while still counting them as bonded neighbors. The method
        /// returns 0 on every path, including after a label.
        /// </summary>
        public int isResOS()//与O、S相连烯烃的类型判断
        {
            int n, ii, l, m, O_S, p, q, loop;
            // O_S starts as the number of unassigned oxygen (8) and sulfur (16) atoms and drops by
            // one for each matched ring; the while loop below runs until it reaches zero.
            O_S = 0;

            for (ii = 0; ii < MB.NN; ii++)
            {
                if ((MB.MMG[ii][ii] == 8 && MB.RCC[ii] != 0) || (MB.MMG[ii][ii] == 16 && MB.RCC[ii] != 0))
                {
                    O_S++;
                }
            }

            // With no candidate heteroatom, the ring search is skipped.
            if (O_S == 0)
            {
                return 0;
            }


            // loop is raised before the test, so at most five full passes run. A heteroatom that
            // is not in such a ring keeps O_S above zero, and in that case only the pass limit
            // ends the while loop.
            loop = 0;
            while (O_S != 0)
            {
                loop += 1;
                if (loop > 5)
                {
                    break;
                }

                for (n = 0; n < MB.NN; n++)
                {
                    if ((MB.MMG[n][n] == 8 && MB.RCC[n] != 0)|| (MB.MMG[n][n] == 16 && MB.RCC[n] != 0))
                    {
                        for (ii = 0; ii < MB.NN; ii++)
                        {
                            // The ring is walked as n, ii, p, l, m and back to n, with bonds
                            // single, double, single, double, single. Each step needs a carbon or
                            // nitrogen diagonal and excludes atoms already on the path.
                            if (MB.MMG[ii][n] == 1)
                            {
                                if (MB.MMG[ii][ii] == 6 || MB.MMG[ii][ii] == 7)
                                {
                                    if (n!=ii)
                                    {
                                        for (p = 0; p < MB.NN; p++)
                                        {
                                            if (MB.MMG[p][ii] == 2)
                                            {
                                                if (MB.MMG[p][p] == 6 || MB.MMG[p][p] == 7)
                                                {
                                                    if (p!=ii&&p!=n)
                                                    {
                                                        for (l = 0; l < MB.NN; l++)
                                                        {
                                                            if (MB.MMG[l][p] == 1)
                                                            {
                                                                if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)
                                                                {
                                                                    if (l!=p&&l!=ii&&l!=n)
                                                                    {
                                                                        for (m = 0; m < MB.NN; m++)
                                                                        {
                                                                            if (MB.MMG[m][l] == 2)
                                                                            {
                                                                                if (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 7)
                                                                                {
                                                                                    if (m!=l&&m!=p&&m!=ii&&m!=n)
                                                                                    {
                                                                                        for (q = 0; q < MB.NN; q++)
                                                                                        {
                                                                                            // The q loop only closes the ring: it succeeds
                                                                                            // solely at q == n, when m is single-bonded to n,
                                                                                            // which makes a five-atom ring.
                                                                                            if (MB.MMG[q][m] == 1 && q == n)
                                                                                            {
                                                                                                // Oxygen becomes 118 with type 106. The second test
                                                                                                // then sees 118, not 16, so only one of these two
                                                                                                // blocks runs.
                                                                                                if (MB.MMG[n][n] == 8)
                                                                                                {
                                                                                                    MB.MMG[n][n] = 8 + 110;
                                                                                                    MB.TFNUM[106]++;
                                                                                                    MB.TFC[106]++;
                                                                                                    MB.MMF[n][n] = 106;
                                                                                                    MB.MMFN[n] = MB.TFC[106];
                                                                                                    MB.RCC[n] = 0;
                                                                                                }
                                                                                                // Sulfur becomes 126 with type 108. In both cases
                                                                                                // RCC[n] is cleared, so n is no longer a candidate
                                                                                                // in the next pass.
                                                                                                if (MB.MMG[n][n] == 16)
                                                                                                {
                                                                                                    MB.MMG[n][n] = 16 + 110;
                                                                                                    MB.TFNUM[108]++;
                                                                                                    MB.TFC[108]++;
                                                                                                    MB.MMF[n][n] = 108;
                                                                                                    MB.MMFN[n] = MB.TFC[108];
                                                                                                    MB.RCC[n] = 0;
                                                                                                }
                                                                                                // Carbons become 116 and nitrogens 117. These ring
                                                                                                // atoms keep their RCC values, but with the raised
                                                                                                // diagonal they no longer match any 6 or 7 test in
                                                                                                // this class.
                                                                                                MB.MMG[ii][ii] = MB.MMG[ii][ii] + 110;
                                                                                                MB.MMG[p][p] = MB.MMG[p][p] + 110;
                                                                                                // Setting the double bonds to 1 in both directions
                                                                                                // leaves the ring with no bond that the == 2 tests
                                                                                                // can find again.
                                                                                                MB.MMG[p][ii] = 1; 
                                                                                                MB.MMG[ii][p] = 1; 
                                                                                                
                                                                                                MB.MMG[l][l] = MB.MMG[l][l] + 110;
                                                                                                MB.MMG[m][m] = MB.MMG[m][m] + 110;
                                                                                                MB.MMG[m][l] = 1; 
                                                                                                MB.MMG[l][m] = 1;
                                                                                                // O_S counts down once per ring found, so a molecule
                                                                                                // with two such rings needs two matches before the
                                                                                                // while loop ends on its own.
                                                                                                O_S--;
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
            // The result does not tell whether any ring was found; that shows only in MB.MMG, MMF,
            // MMFN and the tallies.
            return 0;
        }

        /// <summary>
        /// Finds five-membered rings that start at an unassigned nitrogen and pass through carbon
        /// or nitrogen atoms, alternating single and double bonds, back to it. The single-bond
        /// count of one nitrogen chooses the branch: two gives type 51, and three gives type 50,
        /// which needs an extra atom outside the ring. Like isResOS, it raises the ring atoms'
        /// diagonals by 110, turns the two double bonds into single bonds and always returns 0.
        /// </summary>
        public int isResNH()//N为取代时的烯烃的编号确定的函数
        {
            int i, j, k, hetero, l, m, n, o, p, r, s, t, attemble;
            attemble = 0;
            hetero = 0;
            // hetero ends as the single-bond count of the first unassigned nitrogen with at least
            // two single-bonded atoms. If none reaches two, it holds the count of the last
            // unassigned nitrogen scanned, or 0 when there is none. That one value then selects
            // the branch used for every nitrogen below.
            for (i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 7 && MB.RCC[i] != 0)
                {
                    hetero = 0;
                    for (j = 0; j < MB.NN; j++)
                    {
                        // Counts row entries equal to 1, so double bonds on the nitrogen are not
                        // counted.
                        if (i != j && MB.MMG[i][j] == 1)
                        {
                            hetero++;
                        }
                    }
                    if (hetero >= 2)
                    {
                        break;
                    }
                }
            }
            // The nitrogen measured above has two single-bonded atoms, so this branch labels rings
            // as type 51 with no ring tally. A value of 4 or more runs neither branch.
            if (hetero == 2)
            {
                // attemble starts at 1 and each ring found subtracts 1. The while loop ends after
                // a pass that leaves it exactly 0, or after five passes counted by m.
                attemble = 1;
                m = 0;
                while (attemble != 0)
                {
                    m += 1;
                    if (m > 5)
                    {
                        break;
                    }

                    for (k = 0; k < MB.NN; k++)
                    {
                        if (MB.MMG[k][k] == 7 && MB.RCC[k] != 0)
                        {
                            for (l = 0; l < MB.NN; l++)
                            {
                                // The walk is the same as in isResOS: k, l, n, o, p and back to k,
                                // with bonds single, double, single, double, single and no atom
                                // used twice.
                                if (MB.MMG[l][k] == 1) //找下一个
                                {
                                    if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)
                                    {
                                        if (k != l)
                                        {
                                            for (n = 0; n < MB.NN; n++)
                                            {
                                                if (MB.MMG[n][l] == 2)
                                                {
                                                    if (MB.MMG[n][n] == 6 || MB.MMG[n][n] == 7)
                                                    {
                                                        if (n != l && n != k)
                                                        {
                                                            for (o = 0; o < MB.NN; o++)
                                                            {
                                                                if (MB.MMG[o][n] == 1)
                                                                {
                                                                    if (MB.MMG[o][o] == 6 || MB.MMG[o][o] == 7)
                                                                    {
                                                                        if (o != n && o != l && o != k) //0不等于N，不等于L，不等于K
                                                                        {
                                                                            for (p = 0; p < MB.NN; p++)
                                                                            {
                                                                                if (MB.MMG[p][o] == 2)
                                                                                {
                                                                                    if (MB.MMG[p][p] == 6 || MB.MMG[p][p] == 7)
                                                                                    {
                                                                                        if (p != o && p != n && p != l && p != k)
                                                                                        {
                                                                                            // j is reused as the closing index; only j == k,
                                                                                            // with p single-bonded to k, completes the ring.
                                                                                            for (j = 0; j < MB.NN; j++)
                                                                                            {
                                                                                                if (MB.MMG[j][p] == 1 && j == k)
                                                                                                {
                                                                                                    // Nitrogen k becomes 117 with type 51 and is
                                                                                                    // consumed; its ring partners are rewritten but keep
                                                                                                    // their RCC values.
                                                                                                    if (MB.MMG[k][k] == 7)
                                                                                                    {
                                                                                                        MB.MMG[k][k] = 7 + 110;
                                                                                                        MB.TFNUM[51]++;
                                                                                                        MB.TFC[51]++;
                                                                                                        MB.MMF[k][k] = 51;
                                                                                                        MB.MMFN[k] = MB.TFC[51];
                                                                                                        MB.RCC[k] = 0;
                                                                                                    }

                                                                                                    // The four other ring atoms go from 6 or 7 to 116 or
                                                                                                    // 117, and the double bonds l=n and o=p become 1 in
                                                                                                    // both directions, so the same ring cannot match
                                                                                                    // again.
                                                                                                    MB.MMG[l][l] = MB.MMG[l][l] + 110;
                                                                                                    MB.MMG[n][n] = MB.MMG[n][n] + 110;
                                                                                                    MB.MMG[n][l] = 1;
                                                                                                    MB.MMG[l][n] = 1;
                                                                                                    MB.MMG[o][o] = MB.MMG[o][o] + 110;
                                                                                                    MB.MMG[p][p] = MB.MMG[p][p] + 110;
                                                                                                    MB.MMG[p][o] = 1; 
                                                                                                    MB.MMG[o][p] = 1;
                                                                                                    attemble--; 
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
            // The measured nitrogen has three single-bonded atoms. The ring walk is the same, with
            // r as the fifth atom, and an extra atom s outside the ring is required.
            if (hetero == 3)
            {
                // t holds the five-pass limit in this branch, the role m plays in the two-bond
                // branch.
                t = 0;
                attemble = 1;
                while (attemble != 0)
                {
                    t += 1;
                    if (t > 5)
                    {
                        break;
                    }

                    for (k = 0; k < MB.NN; k++)
                    {
                        if (MB.MMG[k][k] == 7 && MB.RCC[k] != 0)
                        {
                            for (l = 0; l < MB.NN; l++)
                            {
                                if (MB.MMG[l][k] == 1) //找下一个
                                {
                                    if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)
                                    {
                                        if (k != l)
                                        {
                                            for (n = 0; n < MB.NN; n++)
                                            {
                                                if (MB.MMG[n][l] == 2)
                                                {
                                                    if (MB.MMG[n][n] == 6 || MB.MMG[n][n] == 7)
                                                    {
                                                        if (n != l && n != k)
                                                        {
                                                            for (o = 0; o < MB.NN; o++)
                                                            {
                                                                if (MB.MMG[o][n] == 1)
                                                                {
                                                                    if (MB.MMG[o][o] == 6 || MB.MMG[o][o] == 7)
                                                                    {
                                                                        if (o != n && o != l && o != k) //0不等于N，不等于L，不等于K
                                                                        {
                                                                            for (r = 0; r < MB.NN; r++)
                                                                            {
                                                                                if (MB.MMG[r][o] == 2)
                                                                                {
                                                                                    if (MB.MMG[r][r] == 6 || MB.MMG[r][r] == 7)
                                                                                    {
                                                                                        if (r != o && r != n && r != l && r != k)
                                                                                        {
                                                                                            for (j = 0; j < MB.NN; j++)
                                                                                            {
                                                                                                if (MB.MMG[j][r] == 1 && j == k)
                                                                                                {

                                                                                                    // s is any single-bonded atom of k other than l and
                                                                                                    // r; it may be of any element and may already be
                                                                                                    // assigned.
                                                                                                    for (s = 0; s < MB.NN; s++)
                                                                                                    {
                                                                                                        if (s != k && s != l && s != r && MB.MMG[s][k] == 1)
                                                                                                        {
                                                                                                            // Type 50 adds one to Ring2P, unlike type 51. After
                                                                                                            // the first s, k's diagonal is 117, so this block
                                                                                                            // runs at most once per k.
                                                                                                            if (MB.MMG[k][k] == 7)
                                                                                                            {
                                                                                                                MB.MMG[k][k] = 7 + 110;
                                                                                                                MB.TFNUM[50]++;
                                                                                                                MB.TFC[50]++;
                                                                                                                MB.MMF[k][k] = 50;
                                                                                                                MB.MMFN[k] = MB.TFC[50];
                                                                                                                MB.RCC[k] = 0;
                                                                                                                MB.Ring2P++;
                                                                                                            }

                                                                                                            // The ring atoms are rewritten inside the s loop,
                                                                                                            // once for each qualifying s, so with a single extra
                                                                                                            // atom on k they are rewritten once.
                                                                                                            MB.MMG[l][l] = MB.MMG[l][l] + 110;
                                                                                                            MB.MMG[n][n] = MB.MMG[n][n] + 110;
                                                                                                            MB.MMG[n][l] = 1; 
                                                                                                            MB.MMG[l][n] = 1;
                                                                                                            MB.MMG[o][o] = MB.MMG[o][o] + 110;
                                                                                                            MB.MMG[r][r] = MB.MMG[r][r] + 110;
                                                                                                            MB.MMG[r][o] = 1; 
                                                                                                            MB.MMG[o][r] = 1;
                                                                                                            attemble--;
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

            // 0 on every path; the effect shows only in the changed MB arrays.
            return 0;
        }
    }
}
