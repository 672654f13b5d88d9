/*
 * Finds five-member rings in the shared square matrix MB.MMG, whose diagonal holds an integer code
 * per index and whose off-diagonal cells hold bond values, and rewrites the codes and bonds of
 * each ring found. Each of the three methods runs a deeply nested walk i→j→k→l→m→i, repeated for
 * up to five passes. A match clears RCC for the converted index and records a fragment code in
 * MMF, a running number in MMFN, and counts in TFNUM and TFC. All three methods return 0 and work
 * only through these side effects. A match raises ring codes to 116 or 117 and zeroes RCC, and the
 * searches test for those values, so the order in which the methods are called changes what each
 * one finds.
 */
namespace MB
{
    public partial class isType
    {
        //1.OS

        public int isResOScc()
        {
            // sign counts candidates: indexes whose diagonal code is 8 or 16 and whose RCC entry
            // is nonzero. Each ring match subtracts one.
            int sign = 0; //1.Os 0.None

            int PD;
            // This first scan only counts candidates and changes nothing.
            for (PD = 0; PD < MB.NN; PD++)
            {

                //1.OS
                if (MB.MMG[PD][PD] == 8 || MB.MMG[PD][PD] == 16)
                {
                    if (MB.RCC[PD] != 0)
                    {
                        sign++;
                    }
                }


            }


            // With no candidate there is nothing to search, so the method returns before the
            // nested loops.
            if (sign == 0)
            {
                return 0;
            }


            // sin2_6 counts passes. It is incremented before the test, so passes 1 to 5 run and
            // the sixth breaks out. The loop also stops as soon as sign is exactly zero.
            int sin2_6 = 0;

            // More than one pass can be needed. A match turns a code-6 ring member into 116, and a
            // later pass accepts 116 as j or k, so a ring that shares atoms with one already
            // converted may only match in a following pass.
            while (sign != 0)
            {
                sin2_6++;
                if (sin2_6 > 5)
                {
                    break;
                }

                int i, j, k, l, m, n;



                // Shape searched: candidate i, then j and k with code 116, then l and m with code
                // 6 or 7, then back to i. The bond l–m must be 2 and every other ring bond must be
                // 1.
                for (i = 0; i < MB.NN; i++)
                {
                    //1.OS
                    if (MB.MMG[i][i] == 8 || MB.MMG[i][i] == 16)
                    {
                        if (MB.RCC[i] != 0)
                        {

                            // The i != j style tests matter because the diagonal holds each
                            // index's own code. Without them, a diagonal code could be read as a
                            // bond value.
                            for (j = 0; j < MB.NN; j++)
                            {
                                if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 116 && i != j)
                                {
                                    for (k = 0; k < MB.NN; k++)
                                    {
                                        if (MB.MMG[k][j] == 1 && MB.MMG[k][k] == 116 && k != j && k != i)
                                        {
                                            for (l = 0; l < MB.NN; l++)
                                            {
                                                if (MB.MMG[l][k] == 1)
                                                {
                                                    if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)//sp3 sp2N
                                                    {
                                                        // l must differ from the three indexes already on
                                                        // the path, so the walk cannot fold back on itself.
                                                        if (l != k && l != j && l != i)
                                                        {
                                                            for (m = 0; m < MB.NN; m++)
                                                            {
                                                                // The l–m bond value 2 is the only bond the match
                                                                // rewrites.
                                                                if (MB.MMG[m][l] == 2)
                                                                {
                                                                    if (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 7)//sp3 sp2N
                                                                    {
                                                                        if (m != l && m != k && m != j && m != i)
                                                                        {
                                                                            for (n = 0; n < MB.NN; n++)
                                                                            {
                                                                                // Only n == i can pass, so this loop just tests the
                                                                                // ring-closing bond MMG[i][m] == 1. Every other n
                                                                                // does nothing.
                                                                                if (MB.MMG[n][m] == 1 && n == i)
                                                                                {

                                                                                    // Example: i=0 (code 8), j=1 and k=2 (code 116), l=3
                                                                                    // and m=4 (code 6), bonds 0-1, 1-2, 2-3 and 4-0
                                                                                    // equal to 1, and 3-4 equal to 2. Index 0 becomes
                                                                                    // 118 with fragment 106, indexes 3 and 4 become 116,
                                                                                    // and bond 3-4 becomes 1.
                                                                                    if (MB.MMG[i][i] == 8)
                                                                                    {
                                                                                        MB.MMG[i][i] = 118;
                                                                                        // TFC is incremented before it is read, so if
                                                                                        // TFC[106] started at 0, the first 106 match gets
                                                                                        // MMFN number 1.
                                                                                        MB.TFNUM[106]++;
                                                                                        MB.TFC[106]++;
                                                                                        MB.MMF[i][i] = 106;
                                                                                        MB.MMFN[i] = MB.TFC[106];
                                                                                        // Zeroing RCC removes i from later passes, because
                                                                                        // the loop above requires RCC[i] != 0. The other two
                                                                                        // methods also require it.
                                                                                        MB.RCC[i] = 0;
                                                                                    }
                                                                                    if (MB.MMG[i][i] == 16)
                                                                                    {
                                                                                        // A code-16 candidate becomes 126, with fragment 108
                                                                                        // numbered from its own TFC counter.
                                                                                        MB.MMG[i][i] = 126;
                                                                                        MB.TFNUM[108]++;
                                                                                        MB.TFC[108]++;
                                                                                        MB.MMF[i][i] = 108;
                                                                                        MB.MMFN[i] = MB.TFC[108];
                                                                                        MB.RCC[i] = 0;
                                                                                    }
                                                                                    // Adding 110 maps code 6 to 116 and code 7 to 117.
                                                                                    MB.MMG[l][l] += 110;
                                                                                    MB.MMG[m][m] += 110;
                                                                                    // The l–m bond drops from 2 to 1 in both directions,
                                                                                    // which keeps the matrix symmetric. Since the search
                                                                                    // needs value 2 there, the same l–m pair cannot
                                                                                    // match again.
                                                                                    MB.MMG[m][l] = 1;//l-m N-N双键
                                                                                    MB.MMG[l][m] = 1;
                                                                                    // One match cancels one counted candidate. The while
                                                                                    // loop ends only when sign is exactly zero.
                                                                                    sign--;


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



            // Returns 0 whether or not any ring matched. The result lives only in the MB arrays.
            return 0;
        }
        /// <summary>
        /// Decides from one code-7 index's neighbour count which of two ring searches to run. HcN
        /// == 2 and HcN == 3 each select a search. Any other count runs neither.
        /// </summary>
        public int isResNHcc()
        {
            //2.HNn+OH
            int sign = 0;

            // HcN counts the indexes joined to a code-7 index by bond value 1, whatever their own
            // code.
            int HcN = 0;
            int PD;

            for (PD = 0; PD < MB.NN; PD++)
            {


                // Only code-7 indexes whose RCC entry is nonzero are counted.
                if (MB.MMG[PD][PD] == 7)//N
                {
                    if (MB.RCC[PD] != 0)
                    {

                        // The count restarts for each qualifying index, so HcN reflects a single
                        // index, not a total.
                        HcN = 0;
                        int PDL;
                        for (PDL = 0; PDL < MB.NN; PDL++)//链氮周围氢的数目
                        {
                            if (PD != PDL)
                            {
                                if (MB.MMG[PD][PDL] == 1)
                                {
                                    HcN++;
                                }
                            }

                        }
                        // The scan stops at the first qualifying index with two or more such
                        // neighbours. Otherwise HcN keeps the last qualifying index's count, or 0
                        // if there was none. Example: the first index has 1 neighbour and the
                        // second has 3, so the scan breaks with HcN = 3.
                        if (HcN >= 2)
                        {
                            break;
                        }

                    }
                }


            }


            // The branch is chosen from the index found above, but the search below converts any
            // code-7 ring index with nonzero RCC.
            if (HcN == 2)
            {
                // sign starts at 1, so a pass with exactly one match ends the loop. A pass with no
                // match repeats, up to five passes.
                sign = 1;

                int sin2_6 = 0;

                while (sign != 0)
                {
                    sin2_6++;
                    if (sin2_6 > 5)
                    {
                        break;
                    }

                    int i, j, k, l, m, n;
                    // Same ring walk as isResOScc, except that i must have code 7.
                    for (i = 0; i < MB.NN; i++)
                    {
                        //找到一个氮
                        if (MB.MMG[i][i] == 7)//N
                        {

                            if (MB.RCC[i] != 0)
                            {
                                for (j = 0; j < MB.NN; j++)
                                {
                                    //氮1的链亚甲基2
                                    if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 116 && i != j)
                                    {
                                        for (k = 0; k < MB.NN; k++)//亚甲基2
                                        {

                                            if (MB.MMG[k][j] == 1 && MB.MMG[k][k] == 116 && k != j && k != i)
                                            {
                                                for (l = 0; l < MB.NN; l++)//xC1
                                                {

                                                    if (MB.MMG[l][k] == 1)
                                                    {


                                                        if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)//sp3 sp2N
                                                        {
                                                            if (l != k && l != j && l != i)
                                                            {
                                                                for (m = 0; m < MB.NN; m++)//xC2
                                                                {
                                                                    if (MB.MMG[m][l] == 2)
                                                                    {


                                                                        if (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 7)//sp3 sp2N
                                                                        {
                                                                            if (m != l && m != k && m != j && m != i)
                                                                            {
                                                                                for (n = 0; n < MB.NN; n++)
                                                                                {
                                                                                    // As before, only n == i can pass, which closes the
                                                                                    // ring through MMG[i][m] == 1.
                                                                                    if (MB.MMG[n][m] == 1 && n == i)
                                                                                    {


                                                                                        if (MB.MMG[i][i] == 7)
                                                                                        {

                                                                                            // In this two-neighbour branch the nitrogen becomes
                                                                                            // 117 and is recorded under fragment 51. The
                                                                                            // three-neighbour branch uses 50.
                                                                                            MB.MMG[i][i] = 117;//sp3
                                                                                            MB.TFNUM[51]++;
                                                                                            MB.TFC[51]++;
                                                                                            MB.MMF[i][i] = 51;
                                                                                            MB.MMFN[i] = MB.TFC[51];
                                                                                            MB.RCC[i] = 0;
                                                                                        }
                                                                                        // The l and m codes are raised by 110, and their
                                                                                        // double bond is lowered to 1 in both directions, as
                                                                                        // in isResOScc.
                                                                                        MB.MMG[l][l] += 110;
                                                                                        MB.MMG[m][m] += 110;
                                                                                        MB.MMG[m][l] = 1;//l-m N-N双键
                                                                                        MB.MMG[l][m] = 1;
                                                                                        sign--;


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







            // The three-neighbour branch repeats the same walk, with one extra requirement on i.
            if (HcN == 3)
            {

                int sin2_6 = 0;
                sign = 1;

                while (sign != 0)
                {
                    sin2_6++;
                    if (sin2_6 > 5)
                    {
                        break;
                    }

                    // x is the extra neighbour that distinguishes this branch.
                    int i, j, k, l, m, n, x;
                    for (i = 0; i < MB.NN; i++)
                    {
                        //找到一个氮
                        if (MB.MMG[i][i] == 7)//N
                        {

                            if (MB.RCC[i] != 0)
                            {
                                for (j = 0; j < MB.NN; j++)
                                {
                                    //氮1的链亚甲基2
                                    if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 116 && i != j)
                                    {
                                        for (k = 0; k < MB.NN; k++)//亚甲基2
                                        {

                                            if (MB.MMG[k][j] == 1 && MB.MMG[k][k] == 116 && k != j && k != i)
                                            {
                                                for (l = 0; l < MB.NN; l++)//xC1
                                                {

                                                    if (MB.MMG[l][k] == 1)
                                                    {


                                                        if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 7)//sp3 sp2N
                                                        {
                                                            if (l != k && l != j && l != i)
                                                            {
                                                                for (m = 0; m < MB.NN; m++)//xC2
                                                                {
                                                                    if (MB.MMG[m][l] == 2)
                                                                    {


                                                                        if (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 7)//sp3 sp2N
                                                                        {
                                                                            if (m != l && m != k && m != j && m != i)
                                                                            {
                                                                                for (n = 0; n < MB.NN; n++)
                                                                                {
                                                                                    if (MB.MMG[n][m] == 1 && n == i)
                                                                                    {
                                                                                        // i also needs a neighbour x with bond value 1 other
                                                                                        // than j and m. The conversion sits inside this
                                                                                        // loop, so it runs once for each qualifying x.
                                                                                        for (x = 0; x < MB.NN; x++)
                                                                                        {
                                                                                            if (x != i && x != j && x != m && MB.MMG[x][i] == 1)
                                                                                            {

                                                                                                if (MB.MMG[i][i] == 7)
                                                                                                {
                                                                                                    MB.MMG[i][i] = 117;//sp3

                                                                                                    // Fragment 50 marks a ring nitrogen found in this
                                                                                                    // branch.
                                                                                                    MB.TFNUM[50]++;
                                                                                                    MB.TFC[50]++;
                                                                                                    MB.MMF[i][i] = 50;
                                                                                                    MB.MMFN[i] = MB.TFC[50];
                                                                                                    MB.RCC[i] = 0;


                                                                                                }
                                                                                                MB.MMG[l][l] += 110;
                                                                                                MB.MMG[m][m] += 110;
                                                                                                MB.MMG[m][l] = 1;//l-m N-N双键
                                                                                                MB.MMG[l][m] = 1;
                                                                                                sign--;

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




            // Returns 0 in every case, including when HcN matched neither branch.
            return 0;
        }
        /// <summary>
        /// Looks for three code-7 indexes that are mutually joined by bond value 1 and that also
        /// close a five-member ring through two code-6 or code-116 indexes.
        /// </summary>
        public int isResNNN()
        {
            //3.N,N,N to OK
            int i, j, k, l, m, n;
            // nums counts every code-7 index, without checking RCC, so indexes outside any ring
            // are included.
            int nums = 0;
            for (i = 0; i < MB.NN; i++)
            {
                if (MB.MMG[i][i] == 7)//NH
                {
                    nums++;
                }

            }

            // Fewer than three code-7 indexes cannot supply i, j and k, so the method returns at
            // once.
            if (nums < 3)
            {
                return 0;
            }

            int sin2_6 = 0;
            // Each match subtracts three, and the loop stops only at exactly zero or after five
            // passes. Example: nums = 3 with one match reaches 0 and stops. nums = 4 with one
            // match leaves 1, so all five passes run.
            while (nums != 0)
            {
                sin2_6++;
                if (sin2_6 > 5)
                {
                    break;
                }


                for (i = 0; i < MB.NN; i++)
                {
                    if (MB.MMG[i][i] == 7 && MB.RCC[i] != 0)//N
                    {
                        for (j = 0; j < MB.NN; j++)
                        {
                            // j must also have code 7, a nonzero RCC entry and bond value 1 to i.
                            if (MB.MMG[j][i] == 1 && MB.MMG[j][j] == 7 && MB.RCC[j] != 0 && i != j)//N1
                            {
                                for (k = 0; k < MB.NN; k++)
                                {

                                    // k must be bonded with value 1 to both j and i, so i, j and k
                                    // form a triangle.
                                    if (MB.MMG[k][j] == 1 && MB.MMG[k][k] == 7 && MB.RCC[k] != 0 && MB.MMG[k][i] == 1  && k != j && k != i)
                                    {
                                        for (l = 0; l < MB.NN; l++)
                                        {
                                            // Unlike the other methods, the l and m bonds accept
                                            // any positive value. l and m may already carry code
                                            // 116.
                                            if (MB.MMG[l][k] > 0)
                                            {
                                                if (MB.MMG[l][l] == 6 || MB.MMG[l][l] == 116)
                                                {
                                                    if (l != k && l != j && l != i)
                                                    {

                                                        for (m = 0; m < MB.NN; m++)
                                                        {
                                                            if (MB.MMG[m][l] > 0)
                                                            {

                                                                if (MB.MMG[m][m] == 6 || MB.MMG[m][m] == 116)
                                                                {
                                                                    if (m != l && m != k && m != j && m != i)
                                                                    {

                                                                        for (n = 0; n < MB.NN; n++)
                                                                        {

                                                                            // Closing the ring needs only a positive MMG[i][m].
                                                                            if (MB.MMG[n][m] > 0 && n == i)
                                                                            {
                                                                                // i, j and k become 117, and l and m become 116,
                                                                                // even if they already were. Bonds j–k, l–m and m–i
                                                                                // are set to 1 in both directions. Bonds i–j and i–k
                                                                                // keep their values.
                                                                                MB.MMG[i][i] = 117;
                                                                                MB.MMG[j][j] = 117;
                                                                                MB.MMG[k][k] = 117;
                                                                                MB.MMG[k][j] = 1;
                                                                                MB.MMG[j][k] = 1;
                                                                                MB.MMG[l][l] = 116;
                                                                                MB.MMG[m][m] = 116;
                                                                                MB.MMG[m][l] = 1;
                                                                                MB.MMG[l][m] = 1;
                                                                                MB.MMG[m][n] = 1;//sp3
                                                                                MB.MMG[n][m] = 1;

                                                                                // Three code-7 indexes are converted, so nums drops
                                                                                // by three.
                                                                                nums--;
                                                                                nums--;
                                                                                nums--;


                                                                                // Each of the three indexes gets fragment 50,
                                                                                // numbered in turn. If TFC[50] was 4, then i gets 5,
                                                                                // j gets 6 and k gets 7, and TFNUM[50] rises by 3.
                                                                                MB.TFNUM[50]++;
                                                                                MB.TFC[50]++;
                                                                                MB.MMF[i][i] = 50;
                                                                                MB.MMFN[i] = MB.TFC[50];
                                                                                MB.RCC[i] = 0;
                                                                                MB.TFNUM[50]++;
                                                                                MB.TFC[50]++;
                                                                                MB.MMF[j][j] = 50;
                                                                                MB.MMFN[j] = MB.TFC[50];
                                                                                MB.RCC[j] = 0;
                                                                                MB.TFNUM[50]++;
                                                                                MB.TFC[50]++;
                                                                                MB.MMF[k][k] = 50;
                                                                                MB.MMFN[k] = MB.TFC[50];
                                                                                MB.RCC[k] = 0;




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

            // Returns 0 in every case. The matches are visible only in the MB arrays.
            return 0;
        }


    }
}
