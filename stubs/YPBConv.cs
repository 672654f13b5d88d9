namespace MB
{
    /// <summary>
    /// Stand-in for the conversion of a repeat unit's groups into the polymer models' own group
    /// numbering, which this source does not hold. Here the polymer groups are the unit's own
    /// groups, numbered as the molecule's.
    /// </summary>
    public class YPBConv
    {
        /// <summary>
        /// Fills MB.TFNUMYPB with the main- plus side-chain count of every group; returns 0, or 1
        /// when the unit has no group.
        /// </summary>
        public int Conv2YPB()
        {
            int total = 0;
            for (int k = 0; k < MB.TF; k++)
            {
                MB.TFNUMYPB[k] = MB.TFNUMa[k] + MB.TFNUMb[k];
                total += MB.TFNUMYPB[k];
            }
            if (total == 0) return 1;
            return 0;
        }
    }
}
