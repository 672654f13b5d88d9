/*
 * Finds small rings in the shared matrix MB.MMG and spreads a marking around them. Each diagonal
 * entry holds a code per position (6 or 7 unmarked, 116 or 117 marked), and each off-diagonal
 * entry holds a link value (1, 2, or any positive value meaning linked); MB.NN sets how many rows
 * and columns are scanned. Each method starts from two linked marked positions and walks a fixed
 * chain of links that must return to the start. On the first complete ring it finds, it changes
 * the unmarked chain members to their marked codes and rewrites the value-2 links it walked as 1
 * in both directions. Each method returns 1 after one such change and 0 when nothing matches, so
 * marking several rings takes repeated calls until 0 comes back; all three share the same static
 * state, so a change made by one can let another match on its next call.
 */
namespace MB
{   public partial class isType
    {
        /// <summary>
        /// Matches a six-position ring i–k, k–n (value 2), n–m (1), m–l (2), l–j (1), closed by the
        /// link between marked i and j; k, n, m and l must each hold code 6 or 7. Distinctness is
        /// tested for i, j, k, for n against i and k, for m against n and k, and for l against m
        /// and n. The innermost p loop matches only when p equals j, so in effect it tests whether
        /// MMG[j][l] is 1.
        /// </summary>
        public int isRescc()
        { for (int i = 0; i < MB.NN; i++)
            { if ((MB.MMG[i][i] == 116) || (MB.MMG[i][i] == 117))
                { for (int j = 0; j < MB.NN; j++)
                    { if ((MB.MMG[j][j] == 116) || (MB.MMG[j][j] == 117))
                        { if (i != j && MB.MMG[i][j] > 0)
                            { for (int k = 0; k < MB.NN; k++)
                                { if (MB.MMG[i][k] > 0)
                                        {    if ((MB.MMG[k][k] == 6) || (MB.MMG[k][k] == 7))
                                        { if (i != j && i != k && j != k)
                                            { for (int n = 0; n < MB.NN; n++)
                                               { if (MB.MMG[n][k] == 2)
                                                { if ((MB.MMG[n][n] == 6) || (MB.MMG[n][n] == 7))
                                                    { if ((i != n) && (k != n))
                                                        { for (int m = 0; m < MB.NN; m++)
                                                            {  if (MB.MMG[m][n] == 1)
                                                                { if ((MB.MMG[m][m] == 6) || (MB.MMG[m][m] == 7))
                                                                    { if ((m != n) && (m != k))
                                                                        { for (int l = 0; l < MB.NN; l++)
                                                                            { if ((MB.MMG[l][m] == 2))
                                                                                { if ((MB.MMG[l][l] == 6) || (MB.MMG[l][l] == 7))
                                                                                    { if ((l != m) && (l!=n))
                                                                                        { for (int p = 0; p < MB.NN; p++)
                                                                                            { if ((MB.MMG[p][l] == 1) && (p == j))
                                                                                               {      
                                                                                                    // The two ifs run in order, so once 6 becomes 116
                                                                                                    // the following test for 7 cannot match; each code
                                                                                                    // changes once, 6 to 116 and 7 to 117.
                                                                                                    if (MB.MMG[k][k] == 6) { MB.MMG[k][k] = 116; }
                                                                                                    if (MB.MMG[k][k] == 7) { MB.MMG[k][k] = 117; }
                                                                                                    if (MB.MMG[n][n] == 6) { MB.MMG[n][n] = 116; }
                                                                                                    if (MB.MMG[n][n] == 7) { MB.MMG[n][n] = 117; }
                                                                                                    // The k–n link was found as 2 by reading MMG[n][k].
                                                                                                    // Writing 1 to both cells, together with k now being
                                                                                                    // marked, stops this same chain from matching on a
                                                                                                    // later call.
                                                                                                    MB.MMG[k][n] = 1;
                                                                                                    MB.MMG[n][k] = 1;
                                                                                                    // m and l are changed the same way as k and n above,
                                                                                                    // so all four unmarked positions of the ring end up
                                                                                                    // marked.
                                                                                                    if (MB.MMG[m][m] == 6) { MB.MMG[m][m] = 116; }
                                                                                                    if (MB.MMG[m][m] == 7) { MB.MMG[m][m] = 117; }
                                                                                                    if (MB.MMG[l][l] == 6) { MB.MMG[l][l] = 116; }
                                                                                                    if (MB.MMG[l][l] == 7) { MB.MMG[l][l] = 117; }
                                                                                                    // The m–l link, matched as 2 through MMG[l][m], is
                                                                                                    // rewritten as 1 in both directions, like k–n.
                                                                                                    MB.MMG[m][l] = 1;
                                                                                                    MB.MMG[l][m] = 1;
                                                                                                    // Returns after the first ring, leaving any other
                                                                                                    // matching rings in the matrix unchanged for later
                                                                                                    // calls.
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
            // No combination of i, j, k, n, m, l closed a ring, and the matrix has not been
            // modified.
            return 0;
        }        
        /// <summary>
        /// Matches a four-position ring i–k, k–n (value 2), n–j (1), closed by the link between
        /// marked i and j, then marks k and n. Example: NN = 4, MMG[0][0] = MMG[1][1] = 116,
        /// MMG[0][1] = 1, MMG[2][2] = 6, MMG[0][2] = 1, MMG[3][3] = 7, MMG[3][2] = 2, MMG[1][3] = 1
        /// gives i=0, j=1, k=2, n=3; position 2 becomes 116, position 3 becomes 117, MMG[2][3] =
        /// MMG[3][2] = 1, and the method returns 1.
        /// </summary>
        public int isRes4()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                // Only marked positions can start a ring, so a matrix with no 116 or 117 codes
                // returns 0 at once.
                if ((MB.MMG[i][i] == 116) || (MB.MMG[i][i] == 117))
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if ((MB.MMG[j][j] == 116) || (MB.MMG[j][j] == 117))
                        {
                            // Any positive value is accepted for the i–j link, unlike the exact
                            // values 1 and 2 that are required further along the chain.
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    // k can be any position linked from row i; the value of that
                                    // link is not tested.
                                    if (MB.MMG[i][k] > 0)
                                    {
                                        {                                            
                                            // k must still be unmarked (6 or 7), so rings whose
                                            // positions are all marked are skipped.
                                            if ((MB.MMG[k][k] == 6) || (MB.MMG[k][k] == 7))
                                            {
                                                if (i != j && i != k && j != k)
                                                {
                                                    for (int n = 0; n < MB.NN; n++)
                                                    {
                                                        // n is found by reading row n at column k, and that
                                                        // entry must be exactly 2.
                                                        if (MB.MMG[n][k] == 2)
                                                        {
                                                            if ((MB.MMG[n][n] == 6) || (MB.MMG[n][n] == 7))
                                                            {
                                                                if ((i != n) && (k != n))
                                                                {
                                                                    for (int m = 0; m < MB.NN; m++)
                                                                    {
                                                                        // The m loop matches only when m equals j, so this
                                                                        // tests whether MMG[j][n] is 1, which closes the
                                                                        // ring back at j.
                                                                        if (MB.MMG[m][n] == 1 && m == j)
                                                                                            {
                                                                                                // Same order-dependent rewrite as in isRescc: 6
                                                                                                // becomes 116, 7 becomes 117, and neither position
                                                                                                // can change twice.
                                                                                                if (MB.MMG[k][k] == 6) { MB.MMG[k][k] = 116; }
                                                                                                if (MB.MMG[k][k] == 7) { MB.MMG[k][k] = 117; }
                                                                                                if (MB.MMG[n][n] == 6) { MB.MMG[n][n] = 116; }
                                                                                                if (MB.MMG[n][n] == 7) { MB.MMG[n][n] = 117; }
                                                                                                // The k–n link, matched as 2, becomes 1 in both
                                                                                                // directions; with k and n now marked, this chain
                                                                                                // cannot match again.
                                                                                                MB.MMG[k][n] = 1;
                                                                                                MB.MMG[n][k] = 1;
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
            // Reached only when no four-position ring with an unmarked value-2 link was found;
            // nothing was changed.
            return 0;
        }
        /// <summary>
        /// Matches a six-position ring i–j–k–n made of linked marked positions, continued by n–m
        /// (1), m–l (2), l–i (1). Only m and l are unmarked, and only they are rewritten. Example:
        /// 0, 1, 2, 3 marked with positive links 0–1, 1–2, 2–3, MMG[4][4] = 6, MMG[4][3] = 1,
        /// MMG[5][5] = 7, MMG[5][4] = 2, MMG[0][5] = 1 gives i=0, j=1, k=2, n=3, m=4, l=5; position
        /// 4 becomes 116, position 5 becomes 117, and MMG[4][5] = MMG[5][4] = 1.
        /// </summary>
        public int isRescccc()
        {
            for (int i = 0; i < MB.NN; i++)
            {
                if ((MB.MMG[i][i] == 116) || (MB.MMG[i][i] == 117))
                {
                    for (int j = 0; j < MB.NN; j++)
                    {
                        if ((MB.MMG[j][j] == 116) || (MB.MMG[j][j] == 117))
                        {
                            if (i != j && MB.MMG[i][j] > 0)
                            {
                                for (int k = 0; k < MB.NN; k++)
                                {
                                    // Unlike isRescc, which branches from i, this step walks on
                                    // from j, so the marked part of the ring is the chain i, j, k,
                                    // n.
                                    if (MB.MMG[j][k] > 0)
                                    {
                                        {
                                            // k must already be marked here, where isRescc and
                                            // isRes4 require 6 or 7 at this step.
                                            if ((MB.MMG[k][k] == 116) || (MB.MMG[k][k] == 117))
                                            {
                                                if (i != j && i != k && j != k)
                                                {
                                                    for (int n = 0; n < MB.NN; n++)
                                                    {
                                                        // Any positive link from k to n is accepted, and n
                                                        // must also be marked and differ from j and k.
                                                        if (MB.MMG[n][k] > 0)
                                                        {
                                                            if ((MB.MMG[n][n] == 116) || (MB.MMG[n][n] == 117))
                                                            {
                                                                if ((j != n) && (k != n))
                                                                {
                                                                    for (int m = 0; m < MB.NN; m++)
                                                                    {
                                                                        // The link from the marked chain to its first
                                                                        // unmarked position m must be exactly 1.
                                                                        if (MB.MMG[m][n] == 1)
                                                                        {
                                                                            if ((MB.MMG[m][m] == 6) || (MB.MMG[m][m] == 7))
                                                                            {
                                                                                if ((m != n) && (m != k))
                                                                                {
                                                                                    for (int l = 0; l < MB.NN; l++)
                                                                                    {
                                                                                        // l must hold exactly 2 towards m and carry code 6
                                                                                        // or 7; this value-2 link is the one rewritten
                                                                                        // below.
                                                                                        if ((MB.MMG[l][m] == 2))
                                                                                        {
                                                                                            if ((MB.MMG[l][l] == 6) || (MB.MMG[l][l] == 7))
                                                                                            {
                                                                                                if ((l != m) && (l != n))
                                                                                                {
                                                                                                    for (int p = 0; p < MB.NN; p++)
                                                                                                    {
                                                                                                        // Matches only when p equals i, so this tests
                                                                                                        // whether MMG[i][l] is 1, which closes the ring back
                                                                                                        // at the start.
                                                                                                        if ((MB.MMG[p][l] == 1) && (p == i))
                                                                                                        {
                                                                                                            // Only m and l change; i, j, k and n were already
                                                                                                            // marked and are left as they are.
                                                                                                            if (MB.MMG[m][m] == 6) { MB.MMG[m][m] = 116; }
                                                                                                            if (MB.MMG[m][m] == 7) { MB.MMG[m][m] = 117; }
                                                                                                            if (MB.MMG[l][l] == 6) { MB.MMG[l][l] = 116; }
                                                                                                            if (MB.MMG[l][l] == 7) { MB.MMG[l][l] = 117; }
                                                                                                            // The m–l link, matched as 2 through MMG[l][m], is
                                                                                                            // written as 1 in both directions.
                                                                                                            MB.MMG[m][l] = 1;
                                                                                                            MB.MMG[l][m] = 1;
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
            // No ring with four linked marked positions and an unmarked value-2 pair was found, so
            // the matrix is unchanged.
            return 0;
        }
    }
}
