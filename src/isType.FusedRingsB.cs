/*
 * Searches the matrix MB.MMG for two rings of indices that share one pair, and rewrites shared
 * state for the first match found in loop order. Off-diagonal entries are read as bond values and
 * diagonal entries as codes, and an index whose MB.RCC entry is zero is skipped at every position.
 * A match first rewrites codes and bonds in MB.MMG. A six-member second ring then also assigns
 * codes and running numbers through MB.MMF, MB.MMFN, MB.TFNUM and MB.TFC, and zeroes MB.RCC for
 * the indices it codes. All writes happen right before a return, so the search never reads its own
 * changes within one call.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Looks for two six-atom rings sharing the bond between frag1rna1 and frag1rna8: ring one
        /// 1-2-5-6-7-8, ring two 1-11-12-13-14-8. It also accepts a four-atom ring 1-11-12-8 on the
        /// same bond. Returns 1 after the first six-atom match it handles and 0 after a four-atom
        /// match or when none is found, so at most one ring system is changed per call. The search
        /// is depth-first over every index below MB.NN. Each level goes deeper only from an index
        /// whose bond and code tests pass, so the work follows real ring paths.
        /// </summary>
        public int isRes2PRingB()
        {
            // The outer index is the first member shared by both rings. Loop order decides which
            // match is handled: the lowest frag1rna1 that completes a path wins, and within it the
            // lowest index at each deeper level, because every completed match returns at once.
            // When MB.NN is zero or negative no loop body runs, and the method reaches the final
            // return of 0 without writing anything.
            for (int frag1rna1 = 0; frag1rna1 < MB.NN; ++frag1rna1)                                                                
            {
                // A zero MB.RCC entry shuts an index out of every position in the search. The
                // six-member branch below writes zero there for the indices it codes, so those can
                // neither start nor join a match in a later call. The four-member branch leaves
                // MB.RCC as it was, so its indices stay eligible.
                if (MB.RCC[frag1rna1] != 0)
                {

                    // Only four diagonal codes are accepted, and they pair up through the rewrite
                    // done on a match: a code under 10 gains 110, so 6 becomes 116 and 7 becomes
                    // 117. Accepting 116 and 117 here lets an index rewritten by an earlier call
                    // take part again, as long as its MB.RCC entry is still nonzero.
                    if
                    (
                     (MB.MMG[frag1rna1][frag1rna1] == 6) || (MB.MMG[frag1rna1][frag1rna1] == 7) || (MB.MMG[frag1rna1][frag1rna1] == 116) || (MB.MMG[frag1rna1][frag1rna1] == 117)
                    )
                    {

                        // Second ring-one member, a neighbour of frag1rna1. Every level rescans
                        // all indices below MB.NN, so the worst case grows with MB.NN raised to
                        // the depth reached. The bond, code and MB.RCC tests at each level end
                        // most branches early.
                        for (int frag1rna2 = 0; frag1rna2 < MB.NN; ++frag1rna2)
                        {
                            // Bond entry and code must agree. An entry of 2 passes only with an
                            // unrewritten code, 6 or 7, and an entry of 1 passes only with a
                            // rewritten code, 116 or 117. A match moves both sides to the second
                            // form, bond 1 and code plus 110, so a rewritten path still passes.
                            // Example: entry 2 with code 116 fails both halves, and entry 1 with
                            // code 6 fails too.
                            if (((MB.MMG[frag1rna1][frag1rna2] == 2) && ((MB.MMG[frag1rna2][frag1rna2] == 6) || (MB.MMG[frag1rna2][frag1rna2] == 7)))
                            || ((MB.MMG[frag1rna1][frag1rna2] == 1) && ((MB.MMG[frag1rna2][frag1rna2] == 116) || (MB.MMG[frag1rna2][frag1rna2] == 117))))

                            {
                                // Rejects frag1rna1 itself and indices shut out through MB.RCC.
                                // For frag1rna2 equal to frag1rna1, the bond test above already
                                // fails: it would read the diagonal code, which here is 6, 7, 116
                                // or 117 and never 1 or 2.
                                if ((frag1rna1 != frag1rna2) && (MB.RCC[frag1rna2] != 0))
                                {
                                    // Third ring-one member. Along ring one the tests alternate.
                                    // The second, fourth and sixth members are found with the
                                    // 2-or-rewritten-1 pairing, the third and fifth need an entry
                                    // of exactly 1, and the closing entry back to frag1rna1 only
                                    // has to be positive.
                                    for (int frag1rna5 = 0; frag1rna5 < MB.NN; ++frag1rna5)
                                    {
                                        // Both halves of this test ask for an entry of 1, so any
                                        // of the four accepted codes passes and an entry of 2 is
                                        // rejected whatever the code. Example:
                                        // MMG[frag1rna2][frag1rna5] equal to 2 with code 6 fails
                                        // here, although the same pair would pass the frag1rna2
                                        // test.
                                        if
                                        (
                                         ((MB.MMG[frag1rna2][frag1rna5] == 1) && ((MB.MMG[frag1rna5][frag1rna5] == 6) || (MB.MMG[frag1rna5][frag1rna5] == 7))) || ((MB.MMG[frag1rna2][frag1rna5] == 1) && ((MB.MMG[frag1rna5][frag1rna5] == 116) || (MB.MMG[frag1rna5][frag1rna5] == 117))))
                                        {
                                            // The two nested ifs act as one conjunction: MB.RCC
                                            // must be nonzero, and frag1rna1, frag1rna2 and
                                            // frag1rna5 must be pairwise distinct.
                                            if (MB.RCC[frag1rna5] != 0) if ((frag1rna1 != frag1rna2) && (frag1rna1 != frag1rna5) && (frag1rna2 != frag1rna5))
                                                {
                                                    // Fourth ring-one member. Its bond is read as
                                                    // MMG[frag1rna6][frag1rna5], with the new index as
                                                    // the row. The frag1rna5 level read
                                                    // MMG[frag1rna2][frag1rna5], with the earlier index
                                                    // as the row, so each level depends on the direction
                                                    // it reads.
                                                    for (int frag1rna6 = 0; frag1rna6 < MB.NN; ++frag1rna6)
                                                    {
                                                        // Same pairing as the frag1rna2 test. On a match
                                                        // both MMG[frag1rna6][frag1rna5] and
                                                        // MMG[frag1rna5][frag1rna6] are set to 1, so after a
                                                        // rewrite the entry read here and its mirror agree.
                                                        if
                                                        (
                                                         ((MB.MMG[frag1rna6][frag1rna5] == 2) && ((MB.MMG[frag1rna6][frag1rna6] == 6) || (MB.MMG[frag1rna6][frag1rna6] == 7))) || ((MB.MMG[frag1rna6][frag1rna5] == 1) && ((MB.MMG[frag1rna6][frag1rna6] == 116) || (MB.MMG[frag1rna6][frag1rna6] == 117))))
                                                        {
                                                            // frag1rna6 must differ from frag1rna2, frag1rna5
                                                            // and frag1rna1, so it cannot step back onto the
                                                            // path already taken.
                                                            if (MB.RCC[frag1rna6] != 0) if ((frag1rna2 != frag1rna6) && (frag1rna5 != frag1rna6) && (frag1rna6 != frag1rna1))
                                                                {
                                                                    // Fifth ring-one member, which links frag1rna6 to
                                                                    // the member that closes ring one.
                                                                    for (int frag1rna7 = 0; frag1rna7 < MB.NN; ++frag1rna7)
                                                                    {
                                                                        // Like the frag1rna5 test, both halves need
                                                                        // MMG[frag1rna7][frag1rna6] equal to 1, so the code
                                                                        // only has to be one of the four accepted values.
                                                                        if
                                                                        (
                                                                         ((MB.MMG[frag1rna7][frag1rna6] == 1) && ((MB.MMG[frag1rna7][frag1rna7] == 6) || (MB.MMG[frag1rna7][frag1rna7] == 7))) || ((MB.MMG[frag1rna7][frag1rna6] == 1) && ((MB.MMG[frag1rna7][frag1rna7] == 116) || (MB.MMG[frag1rna7][frag1rna7] == 117))))
                                                                        {
                                                                            // Besides the MB.RCC test, frag1rna7 is compared
                                                                            // with frag1rna6, frag1rna5 and frag1rna1. It must
                                                                            // differ from frag1rna1 because the next member has
                                                                            // to close back onto frag1rna1.
                                                                            if (MB.RCC[frag1rna7] != 0) if ((frag1rna7 != frag1rna6) && (frag1rna7 != frag1rna5) && (frag1rna7 != frag1rna1))
                                                                                {
                                                                                    // Sixth and last ring-one member; it becomes the
                                                                                    // second index shared with ring two. Its test uses
                                                                                    // the same 2-or-rewritten-1 pairing as frag1rna2 and
                                                                                    // frag1rna6. Of the five tested path bonds in ring
                                                                                    // one, three use the pairing and two need an entry
                                                                                    // of 1.
                                                                                    for (int frag1rna8 = 0; frag1rna8 < MB.NN; ++frag1rna8)
                                                                                    {
                                                                                        if
                                                                                        (
                                                                                         ((MB.MMG[frag1rna8][frag1rna7] == 2) && ((MB.MMG[frag1rna8][frag1rna8] == 6) || (MB.MMG[frag1rna8][frag1rna8] == 7))) || ((MB.MMG[frag1rna8][frag1rna7] == 1) && ((MB.MMG[frag1rna8][frag1rna8] == 116) || (MB.MMG[frag1rna8][frag1rna8] == 117))))
                                                                                        {
                                                                                            // frag1rna8 must differ from frag1rna7, frag1rna6
                                                                                            // and frag1rna1. Because it differs from frag1rna1,
                                                                                            // the closing entry read next lies off the diagonal
                                                                                            // and is a bond value, not a code.
                                                                                            if (MB.RCC[frag1rna8] != 0) if ((frag1rna8 != frag1rna7) && (frag1rna8 != frag1rna6) && (frag1rna8 != frag1rna1))
                                                                                                {
                                                                                                    // Closing test for ring one, written as a loop. Its
                                                                                                    // body goes deeper only when frag1rna9 equals
                                                                                                    // frag1rna1 and MMG[frag1rna1][frag1rna8] is
                                                                                                    // positive, so at most one of the MB.NN passes
                                                                                                    // proceeds. Any positive entry closes the ring, with
                                                                                                    // no code or value pairing checked.
                                                                                                    for (int frag1rna9 = 0; frag1rna9 < MB.NN; ++frag1rna9)
                                                                                                    {
                                                                                                        // Example: with frag1rna1 equal to 3 and
                                                                                                        // MMG[3][frag1rna8] equal to 1, only the pass with
                                                                                                        // frag1rna9 equal to 3 enters, and every other pass
                                                                                                        // fails the equality. If that entry is 0, no pass
                                                                                                        // enters and the search backs up to try another
                                                                                                        // frag1rna8.
                                                                                                        if ((MB.MMG[frag1rna9][frag1rna8] > 0) && (frag1rna9 == frag1rna1))
                                                                                                        {
                                                                                                            // Ring two starts from frag1rna1 and must finish on
                                                                                                            // frag1rna8, so both rings contain these two
                                                                                                            // indices. Nothing from ring one is stored between
                                                                                                            // levels; each ring-two candidate is compared with
                                                                                                            // the ring-one loop variables still in scope.
                                                                                                            for (int frag1rna11 = 0; frag1rna11 < MB.NN; ++frag1rna11)
                                                                                                            {
                                                                                                                // First ring-two member. Both halves need
                                                                                                                // MMG[frag1rna11][frag1rna1] equal to 1, read with
                                                                                                                // the new index as the row, so any accepted code
                                                                                                                // passes.
                                                                                                                if
                                                                                                                (
                                                                                                                 ((MB.MMG[frag1rna11][frag1rna1] == 1) && ((MB.MMG[frag1rna11][frag1rna11] == 6) || (MB.MMG[frag1rna11][frag1rna11] == 7))) || ((MB.MMG[frag1rna11][frag1rna1] == 1) && ((MB.MMG[frag1rna11][frag1rna11] == 116) || (MB.MMG[frag1rna11][frag1rna11] == 117))))
                                                                                                                {
                                                                                                                    // frag1rna11 must differ from frag1rna2 and
                                                                                                                    // frag1rna8 as well as frag1rna1. Ring two therefore
                                                                                                                    // cannot leave frag1rna1 through ring one's first
                                                                                                                    // member or jump straight to the other shared index.
                                                                                                                    if (MB.RCC[frag1rna11] != 0) if ((frag1rna2 != frag1rna11) && (frag1rna8 != frag1rna11) && (frag1rna11 != frag1rna1))
                                                                                                                        {
                                                                                                                            // Second ring-two member, reached through
                                                                                                                            // MMG[frag1rna12][frag1rna11] with the
                                                                                                                            // 2-or-rewritten-1 pairing. A four-member ring two
                                                                                                                            // ends right after this member; a six-member one
                                                                                                                            // continues with two more.
                                                                                                                            for (int frag1rna12 = 0; frag1rna12 < MB.NN; ++frag1rna12)
                                                                                                                            {
                                                                                                                                // Example: MMG[frag1rna12][frag1rna11] equal to 2
                                                                                                                                // passes with code 7 but not with 117. After a match
                                                                                                                                // that bond is 1 and the code is 117, which passes
                                                                                                                                // the other half.
                                                                                                                                if
                                                                                                                                (
                                                                                                                                 ((MB.MMG[frag1rna12][frag1rna11] == 2) && ((MB.MMG[frag1rna12][frag1rna12] == 6) || (MB.MMG[frag1rna12][frag1rna12] == 7))) || ((MB.MMG[frag1rna12][frag1rna11] == 1) && ((MB.MMG[frag1rna12][frag1rna12] == 116) || (MB.MMG[frag1rna12][frag1rna12] == 117))))
                                                                                                                                {
                                                                                                                                    // frag1rna12 is compared with frag1rna11 and
                                                                                                                                    // frag1rna1. If it has a positive entry toward
                                                                                                                                    // frag1rna8, the next loop closes a four-member ring
                                                                                                                                    // two as soon as frag1rna13 reaches frag1rna8.
                                                                                                                                    if (MB.RCC[frag1rna12] != 0) if ((frag1rna12 != frag1rna11) && (frag1rna12 != frag1rna1))
                                                                                                                                        {
                                                                                                                                            // The frag1rna13 loop does two jobs. When frag1rna13
                                                                                                                                            // equals frag1rna8 it tries the four-member closure,
                                                                                                                                            // and at every index it also tries to extend a
                                                                                                                                            // six-member ring two. Indices are visited in
                                                                                                                                            // ascending order, so a six-member path whose
                                                                                                                                            // frag1rna13 is below frag1rna8 can complete and
                                                                                                                                            // return before the four-member closure is tried.
                                                                                                                                            for (int frag1rna13 = 0; frag1rna13 < MB.NN; ++frag1rna13)
                                                                                                                                            {
                                                                                                                                                // Four-member closure: MMG[frag1rna8][frag1rna12]
                                                                                                                                                // only has to be positive, with no bond-value
                                                                                                                                                // pairing. frag1rna8's MB.RCC entry was already
                                                                                                                                                // required to be nonzero at the ring-one level.
                                                                                                                                                if ((frag1rna13 == frag1rna8) && (MB.MMG[frag1rna8][frag1rna12] > 0))
                                                                                                                                                {
                                                                                                                                                    //зафиксируем это поведение во всех р нас
                                                                                                                                                    if (MB.MMG[frag1rna1][frag1rna1] < 10) MB.MMG[frag1rna1][frag1rna1] += 110;
                                                                                                                                                    // Codes under 10 gain 110, so 6 becomes 116 and 7
                                                                                                                                                    // becomes 117, while 116 and 117 are left as they
                                                                                                                                                    // are. Eight indices are rewritten: the six of ring
                                                                                                                                                    // one, plus frag1rna11 and frag1rna12. A later match
                                                                                                                                                    // over the same index finds a code of at least 10
                                                                                                                                                    // and leaves it unchanged.
                                                                                                                                                    if (MB.MMG[frag1rna2][frag1rna2] < 10) MB.MMG[frag1rna2][frag1rna2] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna5][frag1rna5] < 10) MB.MMG[frag1rna5][frag1rna5] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna6][frag1rna6] < 10) MB.MMG[frag1rna6][frag1rna6] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna7][frag1rna7] < 10) MB.MMG[frag1rna7][frag1rna7] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna8][frag1rna8] < 10) MB.MMG[frag1rna8][frag1rna8] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna11][frag1rna11] < 10) MB.MMG[frag1rna11][frag1rna11] += 110;
                                                                                                                                                    if (MB.MMG[frag1rna12][frag1rna12] < 10) MB.MMG[frag1rna12][frag1rna12] += 110;
                                                                                                                                                    // Each bond found with the pairing test is set to 1
                                                                                                                                                    // in both directions: three in ring one, and the one
                                                                                                                                                    // between frag1rna11 and frag1rna12. Afterwards
                                                                                                                                                    // these bonds and codes fit the 1-with-116-or-117
                                                                                                                                                    // half of the tests, so the same indices still pass
                                                                                                                                                    // the search. Bonds found with an entry of 1, or
                                                                                                                                                    // with a positive closing entry, are not written.
                                                                                                                                                    MB.MMG[frag1rna1][frag1rna2] = 1;
                                                                                                                                                    MB.MMG[frag1rna6][frag1rna5] = 1;
                                                                                                                                                    MB.MMG[frag1rna7][frag1rna8] = 1;
                                                                                                                                                    MB.MMG[frag1rna12][frag1rna11] = 1;
                                                                                                                                                    MB.MMG[frag1rna2][frag1rna1] = 1;
                                                                                                                                                    MB.MMG[frag1rna5][frag1rna6] = 1;
                                                                                                                                                    MB.MMG[frag1rna8][frag1rna7] = 1;
                                                                                                                                                    MB.MMG[frag1rna11][frag1rna12] = 1;
                                                                                                                                                    // Leaves every loop at once. The 0 stops the caller
                                                                                                                                                    // calling again, since the same match would recur.
                                                                                                                                                    return (0);
                                                                                                                                                }
                                                                                                                                                // Six-member extension: frag1rna13 needs
                                                                                                                                                // MMG[frag1rna13][frag1rna12] equal to 1 and any
                                                                                                                                                // accepted code. For frag1rna13 equal to frag1rna8
                                                                                                                                                // this cannot pass. Reaching this test means the
                                                                                                                                                // four-member closure found
                                                                                                                                                // MMG[frag1rna8][frag1rna12] not positive, so that
                                                                                                                                                // entry cannot be 1.
                                                                                                                                                if
                                                                                                                                                (
                                                                                                                                                 ((MB.MMG[frag1rna13][frag1rna12] == 1) && ((MB.MMG[frag1rna13][frag1rna13] == 6) || (MB.MMG[frag1rna13][frag1rna13] == 7))) || ((MB.MMG[frag1rna13][frag1rna12] == 1) && ((MB.MMG[frag1rna13][frag1rna13] == 116) || (MB.MMG[frag1rna13][frag1rna13] == 117))))
                                                                                                                                                {
                                                                                                                                                    // frag1rna13 must differ from frag1rna12 and
                                                                                                                                                    // frag1rna11, so ring two does not step back onto
                                                                                                                                                    // its own previous two members.
                                                                                                                                                    if (MB.RCC[frag1rna13] != 0) if ((frag1rna12 != frag1rna13) && (frag1rna13 != frag1rna11))
                                                                                                                                                        {
                                                                                                                                                            // Fourth ring-two member, the last before closing on
                                                                                                                                                            // frag1rna8, found with the 2-or-rewritten-1
                                                                                                                                                            // pairing. Ring two's tests thus run: entry 1,
                                                                                                                                                            // pairing, entry 1, pairing, then any positive entry
                                                                                                                                                            // back to frag1rna8.
                                                                                                                                                            for (int frag1rna14 = 0; frag1rna14 < MB.NN; ++frag1rna14)
                                                                                                                                                            {
                                                                                                                                                                // The entry read is MMG[frag1rna14][frag1rna13]. On
                                                                                                                                                                // a six-member match it and its mirror are both set
                                                                                                                                                                // to 1.
                                                                                                                                                                if
                                                                                                                                                                (
                                                                                                                                                                 ((MB.MMG[frag1rna14][frag1rna13] == 2) && ((MB.MMG[frag1rna14][frag1rna14] == 6) || (MB.MMG[frag1rna14][frag1rna14] == 7))) || ((MB.MMG[frag1rna14][frag1rna13] == 1) && ((MB.MMG[frag1rna14][frag1rna14] == 116) || (MB.MMG[frag1rna14][frag1rna14] == 117))))
                                                                                                                                                                {
                                                                                                                                                                    // frag1rna14 must differ from frag1rna13 and
                                                                                                                                                                    // frag1rna12; the closing test next also keeps it
                                                                                                                                                                    // apart from frag1rna8.
                                                                                                                                                                    if (MB.RCC[frag1rna14] != 0) if ((frag1rna14 != frag1rna13) && (frag1rna14 != frag1rna12))
                                                                                                                                                                        {
                                                                                                                                                                            // Closing test, written as a loop: only the pass
                                                                                                                                                                            // where frag1rna15 equals frag1rna8 can enter. The
                                                                                                                                                                            // first pass that enters runs the whole rewrite and
                                                                                                                                                                            // returns 1 from inside it, so later passes and all
                                                                                                                                                                            // outer loops stop.
                                                                                                                                                                            for (int frag1rna15 = 0; frag1rna15 < MB.NN; ++frag1rna15)
                                                                                                                                                                            {
                                                                                                                                                                                // Entering also needs frag1rna8 to differ from
                                                                                                                                                                                // frag1rna14 and frag1rna13, so the shared index
                                                                                                                                                                                // cannot appear as a ring-two member, and
                                                                                                                                                                                // MMG[frag1rna8][frag1rna14] must be positive.
                                                                                                                                                                                // Example: frag1rna8 equal to 5, frag1rna13 equal to
                                                                                                                                                                                // 9, frag1rna14 equal to 12 and MMG[5][12] equal to
                                                                                                                                                                                // 2 enters on the pass with frag1rna15 equal to 5.
                                                                                                                                                                                if ((frag1rna15 != frag1rna14) && (frag1rna15 != frag1rna13) && (frag1rna15 == frag1rna8) && (MB.MMG[frag1rna8][frag1rna14] > 0))
                                                                                                                                                                                {
                                                                                                                                                                                    //зафиксируем это поведение во всех р нас
                                                                                                                                                                                    if (MB.MMG[frag1rna1][frag1rna1] < 10) MB.MMG[frag1rna1][frag1rna1] += 110;
                                                                                                                                                                                    // Ten indices get the same under-10 plus 110 rewrite
                                                                                                                                                                                    // as in the four-member branch. Afterwards each of
                                                                                                                                                                                    // the ten codes is 116 or 117, because only 6, 7,
                                                                                                                                                                                    // 116 and 117 could reach this point. The 116 and
                                                                                                                                                                                    // 117 tests further down rely on that.
                                                                                                                                                                                    if (MB.MMG[frag1rna2][frag1rna2] < 10) MB.MMG[frag1rna2][frag1rna2] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna5][frag1rna5] < 10) MB.MMG[frag1rna5][frag1rna5] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna6][frag1rna6] < 10) MB.MMG[frag1rna6][frag1rna6] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna7][frag1rna7] < 10) MB.MMG[frag1rna7][frag1rna7] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna8][frag1rna8] < 10) MB.MMG[frag1rna8][frag1rna8] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna11][frag1rna11] < 10) MB.MMG[frag1rna11][frag1rna11] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna12][frag1rna12] < 10) MB.MMG[frag1rna12][frag1rna12] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna13][frag1rna13] < 10) MB.MMG[frag1rna13][frag1rna13] += 110;
                                                                                                                                                                                    if (MB.MMG[frag1rna14][frag1rna14] < 10) MB.MMG[frag1rna14][frag1rna14] += 110;

                                                                                                                                                                                    // Five bonds are set to 1 in both directions: the
                                                                                                                                                                                    // three pairing-tested bonds of ring one and the two
                                                                                                                                                                                    // of ring two. The neighbour counts below only test
                                                                                                                                                                                    // for a positive entry, so turning a 2 into a 1 does
                                                                                                                                                                                    // not change them.
                                                                                                                                                                                    MB.MMG[frag1rna1][frag1rna2] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna6][frag1rna5] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna7][frag1rna8] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna12][frag1rna11] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna13][frag1rna14] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna2][frag1rna1] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna5][frag1rna6] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna8][frag1rna7] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna11][frag1rna12] = 1;
                                                                                                                                                                                    MB.MMG[frag1rna14][frag1rna13] = 1;

                                                                                                                                                                                    //mapping
                                                                                                                                                                                    int frag1coo1 = 0;
                                                                                                                                                                                    int frag1coo2 = 0;
                                                                                                                                                                                    int frag1coo5 = 0;
                                                                                                                                                                                    int frag1coo6 = 0;
                                                                                                                                                                                    int frag1coo7 = 0;
                                                                                                                                                                                    int frag1coo8 = 0;
                                                                                                                                                                                    int frag1coo11 = 0;
                                                                                                                                                                                    int frag1coo12 = 0;
                                                                                                                                                                                    int frag1coo13 = 0;
                                                                                                                                                                                    int frag1coo14 = 0;
                                                                                                                                                                                    // Each counter becomes the number of indices h,
                                                                                                                                                                                    // other than the member itself, with a positive
                                                                                                                                                                                    // MMG[h][member], read down that member's column.
                                                                                                                                                                                    // The diagonal is skipped because it holds the code,
                                                                                                                                                                                    // which is positive for every member at this point.
                                                                                                                                                                                    // Example: positive entries in rows frag1rna1 and
                                                                                                                                                                                    // frag1rna5 and one other row of column frag1rna2
                                                                                                                                                                                    // make frag1coo2 equal to 3.
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna1) if (MB.MMG[h][frag1rna1] > 0) { ++frag1coo1; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna2) if (MB.MMG[h][frag1rna2] > 0) { ++frag1coo2; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna5) if (MB.MMG[h][frag1rna5] > 0) { ++frag1coo5; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna6) if (MB.MMG[h][frag1rna6] > 0) { ++frag1coo6; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna7) if (MB.MMG[h][frag1rna7] > 0) { ++frag1coo7; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna8) if (MB.MMG[h][frag1rna8] > 0) { ++frag1coo8; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna11) if (MB.MMG[h][frag1rna11] > 0) { ++frag1coo11; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna12) if (MB.MMG[h][frag1rna12] > 0) { ++frag1coo12; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna13) if (MB.MMG[h][frag1rna13] > 0) { ++frag1coo13; }
                                                                                                                                                                                    }
                                                                                                                                                                                    for (int h = 0; h < MB.NN; ++h)
                                                                                                                                                                                    {
                                                                                                                                                                                        if (h != frag1rna14) if (MB.MMG[h][frag1rna14] > 0) { ++frag1coo14; }
                                                                                                                                                                                    }

                                                                                                                                                                                    //let's check external connections
                                                                                                                                                                                    int frag1ext = 0;
                                                                                                                                                                                    // Counts members whose code is 117 after the
                                                                                                                                                                                    // rewrite, that is, members whose code was 7 or 117
                                                                                                                                                                                    // on entry. Example: entry codes 6, 7, 6, 116, 6, 6,
                                                                                                                                                                                    // 117, 6, 6, 6 become 116, 117, 116, 116, 116, 116,
                                                                                                                                                                                    // 117, 116, 116, 116, so frag1ext is 2. Any nonzero
                                                                                                                                                                                    // count keeps the per-member codes assigned below.
                                                                                                                                                                                    if (MB.MMG[frag1rna1][frag1rna1] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna2][frag1rna2] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna5][frag1rna5] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna6][frag1rna6] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna7][frag1rna7] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna8][frag1rna8] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna11][frag1rna11] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna12][frag1rna12] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna13][frag1rna13] == 117) { ++frag1ext; }
                                                                                                                                                                                    if (MB.MMG[frag1rna14][frag1rna14] == 117) { ++frag1ext; }

                                                                                                                                                                                    //we check possible variants
                                                                                                                                                                                    int frag1all = 0;//general number of external contacts
                                                                                                                                                                                    //let us start from the closed atom number 1
                                                                                                                                                                                    MB.TFNUM[159] += 1; MB.TFC[159] += 1; MB.MMF[frag1rna1][frag1rna1] = 159; MB.MMFN[frag1rna1] = MB.TFC[159]; MB.RCC[frag1rna1] = 0;
                                                                                                                                                                                    // frag1rna1 and frag1rna8 each get code 159 on the
                                                                                                                                                                                    // MB.MMF diagonal. Both tallies for 159 rise by one
                                                                                                                                                                                    // per index, and MB.MMFN takes MB.TFC[159] after the
                                                                                                                                                                                    // rise, so the two get consecutive numbers. Example:
                                                                                                                                                                                    // with MB.TFC[159] at 4, frag1rna1 gets 5 and
                                                                                                                                                                                    // frag1rna8 gets 6. Both get MB.RCC 0 whatever their
                                                                                                                                                                                    // neighbour counts.
                                                                                                                                                                                    MB.TFNUM[159] += 1; MB.TFC[159] += 1; MB.MMF[frag1rna8][frag1rna8] = 159; MB.MMFN[frag1rna8] = MB.TFC[159]; MB.RCC[frag1rna8] = 0;
                                                                                                                                                                                    //an internal part first
                                                                                                                                                                                    if (frag1coo2 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        // A member with exactly two positive column entries
                                                                                                                                                                                        // gets 145 when its code is 116 and 144 when it is
                                                                                                                                                                                        // 117; after the rewrite one of the two always
                                                                                                                                                                                        // applies. Its MB.MMFN is the matching tally after
                                                                                                                                                                                        // the increment. A count other than 2 or 3 leaves
                                                                                                                                                                                        // the member's MB.MMF, MB.MMFN and MB.RCC entries as
                                                                                                                                                                                        // they were.
                                                                                                                                                                                        if (MB.MMG[frag1rna2][frag1rna2] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna2][frag1rna2] = 145; MB.MMFN[frag1rna2] = MB.TFC[145]; MB.RCC[frag1rna2] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        // The 144 increments are never taken back. The reset
                                                                                                                                                                                        // further down runs only when frag1ext is zero, and
                                                                                                                                                                                        // then no member has code 117, so none reaches this
                                                                                                                                                                                        // case.
                                                                                                                                                                                        if (MB.MMG[frag1rna2][frag1rna2] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna2][frag1rna2] = 144; MB.MMFN[frag1rna2] = MB.TFC[144]; MB.RCC[frag1rna2] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    // Three positive column entries give code 146
                                                                                                                                                                                    // whatever the code's form, and each such member
                                                                                                                                                                                    // adds one to frag1all. Example: if frag1coo2 and
                                                                                                                                                                                    // frag1coo12 are 3 and the other six counts are 2,
                                                                                                                                                                                    // frag1all ends at 2.
                                                                                                                                                                                    if (frag1coo2 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna2][frag1rna2] = 146; MB.MMFN[frag1rna2] = MB.TFC[146]; MB.RCC[frag1rna2] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna5. Its count is at least 2:
                                                                                                                                                                                    // MMG[frag1rna2][frag1rna5] was found equal to 1 and
                                                                                                                                                                                    // MMG[frag1rna6][frag1rna5] was set to 1, in two
                                                                                                                                                                                    // distinct rows. The eight member checks are
                                                                                                                                                                                    // separate ifs and counts 2 and 3 exclude each
                                                                                                                                                                                    // other, so each member gets at most one code and
                                                                                                                                                                                    // frag1all ends between 0 and 8.
                                                                                                                                                                                    if (frag1coo5 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        // Example for frag1rna5 with count 2 and code 116:
                                                                                                                                                                                        // MB.TFNUM[145] and MB.TFC[145] rise by one, its
                                                                                                                                                                                        // MB.MMF diagonal becomes 145, MB.MMFN takes the new
                                                                                                                                                                                        // MB.TFC[145], and MB.RCC becomes 0.
                                                                                                                                                                                        if (MB.MMG[frag1rna5][frag1rna5] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna5][frag1rna5] = 145; MB.MMFN[frag1rna5] = MB.TFC[145]; MB.RCC[frag1rna5] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna5][frag1rna5] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna5][frag1rna5] = 144; MB.MMFN[frag1rna5] = MB.TFC[144]; MB.RCC[frag1rna5] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    // Numbers for 146 follow the order of these checks,
                                                                                                                                                                                    // not index order. Example: with MB.TFC[146] at 0,
                                                                                                                                                                                    // if frag1rna2 and frag1rna5 both have count 3,
                                                                                                                                                                                    // frag1rna2 takes number 1 and frag1rna5 takes 2,
                                                                                                                                                                                    // even when frag1rna5 is the lower index.
                                                                                                                                                                                    if (frag1coo5 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna5][frag1rna5] = 146; MB.MMFN[frag1rna5] = MB.TFC[146]; MB.RCC[frag1rna5] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna6, whose count is at least
                                                                                                                                                                                    // 2. MMG[frag1rna5][frag1rna6] was set to 1 and
                                                                                                                                                                                    // MMG[frag1rna7][frag1rna6] was found equal to 1,
                                                                                                                                                                                    // and frag1rna5 and frag1rna7 differ. Example: if
                                                                                                                                                                                    // frag1rna2 and frag1rna5 both took 145 with
                                                                                                                                                                                    // MB.TFC[145] starting at 10, a 145 here gets number
                                                                                                                                                                                    // 13.
                                                                                                                                                                                    if (frag1coo6 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna6][frag1rna6] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna6][frag1rna6] = 145; MB.MMFN[frag1rna6] = MB.TFC[145]; MB.RCC[frag1rna6] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        // A 117 here adds to MB.TFC[144], with the same
                                                                                                                                                                                        // per-member numbering as 145. Because frag1ext is
                                                                                                                                                                                        // then at least 1, these assignments are kept.
                                                                                                                                                                                        if (MB.MMG[frag1rna6][frag1rna6] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna6][frag1rna6] = 144; MB.MMFN[frag1rna6] = MB.TFC[144]; MB.RCC[frag1rna6] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    if (frag1coo6 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna6][frag1rna6] = 146; MB.MMFN[frag1rna6] = MB.TFC[146]; MB.RCC[frag1rna6] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna7, the last ring-one member
                                                                                                                                                                                    // in this sequence. frag1rna1 and frag1rna8 are not
                                                                                                                                                                                    // in the sequence, since they already hold 159.
                                                                                                                                                                                    if (frag1coo7 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna7][frag1rna7] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna7][frag1rna7] = 145; MB.MMFN[frag1rna7] = MB.TFC[145]; MB.RCC[frag1rna7] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna7][frag1rna7] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna7][frag1rna7] = 144; MB.MMFN[frag1rna7] = MB.TFC[144]; MB.RCC[frag1rna7] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    // A count of 3 on frag1rna7 adds to the same
                                                                                                                                                                                    // frag1all as the ring-two members checked next, so
                                                                                                                                                                                    // frag1all does not record which ring its members
                                                                                                                                                                                    // lie in. Example: counts of 3 on frag1rna7 and
                                                                                                                                                                                    // frag1rna13 alone give frag1all equal to 2.
                                                                                                                                                                                    if (frag1coo7 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna7][frag1rna7] = 146; MB.MMFN[frag1rna7] = MB.TFC[146]; MB.RCC[frag1rna7] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Ring-two members follow under the same rule,
                                                                                                                                                                                    // starting with frag1rna11. The check order
                                                                                                                                                                                    // frag1rna2, frag1rna5, frag1rna6, frag1rna7,
                                                                                                                                                                                    // frag1rna11, frag1rna12, frag1rna13, frag1rna14
                                                                                                                                                                                    // fixes the order in which MB.MMFN numbers for each
                                                                                                                                                                                    // code are handed out.
                                                                                                                                                                                    if (frag1coo11 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna11][frag1rna11] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna11][frag1rna11] = 145; MB.MMFN[frag1rna11] = MB.TFC[145]; MB.RCC[frag1rna11] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna11][frag1rna11] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna11][frag1rna11] = 144; MB.MMFN[frag1rna11] = MB.TFC[144]; MB.RCC[frag1rna11] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    // Example for frag1rna11 with count 3, where
                                                                                                                                                                                    // MB.TFC[146] is 1 after frag1rna5 took 146 and
                                                                                                                                                                                    // frag1rna6 and frag1rna7 took none. frag1rna11
                                                                                                                                                                                    // takes MB.MMF 146, MB.MMFN 2 and MB.RCC 0, and
                                                                                                                                                                                    // frag1all rises by one.
                                                                                                                                                                                    if (frag1coo11 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna11][frag1rna11] = 146; MB.MMFN[frag1rna11] = MB.TFC[146]; MB.RCC[frag1rna11] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna12, whose count is at least
                                                                                                                                                                                    // 2. MMG[frag1rna11][frag1rna12] was set to 1 and
                                                                                                                                                                                    // MMG[frag1rna13][frag1rna12] was found equal to 1,
                                                                                                                                                                                    // and frag1rna11 and frag1rna13 differ.
                                                                                                                                                                                    if (frag1coo12 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna12][frag1rna12] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna12][frag1rna12] = 145; MB.MMFN[frag1rna12] = MB.TFC[145]; MB.RCC[frag1rna12] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna12][frag1rna12] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna12][frag1rna12] = 144; MB.MMFN[frag1rna12] = MB.TFC[144]; MB.RCC[frag1rna12] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    if (frag1coo12 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna12][frag1rna12] = 146; MB.MMFN[frag1rna12] = MB.TFC[146]; MB.RCC[frag1rna12] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna13. A member with four or
                                                                                                                                                                                    // more positive column entries falls through both of
                                                                                                                                                                                    // its checks, keeps MB.MMF, MB.MMFN and MB.RCC as
                                                                                                                                                                                    // they were, and adds nothing to frag1all.
                                                                                                                                                                                    if (frag1coo13 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna13][frag1rna13] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna13][frag1rna13] = 145; MB.MMFN[frag1rna13] = MB.TFC[145]; MB.RCC[frag1rna13] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna13][frag1rna13] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna13][frag1rna13] = 144; MB.MMFN[frag1rna13] = MB.TFC[144]; MB.RCC[frag1rna13] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    if (frag1coo13 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna13][frag1rna13] = 146; MB.MMFN[frag1rna13] = MB.TFC[146]; MB.RCC[frag1rna13] = 0;
                                                                                                                                                                                    }
                                                                                                                                                                                    // Same rule for frag1rna14, whose count is at least
                                                                                                                                                                                    // 2. MMG[frag1rna13][frag1rna14] was set to 1 and
                                                                                                                                                                                    // MMG[frag1rna8][frag1rna14] was found positive, and
                                                                                                                                                                                    // frag1rna13 and frag1rna8 differ.
                                                                                                                                                                                    if (frag1coo14 == 2) //one external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        if (MB.MMG[frag1rna14][frag1rna14] == 116)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[145] += 1; MB.TFC[145] += 1; MB.MMF[frag1rna14][frag1rna14] = 145; MB.MMFN[frag1rna14] = MB.TFC[145]; MB.RCC[frag1rna14] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                        if (MB.MMG[frag1rna14][frag1rna14] == 117)
                                                                                                                                                                                        {
                                                                                                                                                                                            MB.TFNUM[144] += 1; MB.TFC[144] += 1; MB.MMF[frag1rna14][frag1rna14] = 144; MB.MMFN[frag1rna14] = MB.TFC[144]; MB.RCC[frag1rna14] = 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                    // After this last check, frag1all holds how many of
                                                                                                                                                                                    // the eight members had exactly three positive
                                                                                                                                                                                    // column entries. Example: counts 2, 3, 2, 2, 3, 2,
                                                                                                                                                                                    // 3, 2 in check order give frag1all equal to 3,
                                                                                                                                                                                    // which passes the range test below.
                                                                                                                                                                                    if (frag1coo14 == 3) //two external so a
                                                                                                                                                                                    {
                                                                                                                                                                                        ++frag1all;
                                                                                                                                                                                        MB.TFNUM[146] += 1; MB.TFC[146] += 1; MB.MMF[frag1rna14][frag1rna14] = 146; MB.MMFN[frag1rna14] = MB.TFC[146]; MB.RCC[frag1rna14] = 0;
                                                                                                                                                                                    }


                                                                                                                                                                                    if (frag1all == 0)
                                                                                                                                                                                    {
                                                                                                                                                                                        //it means nothing applies

                                                                                                                                                                                    }
                                                                                                                                                                                    // The per-member codes are replaced only when no
                                                                                                                                                                                    // member has code 117 and one to three members had
                                                                                                                                                                                    // count 3. The tally arithmetic right after takes
                                                                                                                                                                                    // back this call's increments: frag1all from 146, 2
                                                                                                                                                                                    // from 159 and 8 minus frag1all from 145. That last
                                                                                                                                                                                    // figure equals the earlier 145 increments when each
                                                                                                                                                                                    // of the eight had a count of 2 or 3. Example:
                                                                                                                                                                                    // frag1all equal to 2 removes 2 from 146, 2 from 159
                                                                                                                                                                                    // and 6 from 145.
                                                                                                                                                                                    if ((frag1ext == 0) && ((frag1all < 4) && (frag1all > 0)))
                                                                                                                                                                                    {

                                                                                                                                                                                        //applying
                                                                                                                                                                                        MB.TFNUM[146] = MB.TFNUM[146] - frag1all; MB.TFC[146] = MB.TFC[146] - frag1all; MB.TFNUM[159] = MB.TFNUM[159] - 2; MB.TFC[159] = MB.TFC[159] - 2; MB.TFNUM[145] = MB.TFNUM[145] - (8 - frag1all); MB.TFC[145] = MB.TFC[145] - (8 - frag1all);
                                                                                                                                                                                        // All ten members lose their MB.MMF code, including
                                                                                                                                                                                        // frag1rna1, frag1rna8 and the count-2 members.
                                                                                                                                                                                        // Members coded above keep MB.RCC at 0, so they stay
                                                                                                                                                                                        // shut out of later searches even without a code. A
                                                                                                                                                                                        // member whose count was neither 2 nor 3 keeps its
                                                                                                                                                                                        // earlier MB.RCC.
                                                                                                                                                                                        MB.MMF[frag1rna1][frag1rna1] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna2][frag1rna2] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna5][frag1rna5] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna6][frag1rna6] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna7][frag1rna7] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna8][frag1rna8] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna11][frag1rna11] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna12][frag1rna12] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna13][frag1rna13] = 0;
                                                                                                                                                                                        MB.MMF[frag1rna14][frag1rna14] = 0;
                                                                                                                                                                                        // MB.MMFN is cleared alongside MB.MMF, so no member
                                                                                                                                                                                        // keeps a number taken from the tallies just
                                                                                                                                                                                        // reduced. Only the count-3 members get numbers back
                                                                                                                                                                                        // below.
                                                                                                                                                                                        MB.MMFN[frag1rna1] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna2] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna5] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna6] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna7] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna8] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna11] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna12] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna13] = 0;
                                                                                                                                                                                        MB.MMFN[frag1rna14] = 0;

                                                                                                                                                                                        //reapplying again depending on the number of external contacts

                                                                                                                                                                                        //boring case of one external
                                                                                                                                                                                        if (frag1all == 1)
                                                                                                                                                                                        {
                                                                                                                                                                                            // One increment of the 141 tallies for the whole
                                                                                                                                                                                            // ring system, not one per member; the single member
                                                                                                                                                                                            // with count 3 receives that number below. Example:
                                                                                                                                                                                            // with MB.TFC[141] at 7, that member gets MB.MMFN 8.
                                                                                                                                                                                            MB.TFNUM[141] += 1; MB.TFC[141] += 1;
                                                                                                                                                                                        }
                                                                                                                                                                                        //boring case of two external
                                                                                                                                                                                        if (frag1all == 2)
                                                                                                                                                                                        {
                                                                                                                                                                                            // Two members with count 3 share one 142 number.
                                                                                                                                                                                            // Example: MB.TFC[142] goes from 0 to 1, and both
                                                                                                                                                                                            // members get MB.MMFN 1 below.
                                                                                                                                                                                            MB.TFNUM[142] += 1; MB.TFC[142] += 1;
                                                                                                                                                                                        }
                                                                                                                                                                                        //boring case of three external
                                                                                                                                                                                        if (frag1all == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // Three members with count 3 likewise share one 143
                                                                                                                                                                                            // number. Inside this branch frag1all is 1, 2 or 3,
                                                                                                                                                                                            // so exactly one of these three increments runs.
                                                                                                                                                                                            MB.TFNUM[143] += 1; MB.TFC[143] += 1;
                                                                                                                                                                                        }


                                                                                                                                                                                        //reapplying again of the specific atom numbers according to the results
                                                                                                                                                                                        if (frag1coo2 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // A member with count 3 takes the code chosen by
                                                                                                                                                                                            // frag1all and the tally just raised. The frag1all
                                                                                                                                                                                            // tests repeat the choice made above, so code and
                                                                                                                                                                                            // number always match. Count-2 members keep MB.MMF
                                                                                                                                                                                            // and MB.MMFN at 0.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna2][frag1rna2] = 141; MB.MMFN[frag1rna2] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna2][frag1rna2] = 142; MB.MMFN[frag1rna2] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna2][frag1rna2] = 143; MB.MMFN[frag1rna2] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo5 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // When frag1rna2 and frag1rna5 are the two count-3
                                                                                                                                                                                            // members, both end with MB.MMF 142 and the same
                                                                                                                                                                                            // MB.MMFN.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna5][frag1rna5] = 141; MB.MMFN[frag1rna5] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna5][frag1rna5] = 142; MB.MMFN[frag1rna5] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna5][frag1rna5] = 143; MB.MMFN[frag1rna5] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo6 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // frag1rna6 is handled the same way. The order of
                                                                                                                                                                                            // these checks does not affect the numbers, since
                                                                                                                                                                                            // every qualifying member reads the same tally and
                                                                                                                                                                                            // no tally changes in this part.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna6][frag1rna6] = 141; MB.MMFN[frag1rna6] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna6][frag1rna6] = 142; MB.MMFN[frag1rna6] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna6][frag1rna6] = 143; MB.MMFN[frag1rna6] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo7 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna7][frag1rna7] = 141; MB.MMFN[frag1rna7] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna7][frag1rna7] = 142; MB.MMFN[frag1rna7] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna7][frag1rna7] = 143; MB.MMFN[frag1rna7] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo11 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // Ring-two members frag1rna11 to frag1rna14 take the
                                                                                                                                                                                            // same shared code and number as any ring-one member
                                                                                                                                                                                            // with count 3.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna11][frag1rna11] = 141; MB.MMFN[frag1rna11] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna11][frag1rna11] = 142; MB.MMFN[frag1rna11] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna11][frag1rna11] = 143; MB.MMFN[frag1rna11] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo12 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // frag1rna12 always has a count of at least 2, so it
                                                                                                                                                                                            // is among these members only when exactly one more
                                                                                                                                                                                            // positive entry lies in its column.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna12][frag1rna12] = 141; MB.MMFN[frag1rna12] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna12][frag1rna12] = 142; MB.MMFN[frag1rna12] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna12][frag1rna12] = 143; MB.MMFN[frag1rna12] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo13 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna13][frag1rna13] = 141; MB.MMFN[frag1rna13] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna13][frag1rna13] = 142; MB.MMFN[frag1rna13] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna13][frag1rna13] = 143; MB.MMFN[frag1rna13] = MB.TFC[143]; }

                                                                                                                                                                                        }
                                                                                                                                                                                        if (frag1coo14 == 3)
                                                                                                                                                                                        {
                                                                                                                                                                                            // After the last check, exactly frag1all members
                                                                                                                                                                                            // carry 141, 142 or 143, all with one shared
                                                                                                                                                                                            // MB.MMFN. The other members of the match have
                                                                                                                                                                                            // MB.MMF and MB.MMFN at 0.
                                                                                                                                                                                            if (frag1all == 1) { MB.MMF[frag1rna14][frag1rna14] = 141; MB.MMFN[frag1rna14] = MB.TFC[141]; }
                                                                                                                                                                                            if (frag1all == 2) { MB.MMF[frag1rna14][frag1rna14] = 142; MB.MMFN[frag1rna14] = MB.TFC[142]; }
                                                                                                                                                                                            if (frag1all == 3) { MB.MMF[frag1rna14][frag1rna14] = 143; MB.MMFN[frag1rna14] = MB.TFC[143]; }

                                                                                                                                                                                        }


                                                                                                                                                                                    }


                                                                                                                                                    // Reached after either outcome of the frag1ext and
                                                                                                                                                    // frag1all test, so every six-member match returns
                                                                                                                                                    // 1, whether its codes were reset or kept. When
                                                                                                                                                    // kept, frag1rna1 and frag1rna8 hold 159, and each
                                                                                                                                                    // other member holds 145, 144 or 146 according to
                                                                                                                                                    // its count and code, or nothing new.
                                                                                                                                                    return(1);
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
                                                }


                                        }
                                    }
                                }
                            }
                        }


                    }
                }
            }
            // Reached when no ring one closes with a ring two of either size, including when MB.NN
            // is zero. This path writes nothing.
            return (0);
        }

    }
}
