/*
 * Searches MB.MMG for a closed walk through six distinct atoms. Each atom must have diagonal code
 * 116 or 117, a nonzero RCC, an RC of exactly 1.0 and three or four positive entries in its
 * column, and each step must follow an entry equal to 1. The first ring met in loop order is
 * labelled: codes go into the MMF diagonal and numbers into MMFN, TFNUM and TFC advance, its six
 * bonds are marked in MMF, its RCC entries are cleared and 1 is returned. Codes depend on how many
 * atoms have four entries and on whether any has code 117. Otherwise it returns 0 and writes
 * nothing to MB.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Returns 1 after labelling exactly one ring and 0 when none qualifies. A single call
        /// never labels two rings, because it returns from inside the innermost loop. A labelled
        /// ring's atoms all get RCC 0, which every position rejects, so a later call skips them and
        /// can reach another ring. Repeated calls until 0 comes back label rings one at a time,
        /// none twice. A ring that shares an atom with a labelled ring can no longer be found here.
        /// MB.MMG, MB.RC and MB.NN are only read. Writes go to MB.MMF, MB.MMFN, MB.TFC, MB.TFNUM
        /// and MB.RCC.
        /// </summary>
        public int isResC6()
        {
            // Tally of count-4 positions that chooses how the ring is labelled. The bumps made as
            // each count-4 atom is accepted are never undone when the search backs out of a
            // branch, so on their own they can include atoms of walks that were given up. Once a
            // sixth atom passes its checks, the tally is replaced by the sum of the six slot
            // flags, so only the current walk counts. Example: flags 1,0,1,1,0,0 give 3. Each 117
            // atom then takes its own flag off, so a flagged 117 atom in the fourth slot leaves 2.
            int isresc6 = 0;
            // Slots 1 to 6 hold a 0 or 1 flag for ring positions atom1 to atom6, and slot 0 is
            // never read. A flag of 1 means that position's column count was 4. The slot numbers
            // are positions along the walk, not atom indices. Because of that, the pair tests
            // further down, and the numbering given to rings with no flagged atom, depend
            // on where the walk started and which way it went.
            int[] fourNeighbors = new int[7];

            // Sets slots 1 to 6 to 0 before the first start is tried. Every slot is also set to 0
            // again at the top of its own loop for each candidate. So when the six flags are
            // summed, each slot holds the value for the atom now at that position, and none
            // carries over from a candidate that was dropped. Slot 0 keeps the value the array was
            // created with and takes no part in any sum or test.
            for (int n = 1; n < 7; n++)
            {
                fourNeighbors[n] = 0;
            }
            // Tries each index below MB.NN as the first atom, lowest first, and moves on when any
            // check fails or no ring closes from it. A ring can be walked from any of its six
            // atoms and in either direction, twelve walks in all. Only the first one met in this
            // loop order is labelled, because the method returns as soon as one closes, and after
            // that none of the ring's atoms passes the RCC check. With fewer than six indices
            // below MB.NN, six distinct atoms cannot be found, and the method falls through to
            // return 0.
            for (int atom1 = 0; atom1 < MB.NN; atom1++)
            {
                // Slot 1 is cleared for each new start. A previous start with a column count of 4
                // left it at 1, and a start with count 3 never writes it. Without this reset, the
                // old flag would be summed into the next ring's tally and could move that ring
                // into a different labelling branch, for example from code 145 to code 63.
                fourNeighbors[1] = 0;
                // The diagonal entry of MB.MMG is the atom's code, and only 116 and 117 pass. The
                // same check guards all six positions, so a six-atom cycle with any atom of
                // another code is never found here. The two accepted codes are treated alike
                // throughout the walk. They part only once the ring has closed: 117 atoms are then
                // given code 144, and the ring goes to the mixed labelling instead of the
                // flag-count branches.
                if (MB.MMG[atom1][atom1] == 116 || MB.MMG[atom1][atom1] == 117)
                {
                    // Both checks must hold. RC is compared with 1.0 exactly, so a value that is
                    // merely close to 1.0 fails. An RCC of 0 is what labelling writes for every
                    // atom of a finished ring. This check is repeated at each of the six
                    // positions, so it keeps any atom from being put into a second ring by a later
                    // call. An atom whose RCC was already 0 on entry is excluded in the same way,
                    // from every position.
                    if (MB.RCC[atom1] != 0 && MB.RC[atom1] == 1.0)
                    {
                        // Counts the indices whose entry in this atom's column of MB.MMG is
                        // positive. The atom's own diagonal is among them, because its code 116 or
                        // 117 is positive, so the count is one more than the number of positive
                        // off-diagonal entries. Any positive value counts, while a step of the
                        // walk needs an entry equal to exactly 1. Zero and negative entries are
                        // not counted. Example: a column with off-diagonal entries 1, 1 and 2
                        // counts 4, and a column with only two positive entries off the diagonal
                        // counts 3.
                        int count1 = 0;
                        // The scan covers every index below MB.NN, ring member or not, and looks
                        // only at whether each entry is above 0. The count therefore does not
                        // depend on where the walk goes next, or on which atoms have already been
                        // labelled.
                        for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                        {
                            if (MB.MMG[neighbor][atom1] > 0)
                            {
                                count1++;
                            }
                        }
                        // Only counts of 3 and 4 go on, that is two or three positive entries
                        // besides the diagonal. A count of 2 (one other entry) or of 5 or more
                        // rejects this start before any deeper loop runs, and the outer loop moves
                        // to the next index. Every position applies this rule, so no atom with
                        // such a count can appear anywhere in a labelled ring.
                        if (count1 == 4 || count1 == 3)
                        {
                            // A count of 4 sets slot 1, and a count of 3 leaves it at the 0 given
                            // by the reset above. That flag, together with the 116 or 117 code, is
                            // all the labelling later looks at for this atom. The count itself is
                            // not kept once the deeper loops start.
                            if (count1 == 4)
                            {
                                isresc6++;
                                fourNeighbors[1] = 1;
                            }
                            // The second atom is any index whose entry MB.MMG[atom2][atom1], in
                            // the first atom's column, equals 1, tried lowest first. When a
                            // candidate fails any check, or when no walk from it closes, the loop
                            // goes on to the next index. This is how the search backtracks, one
                            // level at a time. An entry of 2 or more counts toward the column
                            // count above but never leads to a next atom. If the first atom's
                            // column holds no entry equal to 1, this loop finds nothing and the
                            // next start is tried.
                            for (int atom2 = 0; atom2 < MB.NN; atom2++)
                            {
                                // Cleared for each candidate. A count-4 flag from a second atom
                                // that was tried and dropped is therefore never summed into a ring
                                // formed with a later candidate in this position.
                                fourNeighbors[2] = 0;
                                // Apart from excluding the first atom, the entry equal to 1 is the
                                // only condition for trying an index here. An index passed over as
                                // a start on an earlier turn of the outer loop can still be tried
                                // in this position, where it meets the same four checks again.
                                if (atom2 != atom1 && MB.MMG[atom2][atom1] == 1)
                                {
                                    // Same code check as for the first atom. A 117 neighbour is
                                    // accepted exactly as a 116 one, so a ring can mix the two
                                    // codes. How such a mix is labelled is decided only after the
                                    // ring closes.
                                    if (MB.MMG[atom2][atom2] == 116 || MB.MMG[atom2][atom2] == 117)
                                    {
                                        // A neighbour that already belongs to a labelled ring has
                                        // RCC 0 and is rejected here. The walk therefore cannot
                                        // run through an earlier ring's atoms, even when the first
                                        // atom is new and its own checks pass.
                                        if (MB.RCC[atom2] != 0 && MB.RC[atom2] == 1.0)
                                        {
                                            // Counted afresh for this atom. Nothing writes to
                                            // MB.MMG during the search, so an atom reached in
                                            // several walks gets the same count each time. The
                                            // repeated scans change only how long the search
                                            // takes, never which ring is found.
                                            int count2 = 0;
                                            for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                                            {
                                                if (MB.MMG[neighbor][atom2] > 0)
                                                {
                                                    count2++;
                                                }
                                            }
                                            // Same 3-or-4 rule as for the start. When it fails,
                                            // only this candidate is dropped: the loop tries the
                                            // next index as the second atom while the first atom
                                            // stays fixed. The outer loop advances only after
                                            // every second-atom candidate has been tried.
                                            if (count2 == 4 || count2 == 3)
                                            {
                                                if (count2 == 4)
                                                {
                                                    isresc6++;
                                                    fourNeighbors[2] = 1;
                                                }
                                                // The third atom follows an entry equal to 1 in the
                                                // second atom's row, MB.MMG[atom2][atom3], whereas
                                                // the second atom was found through the first atom's
                                                // column. The steps to the fourth, fifth and sixth
                                                // atoms also read the previous atom's row. The
                                                // closing check reads the first atom's row at the
                                                // sixth atom's column. Each step thus tests one
                                                // direction of the entry only, and the entry in the
                                                // other direction is never looked at during the
                                                // walk.
                                                for (int atom3 = 0; atom3 < MB.NN; atom3++)
                                                {
                                                    // Cleared per third-atom candidate, as for slot 2,
                                                    // so a count-4 flag from a dropped candidate is
                                                    // never summed into the ring.
                                                    fourNeighbors[3] = 0;
                                                    // Excluding the first two atoms keeps the walk from
                                                    // stepping straight back to atom1 or staying on
                                                    // atom2. Every third atom is therefore a new index,
                                                    // and the first three atoms form a path with no
                                                    // repeats.
                                                    if (atom3 != atom1 && atom3 != atom2 && MB.MMG[atom2][atom3] == 1)
                                                    {
                                                        // Code check for the third atom. As at every depth,
                                                        // a failure skips only this candidate and leaves the
                                                        // first two atoms in place for the next index.
                                                        if (MB.MMG[atom3][atom3] == 116 || MB.MMG[atom3][atom3] == 117)
                                                        {
                                                            if (MB.RCC[atom3] != 0 && MB.RC[atom3] == 1.0)
                                                            {
                                                                // Column count for the third atom. The scan runs for
                                                                // every candidate that gets this far, so an atom
                                                                // adjacent to several second-atom candidates is
                                                                // counted once for each of them, with the same
                                                                // result each time.
                                                                int count3 = 0;
                                                                for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                                                                {
                                                                    if (MB.MMG[neighbor][atom3] > 0)
                                                                    {
                                                                        count3++;
                                                                    }
                                                                }
                                                                // Counts of 3 or 4 are needed again. A count of 2
                                                                // (one positive entry besides the diagonal) or of 5
                                                                // or more drops this third-atom candidate while the
                                                                // first two atoms stay fixed.
                                                                if (count3 == 4 || count3 == 3)
                                                                {
                                                                    if (count3 == 4)
                                                                    {
                                                                        isresc6 = (isresc6 + 1);
                                                                        fourNeighbors[3] = 1;
                                                                    }
                                                                    // The fourth atom follows an entry equal to 1 in the
                                                                    // third atom's row. With three atoms fixed, a
                                                                    // candidate that fails returns control to this loop
                                                                    // only. The third-atom loop advances only after
                                                                    // every index has been tried as fourth atom. The
                                                                    // search therefore visits walks ordered by the first
                                                                    // atom, then the second, and so on, each lowest
                                                                    // index first, and the first closed walk in that
                                                                    // order is the one labelled.
                                                                    for (int atom4 = 0; atom4 < MB.NN; atom4++)
                                                                    {
                                                                        fourNeighbors[4] = 0;
                                                                        // All three earlier atoms are excluded. The walk
                                                                        // therefore cannot close back onto atom1 after three
                                                                        // steps, which would be a three-atom cycle, and
                                                                        // cannot fold back onto atom2 or repeat atom3.
                                                                        if (atom4 != atom2 && atom3 != atom4 && atom4 != atom1 && MB.MMG[atom3][atom4] == 1)
                                                                        {
                                                                            if (MB.MMG[atom4][atom4] == 116 || MB.MMG[atom4][atom4] == 117)
                                                                            {
                                                                                if (MB.RCC[atom4] != 0 && MB.RC[atom4] == 1.0)
                                                                                {
                                                                                    int count4 = 0;
                                                                                    for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                                                                                    {
                                                                                        if (MB.MMG[neighbor][atom4] > 0)
                                                                                        {
                                                                                            count4++;
                                                                                        }
                                                                                    }
                                                                                    // Count rule for the fourth atom. Passing it means
                                                                                    // the atom has two or three positive entries besides
                                                                                    // its diagonal, exactly as at every other position,
                                                                                    // so every atom of a labelled ring meets the same
                                                                                    // bounds.
                                                                                    if (count4 == 4 || count4 == 3)
                                                                                    {
                                                                                        if (count4 == 4)
                                                                                        {
                                                                                            isresc6++;
                                                                                            fourNeighbors[4] = 1;
                                                                                        }
                                                                                        // The fifth atom follows an entry equal to 1 in the
                                                                                        // fourth atom's row. Its slot is set to 0 at the top
                                                                                        // of each pass and to 1 only when its count is 4.
                                                                                        // Slot 5 therefore always matches the candidate
                                                                                        // currently in this position.
                                                                                        for (int atom5 = 0; atom5 < MB.NN; atom5++)
                                                                                        {
                                                                                            fourNeighbors[5] = 0;
                                                                                            // Four exclusions: the fifth atom may not equal any
                                                                                            // atom already on the walk. The walk therefore
                                                                                            // cannot close early into a four-atom cycle at atom1
                                                                                            // or fold back onto atom2, atom3 or atom4.
                                                                                            if (atom3 != atom5 && atom4 != atom5 && atom5 != atom2 && atom5 != atom1 && MB.MMG[atom4][atom5] == 1)
                                                                                            {
                                                                                                if (MB.MMG[atom5][atom5] == 116 || MB.MMG[atom5][atom5] == 117)
                                                                                                {
                                                                                                    if (MB.RCC[atom5] != 0 && MB.RC[atom5] == 1.0)
                                                                                                    {
                                                                                                        int count5 = 0;
                                                                                                        for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                                                                                                        {
                                                                                                            if (MB.MMG[neighbor][atom5] > 0)
                                                                                                            {
                                                                                                                count5++;
                                                                                                            }
                                                                                                        }
                                                                                                        // Count rule for the fifth atom. When it fails, the
                                                                                                        // fifth-atom loop moves to its next index. Only
                                                                                                        // after all indices have been tried there does the
                                                                                                        // fourth-atom loop resume with its next candidate.
                                                                                                        if (count5 == 4 || count5 == 3)
                                                                                                        {
                                                                                                            if (count5 == 4)
                                                                                                            {
                                                                                                                isresc6++;
                                                                                                                fourNeighbors[5] = 1;
                                                                                                            }
                                                                                                            // The sixth atom follows an entry equal to 1 in the
                                                                                                            // fifth atom's row. Whether the ring closes is
                                                                                                            // decided only after this atom passes all its
                                                                                                            // checks. Its column is therefore counted, and its
                                                                                                            // flag set, even for candidates that turn out not to
                                                                                                            // be joined to the first atom.
                                                                                                            for (int atom6 = 0; atom6 < MB.NN; atom6++)
                                                                                                            {
                                                                                                                // Reset before any check. A sixth-atom candidate
                                                                                                                // rejected by the code or RCC check therefore leaves
                                                                                                                // slot 6 at 0 rather than at the previous
                                                                                                                // candidate's value. The slot is read only after a
                                                                                                                // candidate passes every check.
                                                                                                                fourNeighbors[6] = 0;
                                                                                                                // With all five earlier atoms excluded, the six
                                                                                                                // atoms are pairwise distinct. The labelling relies
                                                                                                                // on this: each ring atom is given one code and one
                                                                                                                // number, and the six bonds marked at the end are
                                                                                                                // six different pairs.
                                                                                                                if (atom4 != atom6 && atom6 != atom5 && atom6 != atom3 && atom6 != atom2 && atom6 != atom1 && MB.MMG[atom5][atom6] == 1)
                                                                                                                {
                                                                                                                    if (MB.MMG[atom6][atom6] == 116 || MB.MMG[atom6][atom6] == 117)
                                                                                                                    {
                                                                                                                        if (MB.RCC[atom6] != 0 && MB.RC[atom6] == 1.0)
                                                                                                                        {
                                                                                                                            // Sixth atom's column count, the last of the six
                                                                                                                            // full scans made for one complete walk.
                                                                                                                            int count6 = 0;
                                                                                                                            for (int neighbor = 0; neighbor < MB.NN; neighbor++)
                                                                                                                            {
                                                                                                                                if (MB.MMG[neighbor][atom6] > 0)
                                                                                                                                {
                                                                                                                                    count6++;
                                                                                                                                }
                                                                                                                            }
                                                                                                                            // The last count check. Passing it means all six
                                                                                                                            // positions have counts of 3 or 4. The ring is
                                                                                                                            // labelled only if the closing check below then
                                                                                                                            // finds the first atom joined to the sixth.
                                                                                                                            if (count6 == 4 || count6 == 3)
                                                                                                                            {
                                                                                                                                if (count6 == 4)
                                                                                                                                {
                                                                                                                                    isresc6++;
                                                                                                                                    fourNeighbors[6] = 1;
                                                                                                                                }
                                                                                                                                // Worked example: flags 0,1,0,0,1,0 make the sum 2,
                                                                                                                                // even if abandoned branches had raised the tally to
                                                                                                                                // 7. The sum is taken before the closing check. So
                                                                                                                                // when this sixth atom does not close the ring, the
                                                                                                                                // next sixth-atom candidate recomputes it with its
                                                                                                                                // own slot 6 and the unchanged slots 1 to 5. The
                                                                                                                                // result always lies between 0 and 6.
                                                                                                                                isresc6 = (fourNeighbors[1] + fourNeighbors[2] + fourNeighbors[3] + fourNeighbors[4] + fourNeighbors[5] + fourNeighbors[6]);
                                                                                                                                // Only the pass with closing equal to atom1 can
                                                                                                                                // enter the block, so the loop amounts to one check
                                                                                                                                // of MB.MMG[atom1][atom6]: an entry equal to 1 in
                                                                                                                                // the first atom's row at the sixth atom's column.
                                                                                                                                // When the check fails, the sixth-atom loop moves
                                                                                                                                // on. When it holds, the ring is labelled and the
                                                                                                                                // method returns from inside this loop, leaving
                                                                                                                                // every outer loop unfinished.
                                                                                                                                for (int closing = 0; closing < MB.NN; closing++)
                                                                                                                                {
                                                                                                                                    if (atom1 == closing && MB.MMG[closing][atom6] == 1)
                                                                                                                                    {
                                                                                                                                        // Number of ring atoms with code 117, from 0 to 6. A
                                                                                                                                        // ring of six 117 atoms gives 6 here and, with every
                                                                                                                                        // flag taken off, a tally of 0. Each of its atoms
                                                                                                                                        // then gets code 144 and its own number, and the
                                                                                                                                        // mixed labelling at the end finds no 116 atom to
                                                                                                                                        // label.
                                                                                                                                        int type117Count = 0;
                                                                                                                                        // Each 117 atom gets code 144 and its own number,
                                                                                                                                        // and leaves isresc6, which then counts the flagged
                                                                                                                                        // 116 atoms only.
                                                                                                                                        // The counter is bumped first and its new value
                                                                                                                                        // stored, so two 117 atoms in one ring receive
                                                                                                                                        // consecutive numbers. Example: a counter at 3
                                                                                                                                        // before this ring gives 4 and 5. This happens
                                                                                                                                        // before the ring is classed, and the flag-count
                                                                                                                                        // branches below never overwrite it, because each of
                                                                                                                                        // them requires type117Count to be 0.
                                                                                                                                        if (MB.MMG[atom1][atom1] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[1];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom1][atom1] = 144;
                                                                                                                                            MB.MMFN[atom1] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        // Example: flags 1,1,0,0,1,0, with the second and
                                                                                                                                        // fourth atoms coded 117 and TFC[144] at 7. The
                                                                                                                                        // tally falls from 3 to 2 at the second atom and not
                                                                                                                                        // at the fourth, whose flag is 0. The second atom
                                                                                                                                        // gets number 8, the fourth gets 9, and type117Count
                                                                                                                                        // ends at 2. The ring then goes to the mixed
                                                                                                                                        // labelling with flagged 116 atoms in slots 1 and 5.
                                                                                                                                        if (MB.MMG[atom2][atom2] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[2];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom2][atom2] = 144;
                                                                                                                                            MB.MMFN[atom2] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        if (MB.MMG[atom3][atom3] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[3];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom3][atom3] = 144;
                                                                                                                                            MB.MMFN[atom3] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        if (MB.MMG[atom4][atom4] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[4];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom4][atom4] = 144;
                                                                                                                                            MB.MMFN[atom4] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        if (MB.MMG[atom5][atom5] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[5];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom5][atom5] = 144;
                                                                                                                                            MB.MMFN[atom5] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        if (MB.MMG[atom6][atom6] == 117)
                                                                                                                                        {
                                                                                                                                            type117Count++;
                                                                                                                                            isresc6 -= fourNeighbors[6];
                                                                                                                                            MB.TFC[144]++;
                                                                                                                                            MB.MMF[atom6][atom6] = 144;
                                                                                                                                            MB.MMFN[atom6] = MB.TFC[144];
                                                                                                                                        }
                                                                                                                                        // Exactly one of the seven flag-count branches runs
                                                                                                                                        // when no atom has code 117. Each needs type117Count
                                                                                                                                        // to be 0, and together they test the tally values
                                                                                                                                        // 0, 1, 3, 4, 5, 6 and 2, which cover every sum of
                                                                                                                                        // six 0-or-1 flags. None of these branches changes
                                                                                                                                        // the tally or type117Count, so one cannot open the
                                                                                                                                        // way to another, and their order does not matter.
                                                                                                                                        // When any atom is 117, all seven are skipped and
                                                                                                                                        // only the mixed labelling runs.
                                                                                                                                        if (isresc6 == 0 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            // The total and the running counter for 145 each
                                                                                                                                            // rise by 6.
                                                                                                                                            MB.TFNUM[145] += 6;
                                                                                                                                            // A tally of 0 with no 117 atom means six 116 atoms,
                                                                                                                                            // each with count 3. Every atom of the ring gets
                                                                                                                                            // code 145, written into the diagonal of MB.MMF at
                                                                                                                                            // the same position where MB.MMG keeps the atom's
                                                                                                                                            // code.
                                                                                                                                            MB.MMF[atom1][atom1] = 145;
                                                                                                                                            // Each atom takes the next 145 number in walk order.
                                                                                                                                            // Which atom receives the first depends on where
                                                                                                                                            // the walk started, and which neighbour the second
                                                                                                                                            // depends on the direction the walk took.
                                                                                                                                            MB.MMFN[atom1] = MB.TFC[145] + 1;
                                                                                                                                            MB.MMF[atom2][atom2] = 145;
                                                                                                                                            MB.MMFN[atom2] = MB.TFC[145] + 2;
                                                                                                                                            MB.MMF[atom3][atom3] = 145;
                                                                                                                                            MB.MMFN[atom3] = MB.TFC[145] + 3;
                                                                                                                                            MB.MMF[atom4][atom4] = 145;
                                                                                                                                            MB.MMFN[atom4] = MB.TFC[145] + 4;
                                                                                                                                            MB.MMF[atom5][atom5] = 145;
                                                                                                                                            MB.MMFN[atom5] = MB.TFC[145] + 5;
                                                                                                                                            MB.MMF[atom6][atom6] = 145;
                                                                                                                                            MB.MMFN[atom6] = MB.TFC[145] + 6;
                                                                                                                                            // The six numbers were computed from the counter's
                                                                                                                                            // value before this step, so raising it first would
                                                                                                                                            // shift all of them by 6. Example: with TFC[145] at
                                                                                                                                            // 12, the atoms get 13 to 18 in walk order and the
                                                                                                                                            // counter ends at 18, so the next 145 atom starts at
                                                                                                                                            // 19.
                                                                                                                                            MB.TFC[145] += 6;
                                                                                                                                        }
                                                                                                                                        // A tally of 1 with no 117 atom means exactly one
                                                                                                                                        // atom has count 4. Only that atom gets code 63 and
                                                                                                                                        // a number. The other five keep whatever diagonal
                                                                                                                                        // code in MB.MMF and number in MMFN they had before.
                                                                                                                                        // Their RCC is still cleared and their bonds marked
                                                                                                                                        // at the end, so no later call gives them a code
                                                                                                                                        // here.
                                                                                                                                        if (isresc6 == 1 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            // Both counters rise before the number is given, so
                                                                                                                                            // the flagged atom gets the new value. Example:
                                                                                                                                            // TFC[63] at 4 becomes 5, and the atom's number is
                                                                                                                                            // 5. TFNUM[63] rises by one per ring, which here is
                                                                                                                                            // also one per atom.
                                                                                                                                            MB.TFNUM[63]++;
                                                                                                                                            MB.TFC[63]++;
                                                                                                                                            // Code and number are written under two separate
                                                                                                                                            // checks of the same slot, here and for every later
                                                                                                                                            // slot. A change to one check has to be matched in
                                                                                                                                            // its twin, or an atom could end up with a code and
                                                                                                                                            // no number, or the reverse.
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom1][atom1] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom2][atom2] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom3][atom3] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom4][atom4] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom5][atom5] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom6][atom6] = 63;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[63];
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // A tally of 3 with no 117 atom: the three count-4
                                                                                                                                        // atoms get code 123, and this method gives the
                                                                                                                                        // three count-3 atoms no code. Which slots hold the
                                                                                                                                        // three does not matter here. Unlike the two-flag
                                                                                                                                        // case, their positions around the ring are not
                                                                                                                                        // tested.
                                                                                                                                        if (isresc6 == 3 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            // TFNUM[123] rises by one per ring, not per atom,
                                                                                                                                            // although three atoms are labelled. In the
                                                                                                                                            // zero-flag branch, by contrast, TFNUM[145] rises by
                                                                                                                                            // six for six atoms. All three flagged atoms receive
                                                                                                                                            // the same number, the new value of TFC[123].
                                                                                                                                            // Example: TFC[123] at 0 becomes 1, and all three
                                                                                                                                            // atoms get number 1.
                                                                                                                                            MB.TFNUM[123]++;
                                                                                                                                            MB.TFC[123]++;
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom1][atom1] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom2][atom2] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom3][atom3] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom4][atom4] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom5][atom5] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom6][atom6] = 123;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[123];
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // A tally of 4 with no 117 atom: the four count-4
                                                                                                                                        // atoms get code 124 and one shared number. The two
                                                                                                                                        // count-3 atoms get no code here, whether they sit
                                                                                                                                        // next to each other or apart.
                                                                                                                                        if (isresc6 == 4 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            // Example: with TFC[124] at 2 before this ring,
                                                                                                                                            // TFNUM[124] and TFC[124] each rise by one, and all
                                                                                                                                            // four flagged atoms receive number 3.
                                                                                                                                            MB.TFNUM[124]++;
                                                                                                                                            MB.TFC[124]++;
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom1][atom1] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom2][atom2] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom3][atom3] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom4][atom4] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom5][atom5] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom6][atom6] = 124;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[124];
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // A tally of 5 with no 117 atom: five atoms get code
                                                                                                                                        // 125 and one shared number. The single count-3 atom
                                                                                                                                        // gets no code from this method, wherever it sits in
                                                                                                                                        // the walk.
                                                                                                                                        if (isresc6 == 5 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            MB.TFNUM[125]++;
                                                                                                                                            MB.TFC[125]++;
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom1][atom1] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom2][atom2] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom3][atom3] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom4][atom4] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom5][atom5] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMF[atom6][atom6] = 125;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[125];
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // A tally of 6 with no 117 atom means every slot is
                                                                                                                                        // 1, so no slot check is needed and all six atoms
                                                                                                                                        // get code 126. Both counters rise once for the
                                                                                                                                        // ring, and the six atoms share the one new number.
                                                                                                                                        if (isresc6 == 6 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            MB.TFNUM[126]++;
                                                                                                                                            MB.TFC[126]++;
                                                                                                                                            // Example: with TFC[126] at 0, every atom of the
                                                                                                                                            // first such ring gets number 1, and every atom of
                                                                                                                                            // the second such ring gets number 2.
                                                                                                                                            MB.MMF[atom1][atom1] = 126;
                                                                                                                                            MB.MMFN[atom1] = MB.TFC[126];
                                                                                                                                            MB.MMF[atom2][atom2] = 126;
                                                                                                                                            MB.MMFN[atom2] = MB.TFC[126];
                                                                                                                                            MB.MMF[atom3][atom3] = 126;
                                                                                                                                            MB.MMFN[atom3] = MB.TFC[126];
                                                                                                                                            MB.MMF[atom4][atom4] = 126;
                                                                                                                                            MB.MMFN[atom4] = MB.TFC[126];
                                                                                                                                            MB.MMF[atom5][atom5] = 126;
                                                                                                                                            MB.MMFN[atom5] = MB.TFC[126];
                                                                                                                                            MB.MMF[atom6][atom6] = 126;
                                                                                                                                            MB.MMFN[atom6] = MB.TFC[126];
                                                                                                                                        }
                                                                                                                                        // A tally of 2 with no 117 atom: the code depends on
                                                                                                                                        // how far apart the two count-4 atoms are around the
                                                                                                                                        // ring. The fifteen checks below cover each of the
                                                                                                                                        // fifteen unordered pairs of slots once: six
                                                                                                                                        // adjacent pairs for 65, six pairs two steps apart
                                                                                                                                        // for 66 and three opposite pairs for 67. Exactly
                                                                                                                                        // one check therefore matches, and the counters of
                                                                                                                                        // one code rise by one. Which check fires depends on
                                                                                                                                        // the slot numbers, but the code it gives depends
                                                                                                                                        // only on the distance between the two atoms.
                                                                                                                                        if (isresc6 == 2 && type117Count == 0)
                                                                                                                                        {
                                                                                                                                            // Records which group matched: 1 for 65, 2 for 66, 3
                                                                                                                                            // for 67. Because exactly one check matches, it is
                                                                                                                                            // set once and is never still 0 when the atoms are
                                                                                                                                            // labelled.
                                                                                                                                            int pairKind = 0;
                                                                                                                                            // Adjacent pairs: slots that differ by one, plus
                                                                                                                                            // slot 6 with slot 1. Those two are neighbours
                                                                                                                                            // because the ring closes from the sixth atom back
                                                                                                                                            // to the first.
                                                                                                                                            if (fourNeighbors[1] == 1 && fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1 && fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1 && fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1 && fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1 && fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            // The wrap-around adjacent pair. Example: count-4
                                                                                                                                            // atoms in slots 6 and 1 give code 65, just as
                                                                                                                                            // count-4 atoms in slots 3 and 4 would.
                                                                                                                                            if ((fourNeighbors[6] == 1) && (fourNeighbors[1] == 1))
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[65] += 1;
                                                                                                                                                pairKind = 1;
                                                                                                                                                MB.TFC[65] += 1;
                                                                                                                                            }
                                                                                                                                            // Pairs two steps apart: 1 and 3, 1 and 5, 2 and 4,
                                                                                                                                            // 2 and 6, 3 and 5, 4 and 6. The pairs 1 and 5, and
                                                                                                                                            // 2 and 6, are two steps apart across the closing
                                                                                                                                            // bond.
                                                                                                                                            if (fourNeighbors[1] == 1 && fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[1] == 1 && fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1 && fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1 && fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1 && fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1 && fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[66] += 1;
                                                                                                                                                pairKind = 2;
                                                                                                                                                MB.TFC[66] += 1;
                                                                                                                                            }
                                                                                                                                            // Opposite pairs, three steps apart in either
                                                                                                                                            // direction: 3 and 6, 2 and 5, 1 and 4. Example:
                                                                                                                                            // flags at slots 2 and 5 match only the check after
                                                                                                                                            // this one and give code 67.
                                                                                                                                            if ((fourNeighbors[6] == 1) && (fourNeighbors[3] == 1))
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[67] += 1;
                                                                                                                                                pairKind = 3;
                                                                                                                                                MB.TFC[67] += 1;
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1 && fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[67] += 1;
                                                                                                                                                pairKind = 3;
                                                                                                                                                MB.TFC[67] += 1;
                                                                                                                                            }
                                                                                                                                            // Example: flags at slots 1 and 4 with TFC[67] at 2
                                                                                                                                            // raise it to 3. Both atoms later get code 67 and
                                                                                                                                            // number 3.
                                                                                                                                            if (fourNeighbors[4] == 1 && fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFNUM[67] += 1;
                                                                                                                                                pairKind = 3;
                                                                                                                                                MB.TFC[67] += 1;
                                                                                                                                            }
                                                                                                                                            // Each flagged atom takes the code of the group that
                                                                                                                                            // matched; an unflagged atom gets neither code nor
                                                                                                                                            // number here. The three pairKind checks inside are
                                                                                                                                            // exclusive, since pairKind holds one value.
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom1][atom1] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom1][atom1] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom1][atom1] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            // The number is the matched code's counter after its
                                                                                                                                            // rise, so both flagged atoms of the ring share it.
                                                                                                                                            // Example: adjacent flags with TFC[65] raised from 7
                                                                                                                                            // to 8 give both atoms number 8.
                                                                                                                                            if (fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom1] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom1] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom1] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            // Slot 2 uses the same mapping from pairKind to
                                                                                                                                            // code, and its number block below uses the same
                                                                                                                                            // mapping to a counter. The two blocks must name the
                                                                                                                                            // same code for each pairKind value.
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom2][atom2] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom2][atom2] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom2][atom2] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom2] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom2] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom2] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom3][atom3] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom3][atom3] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom3][atom3] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom3] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom3] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom3] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom4][atom4] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom4][atom4] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom4][atom4] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom4] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom4] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom4] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom5][atom5] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom5][atom5] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom5][atom5] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom5] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom5] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom5] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            // Slot 6 is the last. After it, the two count-4
                                                                                                                                            // atoms carry the same code and number, and the four
                                                                                                                                            // count-3 atoms carry none from this method.
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom6][atom6] = 65;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom6][atom6] = 66;
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMF[atom6][atom6] = 67;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            if (fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                if (pairKind == 1)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom6] = MB.TFC[65];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 2)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom6] = MB.TFC[66];
                                                                                                                                                }
                                                                                                                                                if (pairKind == 3)
                                                                                                                                                {
                                                                                                                                                    MB.MMFN[atom6] = MB.TFC[67];
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // Entered whenever at least one atom has code 117,
                                                                                                                                        // whatever the flags. Together with the 144 labels
                                                                                                                                        // above, the blocks below give every atom of the
                                                                                                                                        // ring a code and its own number. Unlike the
                                                                                                                                        // flag-count branches, no atom is left unlabelled.
                                                                                                                                        if (type117Count > 0)
                                                                                                                                        {
                                                                                                                                            // Totals for the three codes in this branch.
                                                                                                                                            // Example: a ring with two unflagged 117 atoms and
                                                                                                                                            // one flagged 116 atom has type117Count 2 and
                                                                                                                                            // isresc6 1. The total for 144 rises by 2, the total
                                                                                                                                            // for 146 by 1, and the total for 145 by 6 - 2 - 1 =
                                                                                                                                            // 3, so the three additions cover all six atoms. A
                                                                                                                                            // flagged 117 atom was taken off isresc6 above, so
                                                                                                                                            // it counts under 144 only.
                                                                                                                                            MB.TFNUM[144] += type117Count;
                                                                                                                                            MB.TFNUM[146] += isresc6;
                                                                                                                                            MB.TFNUM[145] += 6 - type117Count - isresc6;
                                                                                                                                            // A 116 atom with count 4 gets code 146, and a 116
                                                                                                                                            // atom with count 3 gets 145, each with its own
                                                                                                                                            // number; the counter is raised first. Both checks
                                                                                                                                            // need code 116, so a 117 atom, already given 144,
                                                                                                                                            // passes neither and keeps that label.
                                                                                                                                            if (MB.MMG[atom1][atom1] == 116 && fourNeighbors[1] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom1][atom1] = 146;
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            // Here code 145 is counted one atom at a time,
                                                                                                                                            // unlike the all-116 branch, which raises TFC[145]
                                                                                                                                            // by 6 in one step. Both ways leave the counter at
                                                                                                                                            // the last number given.
                                                                                                                                            if (MB.MMG[atom1][atom1] == 116 && fourNeighbors[1] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom1][atom1] = 145;
                                                                                                                                                MB.MMFN[atom1] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom2][atom2] == 116 && fourNeighbors[2] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom2][atom2] = 146;
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom2][atom2] == 116 && fourNeighbors[2] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom2][atom2] = 145;
                                                                                                                                                MB.MMFN[atom2] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                            // Example: with TFC[146] at 0 and flagged 116 atoms
                                                                                                                                            // in slots 3 and 5, the third atom gets number 1 and
                                                                                                                                            // the fifth gets number 2.
                                                                                                                                            if (MB.MMG[atom3][atom3] == 116 && fourNeighbors[3] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom3][atom3] = 146;
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom3][atom3] == 116 && fourNeighbors[3] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom3][atom3] = 145;
                                                                                                                                                MB.MMFN[atom3] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom4][atom4] == 116 && fourNeighbors[4] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom4][atom4] = 146;
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom4][atom4] == 116 && fourNeighbors[4] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom4][atom4] = 145;
                                                                                                                                                MB.MMFN[atom4] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom5][atom5] == 116 && fourNeighbors[5] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom5][atom5] = 146;
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom5][atom5] == 116 && fourNeighbors[5] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom5][atom5] = 145;
                                                                                                                                                MB.MMFN[atom5] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                            if (MB.MMG[atom6][atom6] == 116 && fourNeighbors[6] == 1)
                                                                                                                                            {
                                                                                                                                                MB.TFC[146]++;
                                                                                                                                                MB.MMF[atom6][atom6] = 146;
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[146];
                                                                                                                                            }
                                                                                                                                            // Last of the six slots. After it, every atom of the
                                                                                                                                            // ring carries 144, 145 or 146. For each of the
                                                                                                                                            // three codes, TFC has risen by exactly as much as
                                                                                                                                            // TFNUM did.
                                                                                                                                            if (MB.MMG[atom6][atom6] == 116 && fourNeighbors[6] == 0)
                                                                                                                                            {
                                                                                                                                                MB.TFC[145]++;
                                                                                                                                                MB.MMF[atom6][atom6] = 145;
                                                                                                                                                MB.MMFN[atom6] = MB.TFC[145];
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // Clearing RCC for all six atoms makes each of them
                                                                                                                                        // fail the RCC check at every position, so no later
                                                                                                                                        // call can start from them, pass through them or
                                                                                                                                        // close on them. This also applies to atoms that got
                                                                                                                                        // no code in the one- to five-flag branches, and it
                                                                                                                                        // blocks any other six-atom cycle that shares one of
                                                                                                                                        // these atoms.
                                                                                                                                        MB.RCC[atom1] = 0;
                                                                                                                                        MB.RCC[atom2] = 0;
                                                                                                                                        MB.RCC[atom3] = 0;
                                                                                                                                        MB.RCC[atom4] = 0;
                                                                                                                                        MB.RCC[atom5] = 0;
                                                                                                                                        MB.RCC[atom6] = 0;
                                                                                                                                        // Marks the six ring bonds in MB.MMF with 1, in both
                                                                                                                                        // directions, for each pair of neighbours in walk
                                                                                                                                        // order. Only off-diagonal entries are written, so
                                                                                                                                        // the codes just placed on the diagonal are
                                                                                                                                        // untouched, and other entries in these rows keep
                                                                                                                                        // their values.
                                                                                                                                        MB.MMF[atom1][atom2] = 1;
                                                                                                                                        MB.MMF[atom2][atom1] = 1;
                                                                                                                                        MB.MMF[atom3][atom2] = 1;
                                                                                                                                        MB.MMF[atom2][atom3] = 1;
                                                                                                                                        MB.MMF[atom3][atom4] = 1;
                                                                                                                                        MB.MMF[atom4][atom3] = 1;
                                                                                                                                        MB.MMF[atom5][atom4] = 1;
                                                                                                                                        MB.MMF[atom4][atom5] = 1;
                                                                                                                                        MB.MMF[atom5][atom6] = 1;
                                                                                                                                        MB.MMF[atom6][atom5] = 1;
                                                                                                                                        // The closing bond, between the first and sixth
                                                                                                                                        // atoms, is marked like the other five. The marks
                                                                                                                                        // therefore cover the whole ring, whichever atom the
                                                                                                                                        // walk started from.
                                                                                                                                        MB.MMF[atom1][atom6] = 1;
                                                                                                                                        MB.MMF[atom6][atom1] = 1;
                                                                                                                                        // Returning here ends all seven loops at once, so
                                                                                                                                        // the rest of this start and every later start are
                                                                                                                                        // not searched in this call. Everything written for
                                                                                                                                        // the ring happens just before this point.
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
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when no start led to a walk that closed. The walk uses only local
            // variables, so nothing in MB is written before a ring closes. On this path every
            // shared array is therefore as it was on entry.
            return 0;
        }
    }
}
