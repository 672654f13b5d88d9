using System;

namespace MB
{
    /// <summary>
    /// Stand-in for the fitted temperature models, which this source does not hold. From the
    /// 298.15 K values Props stores in MB it gives plain estimates at Trefc: the molar volume
    /// grows by a thermal expansion of 0.001 per K, the density is SMW over that volume, and the
    /// solubility parameters follow Hansen's temperature rules. refflag is left aside: what the
    /// fitted models did with it is not known here.
    /// </summary>
    public class Tdep
    {
        public void CalcTdep(double Trefc, bool refflag)
        {
            double dT = Trefc - 298.15;
            double V = MB.SVol * (1.0 + 0.001 * dT);
            double r = MB.SVol / V;
            MB.TVals[0] = MB.SdD * Math.Pow(r, 1.25);
            MB.TVals[1] = MB.SdP * Math.Pow(r, 0.5);
            // Hansen: d(dH)/dT = -dH (1.22e-3 + alpha/2).
            double h = Math.Exp(-1.22e-3 * dT) * Math.Sqrt(r);
            MB.TVals[2] = MB.SdHdo * h;
            MB.TVals[3] = MB.SdHac * h;
            MB.TVals[4] = MB.SMW / V;
            MB.TVals[5] = V;
            // Surface tension in mN/m from the solubility parameters (Beerbower).
            MB.TVals[8] = 0.0715 * Math.Pow(V, 1.0 / 3.0) * (MB.TVals[0] * MB.TVals[0]
                + 0.632 * (MB.TVals[1] * MB.TVals[1] + MB.TVals[2] * MB.TVals[2] + MB.TVals[3] * MB.TVals[3]));
        }
    }
}
