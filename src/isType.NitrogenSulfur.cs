/*
 * Sorts unassigned atoms of two kinds into subgroups, using the shared arrays on MB: the diagonal
 * of MMG holds each atom's code, and its off-diagonal entries hold the connection values between
 * atoms. isAmin handles atoms coded 7 and isSulf handles atoms coded 16. Each scans the atoms by
 * index, tags the first one that fits a pattern and returns 1, or returns 0 when nothing more can
 * be tagged. Tagging raises the subgroup's totals in TFNUM and TFC, writes the subgroup id on the
 * MMF diagonal, stores the new TFC count in MMFN, and sets RCC to 0 so later calls skip the atom.
 * RC chooses between ring and non-ring variants, and ring hits add to Ring2P or Ring34.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Assigns a group to the first unassigned nitrogen that matches and then returns, so one
        /// call tags at most one nitrogen (two atoms when a partner atom is tagged too). The caller
        /// must call again until it gets 0.
        /// </summary>
        public int isAmin()
        {
            // numN and numC are reset before each use in the three-connection check below. Their
            // counts include the diagonal entry of the atom being counted, because that entry is
            // nonzero for coded atoms.
            int numN = 0;
            int numC = 0;

            // Atoms are tried in index order, so when several qualify the lowest-index one is
            // tagged on this call. An atom coded 7 that fits no pattern keeps its nonzero RCC, and
            // the scan moves on to the next index.
            for (int q = 0; q < MB.NN; q++)
            {
                if (MB.MMG[q][q] == 7 && MB.RCC[q] != 0)
                {
                    // i and j serve the neighbour count that follows the pair loop; k, l, m and n
                    // serve the later neighbour scan.
                    int i;
                    int j;
                    int k;
                    int l;
                    int m;
                    int n;

                    // The o,p pair loop looks for two distinct neighbours of q whose connection
                    // values are 2 and 1. For each pair its three checks run in order, and the
                    // last one returns for any pair with that pattern. So the code after this loop
                    // runs only when q has no such pair.
                    for (int o = 0; o < MB.NN; o++)
                    {
                        for (int p = 0; p < MB.NN; p++)
                        {
                            if (((q != o) && (q != p)) && (o != p))
                            {
                                int partner;


                                // Both orders of the 2/1 pattern are accepted, so a pair (o,p) and
                                // its swap (p,o) both match. Whichever the loop reaches first
                                // decides the outcome.
                                if ((MB.MMG[o][q] == 2 && MB.MMG[p][q] == 1) || (MB.MMG[o][q] == 1 && MB.MMG[p][q] == 2))
                                {
                                    // partner starts at 0 only as a default; since exactly one of
                                    // o and p carries the double bond, one of the two ifs below
                                    // always overwrites it.
                                    partner = 0;
                                    if (MB.MMG[o][q] == 2)
                                    { partner = o; }
                                    if (MB.MMG[p][q] == 2)
                                    { partner = p; }

                                    if (MB.MMG[partner][q] == 2)
                                    {
                                        // Only partners carrying one of these codes go on to the
                                        // connection count. Any other partner falls through to the
                                        // next check for the same pair.
                                        if (MB.MMG[partner][partner] == 6 || MB.MMG[partner][partner] >= 200 || MB.MMG[partner][partner] == 116)
                                        {
                                            if (MB.RCC[partner] != 0)
                                            {
                                                int bondSum;
                                                int bondCount;

                                                // bondSum adds up all of partner's off-diagonal
                                                // values and bondCount counts its neighbours, both
                                                // including the value 2 to q. Example: 2 to q plus 2
                                                // to another atom gives sum 4 and count 2. Adding 2,
                                                // 1 and 1 gives sum 4 and count 3, and 2 plus 1
                                                // gives sum 3 and count 2.
                                                bondSum = 0;
                                                bondCount = 0;
                                                for (int s = 0; s < MB.NN; s++)
                                                {
                                                    if (MB.MMG[partner][s] > 0 && partner != s)
                                                    {
                                                        bondSum = bondSum + MB.MMG[partner][s];
                                                        bondCount++;
                                                    }

                                                }
                                                if (bondSum == 4 && bondCount == 2)
                                                { //I have abandoned trying to tell the difference between COOH onwards around a ring where there is no main chain
                                                    // When q has a positive RC, no subgroup is written
                                                    // here. Both q and partner still get RCC set to 0
                                                    // and the call returns 1, so neither atom is looked
                                                    // at again.
                                                    if (!(MB.RC[q] > 0.0))
                                                    {
                                                        // The pair is recorded as two separate groups,
                                                        // Anilino on q and Arom_NH on partner, each with its
                                                        // own TFC count.
                                                        MB.TFNUM[(int)Subgroups.Anilino]++;
                                                        MB.TFC[(int)Subgroups.Anilino]++;
                                                        MB.MMF[q][q] = (int)Subgroups.Anilino;
                                                        MB.MMFN[q] = MB.TFC[(int)Subgroups.Anilino];

                                                        MB.TFNUM[(int)Subgroups.Arom_NH]++;
                                                        MB.TFC[(int)Subgroups.Arom_NH]++;
                                                        MB.MMF[partner][partner] = (int)Subgroups.Arom_NH;
                                                        MB.MMFN[partner] = MB.TFC[(int)Subgroups.Arom_NH];
                                                    }
                                                    // Clearing RCC on both atoms keeps the scan from
                                                    // pairing either of them again on later calls.
                                                    MB.RCC[q] = 0;
                                                    MB.RCC[partner] = 0;
                                                    return 1;
                                                }
                                                else if (bondSum == 4 && bondCount == 3)
                                                {//probably urea type serries of amides
                                                    if (MB.RC[q] > 0.0)
                                                    {
                                                        // partner carries the base ArylImide id and q
                                                        // carries the same id plus 1000, both with the same
                                                        // MMFN count. The off-diagonal MMF entries between
                                                        // them are set to 2, which ties the two atoms
                                                        // together.
                                                        MB.TFNUM[(int)Subgroups.ArylImide]++;
                                                        MB.TFC[(int)Subgroups.ArylImide]++;
                                                        MB.MMF[partner][partner] = (int)Subgroups.ArylImide;
                                                        MB.MMFN[partner] = MB.TFC[(int)Subgroups.ArylImide];

                                                        MB.MMF[q][q] = (int)Subgroups.ArylImide + 1000;
                                                        MB.MMFN[q] = MB.TFC[(int)Subgroups.ArylImide];
                                                        MB.MMF[q][partner] = 2;
                                                        MB.MMF[partner][q] = 2;

                                                        // These two statements together add 2 to Ring2P for
                                                        // the ring variant.
                                                        MB.Ring2P = MB.Ring2P + 1;
                                                        MB.Ring2P = MB.Ring2P + 1;

                                                    }
                                                    else
                                                    {
                                                        // This uses the same layout as the ring case, with
                                                        // the base id on partner, the id plus 1000 on q, a
                                                        // shared count and link value 2, but Ring2P is left
                                                        // unchanged.
                                                        MB.TFNUM[(int)Subgroups.Anylimide]++;
                                                        MB.TFC[(int)Subgroups.Anylimide]++;
                                                        MB.MMF[partner][partner] = (int)Subgroups.Anylimide;
                                                        MB.MMFN[partner] = MB.TFC[(int)Subgroups.Anylimide];

                                                        MB.MMF[q][q] = (int)Subgroups.Anylimide + 1000;
                                                        MB.MMFN[q] = MB.TFC[(int)Subgroups.Anylimide];
                                                        MB.MMF[q][partner] = 2;
                                                        MB.MMF[partner][q] = 2;
                                                    }
                                                    MB.RCC[q] = 0;
                                                    MB.RCC[partner] = 0;
                                                    return 1;
                                                }
                                                else if (bondSum == 3 && bondCount == 2)
                                                {
                                                    // A sum of 3 over two neighbours means partner has
                                                    // value 2 to q and 1 to one other atom. The
                                                    // Arom_Diamine_Ring and Aromatic_diamine tags use
                                                    // the same base-plus-1000 layout as the imide cases.
                                                    if (MB.RC[q] > 0.0)
                                                    {
                                                        MB.TFNUM[(int)Subgroups.Arom_Diamine_Ring]++;
                                                        MB.TFC[(int)Subgroups.Arom_Diamine_Ring]++;
                                                        MB.MMF[partner][partner] = (int)Subgroups.Arom_Diamine_Ring;
                                                        MB.MMFN[partner] = MB.TFC[(int)Subgroups.Arom_Diamine_Ring];

                                                        MB.MMF[q][q] = (int)Subgroups.Arom_Diamine_Ring + 1000;
                                                        MB.MMFN[q] = MB.TFC[(int)Subgroups.Arom_Diamine_Ring];
                                                        MB.MMF[partner][q] = 2;
                                                        MB.MMF[q][partner] = 2;

                                                        MB.Ring2P = MB.Ring2P + 1;
                                                        MB.Ring2P = MB.Ring2P + 1;
                                                    }
                                                    else
                                                    {
                                                        MB.TFNUM[(int)Subgroups.Aromatic_diamine]++;
                                                        MB.TFC[(int)Subgroups.Aromatic_diamine]++;
                                                        MB.MMF[partner][partner] = (int)Subgroups.Aromatic_diamine;
                                                        MB.MMFN[partner] = MB.TFC[(int)Subgroups.Aromatic_diamine];

                                                        MB.MMF[q][q] = (int)Subgroups.Aromatic_diamine + 1000;
                                                        MB.MMFN[q] = MB.TFC[(int)Subgroups.Aromatic_diamine];
                                                        MB.MMF[partner][q] = 2;
                                                        MB.MMF[q][partner] = 2;
                                                    }
                                                    MB.RCC[q] = 0;
                                                    MB.RCC[partner] = 0;
                                                    return 1;
                                                }
                                            }
                                        }

                                    }

                                }
                            }
                             if ((q != o) && (q != p) && (o != p))
                            {
                                int partner;


                                if ((MB.MMG[o][q] == 2 && MB.MMG[p][q] == 1) || (MB.MMG[o][q] == 1 && MB.MMG[p][q] == 2))
                                {
                                    partner = 0;
                                    if (MB.MMG[o][q] == 2)
                                    { partner = o; }
                                    if (MB.MMG[p][q] == 2)
                                    { partner = p; }

                                    // This is the second check on the same pair: an unassigned
                                    // partner coded 7 or 117 pairs with q without any count of its
                                    // connections.
                                    if (MB.MMG[partner][partner] == 7 || MB.MMG[partner][partner] == 117)
                                    {
                                        if (MB.RCC[partner] != 0)
                                        {
                                            // Both branches write identical tags: the same
                                            // Aromatic_amine_ring id on both atoms, with no 1000
                                            // offset and one shared count. They differ only in
                                            // adding 2 to Ring2P when q's RC is positive.
                                            if (MB.RC[q] > 0.0)
                                            {
                                                MB.TFNUM[(int)Subgroups.Aromatic_amine_ring]++;
                                                MB.TFC[(int)Subgroups.Aromatic_amine_ring]++;
                                                MB.MMF[partner][partner] = (int)Subgroups.Aromatic_amine_ring;
                                                MB.MMFN[partner] = MB.TFC[(int)Subgroups.Aromatic_amine_ring];

                                                MB.MMF[q][q] = (int)Subgroups.Aromatic_amine_ring;
                                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Aromatic_amine_ring];
                                                MB.MMF[partner][q] = 2;
                                                MB.MMF[q][partner] = 2;

                                                MB.Ring2P = MB.Ring2P + 1;
                                                MB.Ring2P = MB.Ring2P + 1;

                                            }
                                            else
                                            {
                                                MB.TFNUM[(int)Subgroups.Aromatic_amine_ring]++;
                                                MB.TFC[(int)Subgroups.Aromatic_amine_ring]++;
                                                MB.MMF[partner][partner] = (int)Subgroups.Aromatic_amine_ring;
                                                MB.MMFN[partner] = MB.TFC[(int)Subgroups.Aromatic_amine_ring];

                                                MB.MMF[q][q] = (int)Subgroups.Aromatic_amine_ring;
                                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Aromatic_amine_ring];
                                                MB.MMF[partner][q] = 2;
                                                MB.MMF[q][partner] = 2;
                                            }
                                            // Clearing RCC on both atoms means the second atom
                                            // coded 7 is consumed here and is not classified by
                                            // itself later.
                                            MB.RCC[q] = 0;
                                            MB.RCC[partner] = 0;
                                            return 1;
                                        }

                                    }

                                }
                            }
                            // This is the fallback for the same pair when the partner checks above
                            // did not return. q alone is tagged Anilino whatever partner's code,
                            // and partner stays unassigned for later calls.
                            if ( (q != o) && (q != p) && (o != p) )
                            {
                                if((MB.MMG[o][q]==2 && MB.MMG[p][q]==1) || (MB.MMG[o][q]==1 && MB.MMG[p][q]==2))
                                {
                                    MB.TFNUM[(int)Subgroups.Anilino]++;
		                            MB.TFC[(int)Subgroups.Anilino]++;
		                            MB.MMF[q][q] = (int)Subgroups.Anilino;
		                            MB.MMFN[q] = MB.TFC[(int)Subgroups.Anilino];
                                    MB.RCC[q] = 0;
		                            return 1;

                                }
                            }
                        }
                    }


                    // i counts q's neighbours other than q itself, and j keeps the last one found.
                    // Example: a single neighbour at index 5 with value 2 gives i = 1 and j = 5,
                    // which enters the branch below.
                    i = 0;
                    j = -1;
                    for (int o = 0; o < MB.NN; o++)
                    {
                        if (MB.MMG[q][o] > 0 && q != o)
                        {
                            i++;
                            j = o;
                        }
                    }
                    if (i == 1 && MB.MMG[q][j] == 2)
                    {
                        // Only a q whose RC is not positive gets the Anilino tag. In either case
                        // q's RCC is cleared, and N_Aromatic's TFNUM is raised without touching
                        // its TFC or any MMF entry.
                        if (!(MB.RC[q] > 0.0))
                        {
                            MB.TFNUM[(int)Subgroups.Anilino]++;
                            MB.TFC[(int)Subgroups.Anilino]++;
                            MB.MMF[q][q] = (int)Subgroups.Anilino;
                            MB.MMFN[q] = MB.TFC[(int)Subgroups.Anilino];
                            if (MB.RC[q] == 1.0)
                            { MB.Ring2P++; } }
                        MB.RCC[q] = 0;
                        MB.TFNUM[(int)Subgroups.N_Aromatic]++;
                        return 1;
                    }
                    else
                    {
                        // This searches for an unassigned neighbour o coded 6 that is joined to q
                        // by the value 3. The first such o whose counts fit one of the three cases
                        // below ends the call.
                        for (int o = 0; o < MB.NN; o++)
                        {
                            if (MB.MMG[o][q] == 3 && MB.MMG[o][o] == 6 && MB.RCC[o] != 0)
                            { //q is aromatic and o is a carbonyl                       
                                // Both counts include the atom's own diagonal entry, so numN == 3
                                // means q has two neighbours and numC == 2 means o's only
                                // neighbour is q. If no case fits, the loop tries the next o.
                                numN = 0;
                                for (int p = 0; p < MB.NN; p++)
                                { if (MB.MMG[p][q] > 0) { numN = numN + 1; } }
                                numC = 0;
                                for (int p = 0; p < MB.NN; p++)
                                { if (MB.MMG[p][o] > 0) { numC = numC + 1; } }

                                if (numN == 3 && numC == 2)  //lettered in RI-405
                                {
                                    // Alpha_Hydroxy_imine goes on q only. o is marked done without
                                    // a subgroup of its own.
                                    MB.TFNUM[(int)Subgroups.Alpha_Hydroxy_imine]++;
                                    MB.TFC[(int)Subgroups.Alpha_Hydroxy_imine]++;
                                    MB.MMF[q][q] = (int)Subgroups.Alpha_Hydroxy_imine;
                                    MB.MMFN[q] = MB.TFC[(int)Subgroups.Alpha_Hydroxy_imine];
                                    MB.RCC[q] = 0;
                                    MB.RCC[o] = 0;
                                    return 1;
                                }
                                else if (numN == 2 && numC == 2)
                                {
                                    // Here q's only neighbour is o: o takes Anil with a fresh
                                    // count, and q takes N_Aromatic with MMFN fixed at 1.
                                    // N_Aromatic's TFC is not raised, and the MMF links between
                                    // the two atoms are set to 1.
                                    MB.TFNUM[(int)Subgroups.Anil]++;
                                    MB.TFNUM[(int)Subgroups.N_Aromatic]++;
                                    MB.TFC[(int)Subgroups.Anil]++;
                                    MB.MMF[o][o] = (int)Subgroups.Anil;
                                    MB.MMFN[o] = MB.TFC[(int)Subgroups.Anil];
                                    MB.MMF[q][q] = (int)Subgroups.N_Aromatic;
                                    MB.MMFN[q] = 1;
                                    MB.MMF[q][o] = 1;
                                    MB.MMF[o][q] = 1;
                                    MB.RCC[q] = 0;
                                    MB.RCC[o] = 0;
                                    return 1;
                                }
                                else if (numN == 2 && numC == 3)
                                {
                                    // Here o has two neighbours and only o is tagged; q is marked
                                    // done with no subgroup.
                                    MB.TFNUM[(int)Subgroups.Anil]++;
                                    MB.TFC[(int)Subgroups.Anil]++;
                                    MB.MMF[o][o] = (int)Subgroups.Anil;
                                    MB.MMFN[o] = MB.TFC[(int)Subgroups.Anil];
                                    MB.RCC[q] = 0;
                                    MB.RCC[o] = 0;
                                    return 1;
                                }

                            }
                            
                        } //end for(int o=0;o<NN;o++)

                        // k counts every nonzero entry in q's column, q's own diagonal included,
                        // while l, m and n keep the first three neighbours other than q. So k == 2
                        // means one neighbour, k == 3 two and k == 4 three. A q with four or more
                        // neighbours gives k of 5 or more and matches none of the cases below.
                        k = 0;
                        l = -1; m = -1; n = -1;
                        for (int o = 0; o < MB.NN; o++)
                        {
                            if (MB.MMG[o][q] > 0)
                            {
                                k++;
                                if (l == -1 && o != q)
                                {
                                    l = o;
                                }
                                else if (m == -1 && o != q)
                                {
                                    m = o;
                                }
                                else if (n == -1 && o != q)
                                {
                                    n = o;
                                }
                            }
                        }
                        // A lone neighbour joined by the value 1 gives Imine.
                        if (k == 2 && l != -1 && m == -1 && MB.MMG[l][q] == 1)
                        {
                            MB.TFNUM[(int)Subgroups.Imine]++;
                            MB.TFC[(int)Subgroups.Imine]++;
                            MB.MMF[q][q] = (int)Subgroups.Imine;
                            MB.MMFN[q] = MB.TFC[(int)Subgroups.Imine];
                            MB.RCC[q] = 0;
                            return 1;
                        }
                        else if (k == 3 && l != -1 && m != -1 && MB.MMG[l][q] == 1 && MB.MMG[m][q] == 1)
                        {
                            // Two neighbours, both joined by 1, give Amine2. Ring atoms take
                            // Amine2_Ring instead and add 1 to Ring2P.
                            if (MB.RC[q] > 0.0)
                            {
                                MB.TFNUM[(int)Subgroups.Amine2_Ring]++;
                                MB.TFC[(int)Subgroups.Amine2_Ring]++;
                                MB.MMF[q][q] = (int)Subgroups.Amine2_Ring;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Amine2_Ring];
                                MB.Ring2P = MB.Ring2P + 1;
                            }
                            else
                            {
                                MB.TFNUM[(int)Subgroups.Amine2]++;
                                MB.TFC[(int)Subgroups.Amine2]++;
                                MB.MMF[q][q] = (int)Subgroups.Amine2;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Amine2];
                            }
                            MB.RCC[q] = 0;
                            return 1;
                        }
                        else if (k == 4 && l != -1 && m != -1 && n != -1 && MB.MMG[l][q] == 1 && MB.MMG[m][q] == 1 && MB.MMG[n][q] == 1)
                        {
                            // Three neighbours, each joined by 1, give Amine3. The ring variant
                            // adds 1 to Ring34 rather than to Ring2P.
                            if (MB.RC[q] > 0.0)
                            {
                                MB.TFNUM[(int)Subgroups.Amine3_Ring]++;
                                MB.TFC[(int)Subgroups.Amine3_Ring]++;
                                MB.MMF[q][q] = (int)Subgroups.Amine3_Ring;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Amine3_Ring];
                                MB.Ring34 = MB.Ring34 + 1;
                            }
                            else
                            {
                                MB.TFNUM[(int)Subgroups.Amine3]++;
                                MB.TFC[(int)Subgroups.Amine3]++;
                                MB.MMF[q][q] = (int)Subgroups.Amine3;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Amine3];
                            }
                            MB.RCC[q] = 0;
                            return 1;
                        }


                    }
                }//end N if first one

            }//end for(q=0..


            // This is reached only when no atom coded 7 with a nonzero RCC matched any pattern,
            // which tells the caller to stop.
            return 0;
        }

        /// <summary>
        /// Tags the first unassigned atom coded 16 that fits a pattern and returns 1, or returns 0
        /// when none fits. Like isAmin, it tags at most one atom or one joined pair per call, so
        /// the caller repeats until it gets 0.
        /// </summary>
        public int isSulf()
        {
            for (int q = 0; q < MB.NN; q++)
            {
                if (MB.MMG[q][q] == 16 && MB.RCC[q] != 0)
                {

                    for (int o = 0; o < MB.NN; o++)
                    {
                        // The first choice is an unassigned neighbour o with the same code, joined
                        // to q by value 1. The outcome then depends on NN, the number of entries
                        // scanned, rather than on either atom's neighbours.
                        if (MB.MMG[o][q] == 1 && MB.MMG[o][o] == 16 && MB.RCC[o] != 0)
                        {
                            // With NN above 2 the pair becomes one Di_Sulfide group, so both atoms
                            // get the id and the same TFC count. Ring2P grows by 2 only when q's
                            // RC is exactly 1.0.
                            if (MB.NN > 2)
                            {
                                MB.TFNUM[(int)Subgroups.Di_Sulfide]++;
                                MB.TFC[(int)Subgroups.Di_Sulfide]++;
                                MB.MMF[q][q] = (int)Subgroups.Di_Sulfide;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Di_Sulfide];
                                MB.MMF[o][o] = (int)Subgroups.Di_Sulfide;
                                MB.MMFN[o] = MB.TFC[(int)Subgroups.Di_Sulfide];
                                MB.MMF[o][q] = 1;
                                MB.MMF[q][o] = 1;
                                MB.RCC[q] = 0;
                                MB.RCC[o] = 0;
                                if (MB.RC[q] == 1.0)
                                {
                                    MB.Ring2P = MB.Ring2P + 2;
                                }

                                return 1;
                            }
                            else if (MB.NN == 2)
                            {
                                // With NN exactly 2, each atom takes its own Sulfides group. TFNUM
                                // and TFC of Sulfides each rise by 2, and the two atoms get
                                // consecutive counts.
                                MB.TFNUM[(int)Subgroups.Sulfides]++;
                                MB.TFC[(int)Subgroups.Sulfides]++;
                                MB.MMF[q][q] = (int)Subgroups.Sulfides;
                                MB.MMFN[q] = MB.TFC[(int)Subgroups.Sulfides];
                                MB.TFNUM[(int)Subgroups.Sulfides]++;
                                MB.TFC[(int)Subgroups.Sulfides]++;
                                MB.MMF[o][o] = (int)Subgroups.Sulfides;
                                MB.MMFN[o] = MB.TFC[(int)Subgroups.Sulfides];
                                MB.MMF[o][q] = 1;
                                MB.MMF[q][o] = 1;
                                MB.RCC[q] = 0;
                                MB.RCC[o] = 0;
                                return 1;
                            }

                        }
                    }


                    // i counts nonzero entries in q's column, including q's own diagonal, so i ==
                    // 2 means one neighbour and i == 3 means two. Example: a q joined to two atoms
                    // gives i = 3 and a Sulfoxide tag.
                    int i = 0;
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if (MB.MMG[j][q] > 0) { i++; }
                    }
                    if (i == 2)
                    {
                        MB.TFNUM[(int)Subgroups.Sulfides]++;
                        MB.TFC[(int)Subgroups.Sulfides]++;
                        MB.MMF[q][q] = (int)Subgroups.Sulfides;
                        MB.MMFN[q] = MB.TFC[(int)Subgroups.Sulfides];
                        MB.RCC[q] = 0;
                        return 1;
                    }
                    else if (i == 3)
                    {
                        // When RC is not positive q takes plain Sulfoxide. Ring atoms take
                        // Sulfoxide_Ring and add 1 to Ring2P.
                        if (!(MB.RC[q] > 0.0))
                        {
                            MB.TFNUM[(int)Subgroups.Sulfoxide]++;
                            MB.TFC[(int)Subgroups.Sulfoxide]++;
                            MB.MMF[q][q] = (int)Subgroups.Sulfoxide;
                            MB.MMFN[q] = MB.TFC[(int)Subgroups.Sulfoxide];
                        }
                        else
                        {
                            MB.TFNUM[(int)Subgroups.Sulfoxide_Ring]++;
                            MB.TFC[(int)Subgroups.Sulfoxide_Ring]++;
                            MB.MMF[q][q] = (int)Subgroups.Sulfoxide_Ring;
                            MB.MMFN[q] = MB.TFC[(int)Subgroups.Sulfoxide_Ring];
                            MB.Ring2P = MB.Ring2P + 1;
                        }
                        MB.RCC[q] = 0;
                        return 1;
                    }
                }
            }
            // This is returned when no unassigned atom coded 16 fits. Atoms with other neighbour
            // counts stay unassigned.
            return 0;
        }
    }
}
