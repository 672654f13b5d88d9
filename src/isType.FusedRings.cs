/*
 * Searches the shared bond matrix for two rings that share the bond a–k, marks the atoms it finds
 * and, in the ten-atom case, gives them group labels. Six nested loops walk the first ring
 * a-b-f-i-j-k and require a bond back to a. Further loops walk a second path from a through m_ and
 * n_ that closes either straight to k or through o and p. Every candidate must have a nonzero RCC
 * entry and a diagonal code of 6, 7, 116 or 117. On a match, unmarked codes get 110 added and the
 * ring bonds are rewritten to 1; only the ten-atom branch counts neighbours and writes TFNUM, TFC,
 * MMF, MMFN and RCC.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Looks for a six-atom ring a-b-f-i-j-k closed by an a–k bond, and a second ring that
        /// starts from a and returns to k. The second ring is either a-m_-n_-o-p-k (ten atoms in
        /// all, sharing the a–k edge) or the shorter a-m_-n_-k. Only the first match found is
        /// handled. It returns 1 for the ten-atom system, and 0 for the shorter one or when
        /// nothing matches.
        /// </summary>
        public int isRes2PRing()
        {
            // m is the shared matrix: m[x][x] holds an atom's code and m[x][y] the bond order
            // between x and y, with 0 for no bond. The search reads bonds in either direction
            // depending on the step, and every write below sets both directions.
            int[][] m = MB.MMG;
            // n bounds every loop, so each index runs from 0 to n - 1.
            int n = MB.NN;
            // Candidates are tried in ascending index order at every level, and the first complete
            // match returns, so a match at lower indices always wins over one at higher indices.
            for (int a = 0; a < n; a++)
            {
                // A zero RCC entry excludes the atom from this search; the labelling steps of the
                // ten-atom branch set it to 0 for the atoms they label.
                if (MB.RCC[a] == 0) continue;
                var my_a = m[a][a];
                // Only codes 6, 7, 116 and 117 are accepted; 116 and 117 are exactly what this
                // method's marking step makes from 6 and 7.
                if (my_a != 6 && my_a != 7 && my_a != 116 && my_a != 117) continue;
                for (int b = 0; b < n; b++)
                {
                    var my_b = m[b][b];
                    // The a–b bond must be single (value 1, read as m[a][b]) and b must carry an
                    // accepted code.
                    if (m[a][b] != 1 || (my_b != 6 && my_b != 7 && my_b != 116 && my_b != 117)) continue;
                    if (MB.RCC[b] == 0) continue;
                    if (a == b) continue;
                    for (int f = 0; f < n; f++)
                    {
                        var my_f = m[f][f];
                        // If b–f is a double bond, f must still carry the unmarked code 6 or 7; if
                        // it is single, f must carry 116 or 117. A ring already marked by this
                        // method still matches, because marking turns 6 and 7 into 116 and 117 and
                        // rewrites the flexible ring bonds to 1. A double bond to a 116 atom, or a
                        // single bond to a 6 atom, is rejected.
                        if (!((m[b][f] == 2 && (my_f == 6 || my_f == 7)) || (m[b][f] == 1 && (my_f == 116 || my_f == 117)))) continue;
                        if (MB.RCC[f] == 0) continue;
                        // Keeps f apart from a and b so the path does not fold back on itself.
                        if (a == b || a == f || b == f) continue;
                        for (int i = 0; i < n; i++)
                        {
                            var my_i = m[i][i];
                            // f–i must be a single bond, read as m[i][f], to an atom with an
                            // accepted code.
                            if (m[i][f] != 1 || (my_i != 6 && my_i != 7 && my_i != 116 && my_i != 117)) continue;
                            if (MB.RCC[i] == 0) continue;
                            if (b == i || f == i || i == a) continue;
                            for (int j = 0; j < n; j++)
                            {
                                var my_j = m[j][j];
                                // Same double-or-marked-single rule as for f, applied to the j–i
                                // bond and the code of j.
                                if (!((m[j][i] == 2 && (my_j == 6 || my_j == 7)) || (m[j][i] == 1 && (my_j == 116 || my_j == 117)))) continue;
                                if (MB.RCC[j] == 0) continue;
                                if (j == i || j == f || j == a) continue;
                                for (int k = 0; k < n; k++)
                                {
                                    var my_k = m[k][k];
                                    // k must be singly bonded to j; the bond to a tested next
                                    // closes the ring a-b-f-i-j-k.
                                    if (m[k][j] != 1 || (my_k != 6 && my_k != 7 && my_k != 116 && my_k != 117)) continue;
                                    if (MB.RCC[k] == 0) continue;
                                    // k may not be j, i or a.
                                    if (k == j || k == i || k == a) continue;
                                    // This loop only serves as a test: its body runs at most once
                                    // per k, at l == a.
                                    for (int l = 0; l < n; l++)
                                    {
                                        // Passes only when l is a and a–k has any nonzero order,
                                        // single or double, which closes the six-atom ring.
                                        if (m[l][k] <= 0 || l != a) continue;
                                        // m_ starts the second ring from a.
                                        for (int m_ = 0; m_ < n; m_++)
                                        {
                                            var my_m = m[m_][m_];
                                            // The a–m_ bond must be single, read as m[m_][a], and
                                            // m_ must carry an accepted code.
                                            if (m[m_][a] != 1 || (my_m != 6 && my_m != 7 && my_m != 116 && my_m != 117)) continue;
                                            if (MB.RCC[m_] == 0) continue;
                                            // Excluding b and k makes the second ring leave a
                                            // along a bond other than the two used by the first
                                            // ring.
                                            if (b == m_ || k == m_ || m_ == a) continue;
                                            for (int n_ = 0; n_ < n; n_++)
                                            {
                                                var my_n = m[n_][n_];
                                                // n_ follows the same double-or-marked-single rule
                                                // on the n_–m_ bond.
                                                if (!((m[n_][m_] == 2 && (my_n == 6 || my_n == 7)) || (m[n_][m_] == 1 && (my_n == 116 || my_n == 117)))) continue;
                                                if (MB.RCC[n_] == 0) continue;
                                                if (n_ == m_ || n_ == a) continue;
                                                // Each o is first checked for the short closure,
                                                // which can only fire at o == k. Any o with a lower
                                                // index than k is tried first as the start of the
                                                // longer path, so a ten-atom match through such an o
                                                // returns 1 before the short closure is reached.
                                                for (int o = 0; o < n; o++)
                                                {
                                                    // A k–n_ bond closes the shorter ring a-m_-n_-k.
                                                    // This branch marks the atoms and rewrites bonds,
                                                    // then returns 0 at once, so the caller stops
                                                    // calling. It sets no group labels, changes no
                                                    // counts and leaves RCC as it was, so later
                                                    // recognisers type the marked atoms.
                                                    if (o == k && m[k][n_] > 0)
                                                    {
                                                        // Adding 110 only to codes below 10 marks each atom
                                                        // once: 6 becomes 116 and 7 becomes 117, while an
                                                        // atom already at 116 or 117 is left unchanged.
                                                        // Every atom that reaches this point has one of
                                                        // those four codes.
                                                        if (m[a][a] < 10) m[a][a] += 110;
                                                        if (m[b][b] < 10) m[b][b] += 110;
                                                        if (m[f][f] < 10) m[f][f] += 110;
                                                        if (m[i][i] < 10) m[i][i] += 110;
                                                        if (m[j][j] < 10) m[j][j] += 110;
                                                        if (m[k][k] < 10) m[k][k] += 110;
                                                        if (m[m_][m_] < 10) m[m_][m_] += 110;
                                                        if (m[n_][n_] < 10) m[n_][n_] += 110;
                                                        // Four bonds are set to 1 in both directions: the
                                                        // flexible edges b–f, j–i and n_–m_, and the shared
                                                        // edge a–k, whatever order it had. The closing bond
                                                        // k–n_ keeps its value.
                                                        m[b][f] = 1;
                                                        m[j][i] = 1;
                                                        m[a][k] = 1;
                                                        m[n_][m_] = 1;
                                                        m[f][b] = 1;
                                                        m[i][j] = 1;
                                                        m[k][a] = 1;
                                                        m[m_][n_] = 1;
                                                        return 0;
                                                    }

                                                    // o begins the longer path a-m_-n_-o-p-k when the
                                                    // short closure did not apply for this o.
                                                    var my_o = m[o][o];
                                                    // n_–o must be a single bond, and o must carry an
                                                    // accepted code.
                                                    if (m[o][n_] != 1 || (my_o != 6 && my_o != 7 && my_o != 116 && my_o != 117)) continue;
                                                    if (MB.RCC[o] == 0) continue;
                                                    // o may not be n_ or m_.
                                                    if (n_ == o || o == m_) continue;
                                                    for (int p = 0; p < n; p++)
                                                    {
                                                        var my_p = m[p][p];
                                                        // Same double-or-marked-single rule on the p–o bond
                                                        // and the code of p.
                                                        if (!((m[p][o] == 2 && (my_p == 6 || my_p == 7)) || (m[p][o] == 1 && (my_p == 116 || my_p == 117)))) continue;
                                                        if (MB.RCC[p] == 0) continue;
                                                        // p may not be o or n_.
                                                        if (o == p || n_ == p) continue;
                                                        // Like the l loop, this loop is a single test; its
                                                        // body passes at most once, at q == k.
                                                        for (int q = 0; q < n; q++)
                                                        {
                                                            // Only q == k passes, and only when k and p share a
                                                            // bond of any nonzero order; this closes
                                                            // a-m_-n_-o-p-k. Requiring q to differ from p and o
                                                            // means nothing matches when k is p or o.
                                                            if (q == p || q == o || q != k || m[k][p] <= 0) continue;

                                                            // The same once-only +110 marking as in the short
                                                            // branch, now applied to all ten atoms of the two
                                                            // rings.
                                                            if (m[a][a] < 10) m[a][a] += 110;
                                                            if (m[b][b] < 10) m[b][b] += 110;
                                                            if (m[f][f] < 10) m[f][f] += 110;
                                                            if (m[i][i] < 10) m[i][i] += 110;
                                                            if (m[j][j] < 10) m[j][j] += 110;
                                                            if (m[k][k] < 10) m[k][k] += 110;
                                                            if (m[m_][m_] < 10) m[m_][m_] += 110;
                                                            if (m[n_][n_] < 10) m[n_][n_] += 110;
                                                            if (m[o][o] < 10) m[o][o] += 110;
                                                            if (m[p][p] < 10) m[p][p] += 110;
                                                            // Five bonds are set to 1 in both directions: the
                                                            // flexible edges b–f, i–j, m_–n_ and o–p plus the
                                                            // shared edge a–k. The single edges found by the
                                                            // search and the closure k–p keep their values.
                                                            m[b][f] = 1;
                                                            m[i][j] = 1;
                                                            m[a][k] = 1;
                                                            m[m_][n_] = 1;
                                                            m[o][p] = 1;
                                                            m[f][b] = 1;
                                                            m[j][i] = 1;
                                                            m[k][a] = 1;
                                                            m[n_][m_] = 1;
                                                            m[p][o] = 1;
                                                            // r1 to r10 receive the neighbour counts of a, b, f,
                                                            // i, j, k, m_, n_, o and p, in that order; r11
                                                            // receives the number of the ten atoms whose code is
                                                            // 117.
                                                            int r1 = 0;
                                                            int r2 = 0;
                                                            int r3 = 0;
                                                            int r4 = 0;
                                                            int r5 = 0;
                                                            int r6 = 0;
                                                            int r7 = 0;
                                                            int r8 = 0;
                                                            int r9 = 0;
                                                            int r10 = 0;
                                                            int r11 = 0;
                                                            // count the neighbours of each ring atom
                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != a && m[o_][a] > 0) r1 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != b && m[o_][b] > 0) r2 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != f && m[o_][f] > 0) r3 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != i && m[o_][i] > 0) r4 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != j && m[o_][j] > 0) r5 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != k && m[o_][k] > 0) r6 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != m_ && m[o_][m_] > 0) r7 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != n_ && m[o_][n_] > 0) r8 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != o && m[o_][o] > 0) r9 += 1;
                                                            }

                                                            for (int o_ = 0; o_ < n; o_++)
                                                            {
                                                                if (o_ != p && m[o_][p] > 0) r10 += 1;
                                                            }

                                                            // After marking, each of the ten atoms holds 116 or
                                                            // 117, so r11 is the number that started as 7 or
                                                            // 117. It is 0 only when all ten are 116.
                                                            if (m[a][a] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[b][b] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[f][f] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[i][i] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[j][j] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[k][k] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[m_][m_] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[n_][n_] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[o][o] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            if (m[p][p] == 117)
                                                            {
                                                                r11 += 1;
                                                            }

                                                            // c will count the atoms among b, f, i, j, m_, n_, o
                                                            // and p that have exactly three neighbours; a and k
                                                            // are never counted.
                                                            int c = 0;

                                                            // The shared atoms a and k always get group 159,
                                                            // whatever their neighbour counts. TFNUM and TFC
                                                            // both rise by one for each labelled atom and MMFN
                                                            // stores the new TFC value, so a gets one number and
                                                            // k the next. RCC set to 0 stops the atom from
                                                            // passing the RCC test in this search again.
                                                            MB.TFNUM[159] += 1;
                                                            MB.TFC[159] += 1;
                                                            MB.MMF[a][a] = 159;
                                                            MB.MMFN[a] = MB.TFC[159];
                                                            MB.RCC[a] = 0;
                                                            MB.TFNUM[159] += 1;
                                                            MB.TFC[159] += 1;
                                                            MB.MMF[k][k] = 159;
                                                            MB.MMFN[k] = MB.TFC[159];
                                                            MB.RCC[k] = 0;

                                                            // A two-neighbour atom gets 145 if its code is 116
                                                            // and 144 if it is 117; after marking, exactly one
                                                            // of the two tests holds.
                                                            if (r2 == 2)
                                                            {
                                                                if (m[b][b] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[b][b] = 145;
                                                                    MB.MMFN[b] = MB.TFC[145];
                                                                    MB.RCC[b] = 0;
                                                                }

                                                                if (m[b][b] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[b][b] = 144;
                                                                    MB.MMFN[b] = MB.TFC[144];
                                                                    MB.RCC[b] = 0;
                                                                }
                                                            }

                                                            // A three-neighbour atom gets 146 whatever its code
                                                            // and adds one to c. An atom with any other count,
                                                            // such as four, gets no label here and keeps its RCC
                                                            // value.
                                                            if (r2 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[b][b] = 146;
                                                                MB.MMFN[b] = MB.TFC[146];
                                                                MB.RCC[b] = 0;
                                                            }

                                                            // f, the atom after b in the first ring, follows the
                                                            // same two-or-three neighbour rule.
                                                            if (r3 == 2)
                                                            {
                                                                if (m[f][f] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[f][f] = 145;
                                                                    MB.MMFN[f] = MB.TFC[145];
                                                                    MB.RCC[f] = 0;
                                                                }

                                                                if (m[f][f] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[f][f] = 144;
                                                                    MB.MMFN[f] = MB.TFC[144];
                                                                    MB.RCC[f] = 0;
                                                                }
                                                            }

                                                            // Each three-neighbour atom raises TFC[146] in turn,
                                                            // so MMFN numbers them one after another: if
                                                            // TFC[146] is 4 just before f, and f and i both have
                                                            // three neighbours, f gets 5 and i gets 6.
                                                            if (r3 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[f][f] = 146;
                                                                MB.MMFN[f] = MB.TFC[146];
                                                                MB.RCC[f] = 0;
                                                            }

                                                            // i, between f and j, is labelled only from its own
                                                            // neighbour count and code, independent of the
                                                            // labels already given.
                                                            if (r4 == 2)
                                                            {
                                                                if (m[i][i] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[i][i] = 145;
                                                                    MB.MMFN[i] = MB.TFC[145];
                                                                    MB.RCC[i] = 0;
                                                                }

                                                                if (m[i][i] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[i][i] = 144;
                                                                    MB.MMFN[i] = MB.TFC[144];
                                                                    MB.RCC[i] = 0;
                                                                }
                                                            }

                                                            // c can reach at most eight here, but the combining
                                                            // step below only runs for c from 1 to 3.
                                                            if (r4 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[i][i] = 146;
                                                                MB.MMFN[i] = MB.TFC[146];
                                                                MB.RCC[i] = 0;
                                                            }

                                                            // j is the last of the first ring's own atoms; its
                                                            // other neighbour k was already labelled 159.
                                                            if (r5 == 2)
                                                            {
                                                                if (m[j][j] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[j][j] = 145;
                                                                    MB.MMFN[j] = MB.TFC[145];
                                                                    MB.RCC[j] = 0;
                                                                }

                                                                if (m[j][j] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[j][j] = 144;
                                                                    MB.MMFN[j] = MB.TFC[144];
                                                                    MB.RCC[j] = 0;
                                                                }
                                                            }

                                                            // For j a count of three means one bond beyond its
                                                            // ring partners i and k.
                                                            if (r5 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[j][j] = 146;
                                                                MB.MMFN[j] = MB.TFC[146];
                                                                MB.RCC[j] = 0;
                                                            }

                                                            // m_ is the first atom of the second ring, bonded to
                                                            // a; labelling resumes there after the first ring's
                                                            // atoms.
                                                            if (r7 == 2)
                                                            {
                                                                if (m[m_][m_] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[m_][m_] = 145;
                                                                    MB.MMFN[m_] = MB.TFC[145];
                                                                    MB.RCC[m_] = 0;
                                                                }

                                                                if (m[m_][m_] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[m_][m_] = 144;
                                                                    MB.MMFN[m_] = MB.TFC[144];
                                                                    MB.RCC[m_] = 0;
                                                                }
                                                            }

                                                            // m_ with three neighbours has one bond beyond a and
                                                            // n_.
                                                            if (r7 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[m_][m_] = 146;
                                                                MB.MMFN[m_] = MB.TFC[146];
                                                                MB.RCC[m_] = 0;
                                                            }

                                                            // n_ follows the same rule; its ring partners are m_
                                                            // and o.
                                                            if (r8 == 2)
                                                            {
                                                                if (m[n_][n_] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[n_][n_] = 145;
                                                                    MB.MMFN[n_] = MB.TFC[145];
                                                                    MB.RCC[n_] = 0;
                                                                }

                                                                if (m[n_][n_] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[n_][n_] = 144;
                                                                    MB.MMFN[n_] = MB.TFC[144];
                                                                    MB.RCC[n_] = 0;
                                                                }
                                                            }

                                                            // Any atom labelled 146 here may be relabelled 141,
                                                            // 142 or 143 by the combining step.
                                                            if (r8 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[n_][n_] = 146;
                                                                MB.MMFN[n_] = MB.TFC[146];
                                                                MB.RCC[n_] = 0;
                                                            }

                                                            // o follows the same rule; its ring partners are n_
                                                            // and p.
                                                            if (r9 == 2)
                                                            {
                                                                if (m[o][o] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[o][o] = 145;
                                                                    MB.MMFN[o] = MB.TFC[145];
                                                                    MB.RCC[o] = 0;
                                                                }

                                                                if (m[o][o] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[o][o] = 144;
                                                                    MB.MMFN[o] = MB.TFC[144];
                                                                    MB.RCC[o] = 0;
                                                                }
                                                            }

                                                            // o with three neighbours has one bond beyond n_ and
                                                            // p.
                                                            if (r9 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[o][o] = 146;
                                                                MB.MMFN[o] = MB.TFC[146];
                                                                MB.RCC[o] = 0;
                                                            }

                                                            // p is the last atom of the second ring; its ring
                                                            // partners are o and k.
                                                            if (r10 == 2)
                                                            {
                                                                if (m[p][p] == 116)
                                                                {
                                                                    MB.TFNUM[145] += 1;
                                                                    MB.TFC[145] += 1;
                                                                    MB.MMF[p][p] = 145;
                                                                    MB.MMFN[p] = MB.TFC[145];
                                                                    MB.RCC[p] = 0;
                                                                }

                                                                if (m[p][p] == 117)
                                                                {
                                                                    MB.TFNUM[144] += 1;
                                                                    MB.TFC[144] += 1;
                                                                    MB.MMF[p][p] = 144;
                                                                    MB.MMFN[p] = MB.TFC[144];
                                                                    MB.RCC[p] = 0;
                                                                }
                                                            }

                                                            // After this check c holds the final count of
                                                            // three-neighbour atoms among the eight non-shared
                                                            // atoms.
                                                            if (r10 == 3)
                                                            {
                                                                c += 1;
                                                                MB.TFNUM[146] += 1;
                                                                MB.TFC[146] += 1;
                                                                MB.MMF[p][p] = 146;
                                                                MB.MMFN[p] = MB.TFC[146];
                                                                MB.RCC[p] = 0;
                                                            }

                                                            // When none of the ten atoms is 117 and one to three
                                                            // of them have three neighbours, the separate labels
                                                            // are undone and the ring system is recorded as one
                                                            // occurrence of group 141, 142 or 143, chosen by c.
                                                            // Otherwise the per-atom labels stay as given.
                                                            if (r11 == 0 && c < 4 && c > 0)
                                                            {
                                                                // With r11 at 0 every atom is 116, so the
                                                                // two-neighbour ones received 145 and the
                                                                // three-neighbour ones 146. For c = 2 the counters
                                                                // lose 2 from 146, 2 from 159 for a and k, and 8 - 2
                                                                // = 6 from 145.
                                                                MB.TFNUM[146] -= c;
                                                                MB.TFC[146] -= c;
                                                                MB.TFNUM[159] -= 2;
                                                                MB.TFC[159] -= 2;
                                                                MB.TFNUM[145] -= (8 - c);
                                                                MB.TFC[145] -= (8 - c);
                                                                // MMF and MMFN are cleared for all ten atoms, but
                                                                // the RCC entries already set to 0 are not restored,
                                                                // so those atoms stay excluded from this search.
                                                                MB.MMF[a][a] = 0;
                                                                MB.MMF[b][b] = 0;
                                                                MB.MMF[f][f] = 0;
                                                                MB.MMF[i][i] = 0;
                                                                MB.MMF[j][j] = 0;
                                                                MB.MMF[k][k] = 0;
                                                                MB.MMF[m_][m_] = 0;
                                                                MB.MMF[n_][n_] = 0;
                                                                MB.MMF[o][o] = 0;
                                                                MB.MMF[p][p] = 0;
                                                                MB.MMFN[a] = 0;
                                                                MB.MMFN[b] = 0;
                                                                MB.MMFN[f] = 0;
                                                                MB.MMFN[i] = 0;
                                                                MB.MMFN[j] = 0;
                                                                MB.MMFN[k] = 0;
                                                                MB.MMFN[m_] = 0;
                                                                MB.MMFN[n_] = 0;
                                                                MB.MMFN[o] = 0;
                                                                MB.MMFN[p] = 0;
                                                                // Since c is 1, 2 or 3 here, exactly one of 141, 142
                                                                // and 143 rises, and only once for the whole ring
                                                                // system.
                                                                if (c == 1)
                                                                {
                                                                    MB.TFNUM[141] += 1;
                                                                    MB.TFC[141] += 1;
                                                                }

                                                                if (c == 2)
                                                                {
                                                                    MB.TFNUM[142] += 1;
                                                                    MB.TFC[142] += 1;
                                                                }

                                                                if (c == 3)
                                                                {
                                                                    MB.TFNUM[143] += 1;
                                                                    MB.TFC[143] += 1;
                                                                }

                                                                // Only the c three-neighbour atoms get the combined
                                                                // label, and they all share the one MMFN value just
                                                                // created. For example, with c = 2 and TFC[142] now
                                                                // 3, both atoms get MMF 142 and MMFN 3. The
                                                                // two-neighbour atoms, a and k stay at 0.
                                                                if (r2 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[b][b] = 141;
                                                                        MB.MMFN[b] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[b][b] = 142;
                                                                        MB.MMFN[b] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[b][b] = 143;
                                                                        MB.MMFN[b] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // f is relabelled only if it had three neighbours;
                                                                // otherwise its cleared label stays 0.
                                                                if (r3 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[f][f] = 141;
                                                                        MB.MMFN[f] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[f][f] = 142;
                                                                        MB.MMFN[f] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[f][f] = 143;
                                                                        MB.MMFN[f] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // i gets the same shared label and number as every
                                                                // other three-neighbour atom of this system.
                                                                if (r4 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[i][i] = 141;
                                                                        MB.MMFN[i] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[i][i] = 142;
                                                                        MB.MMFN[i] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[i][i] = 143;
                                                                        MB.MMFN[i] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // j is relabelled by the same rule, using the TFC
                                                                // value read just now, not a new one.
                                                                if (r5 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[j][j] = 141;
                                                                        MB.MMFN[j] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[j][j] = 142;
                                                                        MB.MMFN[j] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[j][j] = 143;
                                                                        MB.MMFN[j] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // m_ is relabelled only when it had three
                                                                // neighbours, like the first ring's atoms.
                                                                if (r7 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[m_][m_] = 141;
                                                                        MB.MMFN[m_] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[m_][m_] = 142;
                                                                        MB.MMFN[m_] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[m_][m_] = 143;
                                                                        MB.MMFN[m_] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // n_ follows the same rule; no counter changes in
                                                                // these relabelling steps.
                                                                if (r8 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[n_][n_] = 141;
                                                                        MB.MMFN[n_] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[n_][n_] = 142;
                                                                        MB.MMFN[n_] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[n_][n_] = 143;
                                                                        MB.MMFN[n_] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // o gets the combined label only when it was one of
                                                                // the c three-neighbour atoms.
                                                                if (r9 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[o][o] = 141;
                                                                        MB.MMFN[o] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[o][o] = 142;
                                                                        MB.MMFN[o] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[o][o] = 143;
                                                                        MB.MMFN[o] = MB.TFC[143];
                                                                    }
                                                                }

                                                                // p is the last atom checked; after this, exactly c
                                                                // atoms carry 141, 142 or 143.
                                                                if (r10 == 3)
                                                                {
                                                                    if (c == 1)
                                                                    {
                                                                        MB.MMF[p][p] = 141;
                                                                        MB.MMFN[p] = MB.TFC[141];
                                                                    }

                                                                    if (c == 2)
                                                                    {
                                                                        MB.MMF[p][p] = 142;
                                                                        MB.MMFN[p] = MB.TFC[142];
                                                                    }

                                                                    if (c == 3)
                                                                    {
                                                                        MB.MMF[p][p] = 143;
                                                                        MB.MMFN[p] = MB.TFC[143];
                                                                    }
                                                                }
                                                            }

                                                            // Returns 1 after the first ten-atom match, whether
                                                            // or not the labels were combined; no other
                                                            // candidates are examined.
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

            // Reached only when no candidate closed either ring; on this path nothing in the
            // shared arrays has been changed.
            return 0;
        }
    }
}
