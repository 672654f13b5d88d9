/*
 * Computes a tab-separated list of estimated properties for the structure in MB's matrices and
 * returns a string that starts with "Poly", "OK" or "Failed". MyProperties drives the run.
 * AddHydrogen appends implicit hydrogens after the heavy-atom block of MB.MM. MakeMM then copies
 * the first PropNN atoms, removes code-1 atoms through del_H and shiftCLH, writes the reduced
 * matrix to MB.MMG and calls CheckMCI for the connectivity sums. PropNN is the atom count shared
 * by these helpers and must be set before MakeMM runs. After group analysis, a structure with a
 * code-105 atom tries the polymer path; otherwise, or when the polymer conversion fails, the
 * small-molecule path fills MyResult and serializes it.
 */
using System;

namespace MB
{
    /// <summary>
    /// Turns the molecular graph held in MB into one tab-separated property string. MB.MM is an
    /// atom matrix: the diagonal holds each atom's element or type code, and the off-diagonal
    /// entries hold bond orders. Each call clears result and YMBFinished, so one instance can take
    /// one molecule after another.
    /// </summary>
    public class Props
    {
        /// <summary>
        /// Working atom count. It is loaded from MB.natomsNN before MakeMM, drops by one for each
        /// code-1 atom del_H removes, and bounds every loop in shiftCLH and CheckMCI. It is copied
        /// back into MB.natomsNN after MakeMM.
        /// </summary>
        private int PropNN;
        /// <summary>
        /// Fixed 200-slot output buffer. The small-molecule path writes slots 0 to 57, and all 200
        /// are serialized. This code never writes the later slots, so they print as 0.
        /// </summary>
        private double[] MyResult = new double[200];
        /// <summary>
        /// Set to 1 after a successful molecule pass and cleared at the start of each call, so
        /// start_ana runs for every molecule.
        /// </summary>
        private int YMBFinished;
        /// <summary>
        /// Number of filled MyResult slots. It is emitted after the NProps label; 58 with the
        /// layout written below.
        /// </summary>
        int MyPropNow;
        /// <summary>
        /// Set by MakeMM: 0 when the copy succeeds, 1 when the hydrogen-free count exceeds
        /// MB.MaxAtomYMB, and 2 when any remaining diagonal code is 2, 3, 4, 10, 11, 12 or 13.
        /// </summary>
        private int CanNotRun;
        /// <summary>
        /// Sum over bonded atom pairs of 1/sqrt(degree_i × degree_j), filled by CheckMCI from the
        /// hydrogen-free matrix. It is reported in the output and copied to MB.SMCI.
        /// </summary>
        private double MCI;
        /// <summary>
        /// The same pair sum as MCI, restricted to bonds with at least one end whose code is 9, 17,
        /// 35 or 53 respectively.
        /// </summary>
        private double MCIF, MCICl, MCIBr, MCII;


        /// <summary>
        /// Set to "Failed" at the start of each call and returned unchanged when any early check
        /// fails. The polymer and molecule branches overwrite it.
        /// </summary>
        private string result = "Failed";
        /// <summary>
        /// Trefc is a reference temperature. Values within 1.0 of 298.15 keep the
        /// group-contribution results, and other values trigger the temperature-dependent
        /// recalculation further down. Returns "Failed" when no atoms are present, the size limit
        /// is exceeded, the single-molecule check returns -1, or start_ana returns a code outside 0
        /// to 9.
        /// </summary>
        public string MyProperties(double Trefc)
        {
            int isPoly = 0;
            int i, j, k, l, m;
            result = "Failed";
            YMBFinished = 0;

            // The scan runs before the empty check, so a zero atom count simply skips it. Any atom
            // with diagonal code 105 routes the call to the polymer branch first.
            for (i = 0; i < MB.natomsNN; i++)
            {
                if (MB.MM[i][i] == 105) isPoly = 1;
            }

            if (MB.natomsNN < 1) return result;
            // j keeps the heavy-atom count from before hydrogen filling so it can be restored
            // afterwards.
            j = MB.natomsNN;

            // AddHydrogen raises MB.natomsNN to include appended hydrogens. That total is kept in
            // MB.molno, and natomsNN is then set back to j, so later steps work on the original
            // atoms only.
            AddHydrogen();
            k = MB.natomsNN;
            MB.mol_dirty = 0;
            MB.molno = MB.natomsNN;
            // Extremes reset to sentinel values so that any value recorded after this point
            // replaces them. Both are reported, rounded, in output slots 51 and 52.
            MB.MaxPChr2D = -999.0;
            MB.MinMChr2D = 999.0;
            MB.natomsNN = j;

            PropNN = MB.natomsNN;




            MakeMM();
            // After MakeMM, natomsNN holds the count without code-1 atoms, and the analysis calls
            // below use that count.
            MB.natomsNN = PropNN;

            // The message is written to MB.result, while the string returned here stays "Failed".
            // MakeMM has already skipped CheckMCI in this case.
            if (MB.natomsNN > MB.MaxAtomYMB)
            {
                MB.result = "Max Heavy Atom should be lower than 120";
                return result;
            }

            OtherJob PO = new OtherJob();
            // On -1, the count is restored to j, the value before hydrogen removal, and the call
            // ends with "Failed".
            if (PO.onemolcheckb(MB.natomsNN) == -1)
            {
                MB.natomsNN = j;
                MB.mol_dirty = 0;
                return result;
            }

            l = 0;

            MT2FG PO2 = new MT2FG();
            MMR14 PM3 = new MMR14();


            // YMBFinished was cleared at the top of this call, so start_ana runs on every call.
            // Its return value l must fall in 0 to 9 for either branch to run.
            if (YMBFinished == 0) l = PO2.start_ana(MB.natomsNN);

            // If Conv2YPB returns anything other than 0, control falls through to the
            // small-molecule branch below with the same l.
            if (isPoly == 1 && l >= 0 && l < 10)
            {
                MB.isPEG = PO.checkPEG();
                PO.ConvM_S();
                YPBConv YPBc = new YPBConv();
                if (YPBc.Conv2YPB() == 0)
                {
                    PolyConYPB YPB1 = new PolyConYPB();
                    YPB1.NameMW();
                    double PMW = YPB1.CalcPMW();
                    double PVol = YPB1.CalcPVol18(MB.TFNUMYPB, 0);
                    double PVolMain = YPB1.CalcPVol18(MB.TFNUMYPB, 1);
                    double PVolSide = YPB1.CalcPVol18(MB.TFNUMYPB, 2);
                    // Density is mass over volume, using the whole-chain PMW and PVol.
                    double PDensity = (PMW / PVol);

                    // These helper results are totals, and dividing by PVol turns them into the
                    // reported per-volume values.
                    double PTg_Bic = YPB1.calcTg18(MB.TFNUMYPB) / PVol;
                    double PTg_CT = YPB1.calcTg18CT(MB.TFNUMYPB) / PVol;
                    double PTm = YPB1.Calc_Tm() / PVol;
                    double PRI = YPB1.calcRI18(MB.TFNUMYPB) / PVol;
                    double PCE = YPB1.calcCE18(MB.TFNUMYPB, 0);
                    double PCE_Main = YPB1.calcCE18(MB.TFNUMYPB, 1);
                    double PCE_Side = YPB1.calcCE18(MB.TFNUMYPB, 2);
                    // PST is the fourth power of the parachor per unit volume. For example, a
                    // ratio of 2 gives 16.
                    double PST = Math.Pow(YPB1.Calc_Parachor19() / PVol, 4);
                    double Epsilon = (PRI * PRI - 1.0) / (PRI * PRI + 2.0);
                    // Square root of cohesive energy over volume. The side-chain term uses 0.0
                    // when PVolSide is not positive, which keeps a zero divisor out of the
                    // calculation.
                    double PTot = Math.Sqrt(PCE / PVol);
                    double PTot_Main = Math.Sqrt(PCE_Main / PVolMain);
                    double PTot_Side = (PVolSide > 0) ? Math.Sqrt(PCE_Side / PVolSide) : 0.0;

                    double Pdvdw = YPB1.Calc_dDvdwCE();
                    double Pdfg = YPB1.Calc_dDfgCE();
                    double Pp = YPB1.Calc_dPCE();
                    double Ph = YPB1.Calc_dHCE();
                    // PCE is split into dispersive, polar and hydrogen-bond parts in proportion to
                    // these four helper terms. For example, with Pdvdw=2, Pdfg=1, Pp=1 and Ph=0,
                    // the sum is 4, so dD=0.75·PCE, dP=0.25·PCE and dH=0. A zero sum makes the
                    // doubles NaN or infinite, and those values go into the string.
                    double SumCE4D = Pdvdw + Pdfg + Pp + Ph;

                    double dD = PCE * (Pdvdw + Pdfg) / SumCE4D;
                    double dP = PCE * (Pp) / SumCE4D;
                    double dH = PCE * (Ph) / SumCE4D;

                    // Each part becomes a parameter with the same square root of energy over
                    // volume that PTot uses.
                    double PdD = Math.Sqrt(dD / PVol);
                    double PdP = Math.Sqrt(dP / PVol);
                    double PdH = Math.Sqrt(dH / PVol);

                    double PTg_BicD = Math.Sqrt(PTg_Bic);

                    double dFD = PTg_Bic * PVol * (Pdvdw + Pdfg) / SumCE4D;
                    double dFP = PTg_Bic * PVol * (Pp) / SumCE4D;
                    double dFH = PTg_Bic * PVol * (Ph) / SumCE4D;

                    double Pfd = Math.Sqrt(dFD / PVol);
                    double Pfp = Math.Sqrt(dFP / PVol);
                    double Pfh = Math.Sqrt(dFH / PVol);

                    double AA = YPB1.Calc_ED();
                    double BB = YPB1.Calc_EA();
                    // Fitted linear combination of the parameters and volume. It is divided by
                    // PVol on the next line and reported as PEpsilon.
                    double EEpp = 1.5312824281472 * PdD + 3.5405073539666 * PdP + 23.1481144012804 * PdH - 3.37211084792952 * PTot_Main - 2.7183627817402 * PTot_Side + 2.98134451591491 * PVol + 0.0623652335060603;
                    EEpp /= PVol;
                    // Fitted combination including a quadratic PTot_Main term, reported as PLnPO2.
                    double LGPO2 = 2.0035 * PTot_Main - 0.006 * PTot_Side - 0.7926 * PdD - 0.2544 * PdP - 0.2753 * PdH + 0.0039 * AA + 0.0463 * BB - 0.0472 * PTot_Main * PTot_Main;

                    string FGString = "";
                    // Builds "name;count," entries for each nonzero group count. This loop starts
                    // at index 1, while the small-molecule listing starts at 0.
                    for (k = 1; k < MB.TF; k++)
                    {
                        if (MB.TFNUM[k] != 0)
                            FGString += MB.MS[k] + ";" + MB.TFNUM[k].ToString() + ",";
                    }


                    // Polymer output uses key=value fields. The PTg field carries PTg_CT, and the
                    // string ends with the formula from PO.get_formula3.
                    result = "Poly" + "\t" + "PMW=" + PMW.ToString() + "\t" + "PVol=" + PVol.ToString() + "\t" + "PdD=" + PdD.ToString()
                                 + "\t" + "PdP=" + PdP.ToString()  + "\t" + "PdH=" + PdH.ToString()
                                 + "\t" + "PVolMain=" + PVolMain.ToString() + "\t" + "PVolSide=" + PVolSide.ToString()
                                 + "\t" + "PRI=" + PRI.ToString() + "\t" + "PED=" + AA.ToString() + "\t" + "PEA=" + BB.ToString()
                                 + "\t" + "PTg=" + PTg_CT.ToString() + "\t" + "PTot=" + PTot.ToString() + "\t" + "PDensity=" + PDensity.ToString()
                                 + "\t" + "PTot=" + PTot.ToString() + "\t" + "PCE=" + PCE.ToString() + "\t" + "PST=" + PST.ToString()
                                 + "\t" + "PEpsilon=" + EEpp.ToString() + "\t" + "PLnPO2=" + LGPO2.ToString()
                                 + "\t" + "FGList=" + FGString
                                 + "\t" + "Formula=" + PO.get_formula3(MB.natomsNN, PO.H_count(), MB.MMG);

                    return result;
                }
            }

            // Small-molecule path, also reached by a code-105 structure whose polymer conversion
            // did not return 0.
            if (l >= 0 && l < 10)
            {
                // Marks the molecule as processed. The flag is cleared again at the start of the
                // next call.
                YMBFinished = 1;
                j = PO.HA_count();
                double YMW = PO.MW_calc();
                int d = PO.H_count();

                string A1 = PO.get_formula3(MB.natomsNN, d, MB.MMG);

                double Syn = 0.0;
                // Syn sums the Ntype counts at eleven indices (index 1 is not among them) and
                // divides many of the quantities below. When it is 0, those ratios become infinite
                // or NaN.
                Syn = MB.Ntype[6] + MB.Ntype[5] + MB.Ntype[35] + MB.Ntype[17] + MB.Ntype[9] + MB.Ntype[53]
                    + MB.Ntype[7] + MB.Ntype[8] + MB.Ntype[15] + MB.Ntype[16] + MB.Ntype[14];
                // Percentage of the counted atoms covered by the summed MB.Syn* values. For
                // example, Syn=10 and a sum of 5 gives 50.
                double SynDegN = (MB.SynC + MB.SynB + MB.SynBr + MB.SynCl + MB.SynF + MB.SynI + MB.SynN + MB.SynO + MB.SynP + MB.SynS + MB.SynSi) * 100.0 / Syn;

                double HyperBranch = 0.0;
                // HyperBranch is non-zero only when every listed count matches. It is then
                // 1000/YMW; for example, YMW=100 gives 10.
                if (MB.Ntype[6] < 5 && MB.Ntype[35] == 0 && MB.Ntype[17] == 0 && MB.Ntype[9] == 0 && MB.Ntype[53] == 0
                        && MB.Ntype[7] == 0 && MB.Ntype[8] == 2 && MB.Ntype[15] == 0 && MB.Ntype[16] == 0 && MB.Ntype[14] == 0 && MB.Ntype[5] == 0
                        && MB.TFNUM[35] == 1 && MB.TFNUM[6] != 2)
                    HyperBranch = 1000.0 / YMW;



                double SynDeg = Math.Sqrt(Syn / 100.0);


                double HalBond = MB.TFNUM[27] + MB.TFNUM[28] + MB.TFNUM[29] + MB.TFNUM[35] + MB.TFNUM[38] + MB.TFNUM[39]
                    + MB.TFNUM[40] + MB.TFNUM[51] + MB.TFNUM[53]
                    + MB.TFNUM[54] + MB.TFNUM[61] + MB.TFNUM[64] + MB.TFNUM[87] + MB.TFNUM[99]
                    + MB.TFNUM[117] + MB.TFNUM[121] + MB.TFNUM[147] + MB.TFNUM[152] + MB.TFNUM[163] + MB.TFNUM[164];

                double HB2 = MB.Ntype[7] + MB.Ntype[8];

                double WilSum = PM3.CalcSD(MB.TFNUM);
                double WilWater=PM3.CalcWD(MB.TFNUM);
                double WilF = PM3.CalcFD(MB.TFNUM);
                double WilCl=PM3.CalcClD(MB.TFNUM);
                // The four group-derived factors are multiplied into one descriptor that is passed
                // to most of the estimators below.
                double WilSDWDFDClD = WilSum * WilWater * WilF * WilCl;

                double WilMHACF = PM3.CalcHAC(MB.Ntype[7], MB.Ntype[8], MB.Ntype[15], MB.Ntype[16], MB.Ntype[14], MB.Ntype[35], MB.Ntype[17], MB.Ntype[9], MB.Ntype[53]);

                double WilPaPa1 = PM3.CalcPaPa1(MB.TFNUM);
                double WilPaPa2=PM3.CalcPaPa2(MB.TFNUM);
                // Product of the two PaPa factors. It is passed to the estimators and also stored
                // on MB.WilPaPa.
                double WilPaPaCarb=WilPaPa1 * WilPaPa2;
                MB.WilPaPa = WilPaPaCarb;


                double Tbr, PcAtm, blIMR3;


                Tbr = 0.0;
                PcAtm = 0.0;
                blIMR3 = 0.0;
                // blIMR3 is the group-contribution volume. The ring counts are passed per counted
                // atom.
                blIMR3 = PM3.calcVol14CTGA(MB.TFNUM, HyperBranch, MB.Ring2P / Syn, MB.Ring34 / Syn);

                double SemiA = 0.0;
                SemiA = PM3.calcArea14CTGA(MB.TFNUM, HyperBranch, MB.Ring2P / Syn, MB.Ring34 / Syn);

                double SemiB = 0.0;
                // SemiB divides the surface area by the area of a sphere of equal volume, with
                // 12.56 standing for 4π. For example, blIMR3=100 gives (3·100/12.56)^(2/3) ≈ 8.29
                // and a sphere area of ≈ 104.1, so SemiA=150 yields SemiB ≈ 1.44.
                SemiB = SemiA / (12.56 * (Math.Pow((3.0 * blIMR3 / 12.56), 2.0 / 3.0)));
                // The estimator's result is divided by the square root of the volume, giving a
                // parameter with units of square-root energy per volume.
                double dD = PM3.calcdD14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / Math.Sqrt(blIMR3);
                double dP, dH, dHdoc, dHacc;
                // When MB.HCnum equals MB.totalFG, the polar and hydrogen-bond parts are not
                // estimated and are set to the 0.1 floor.
                if (MB.HCnum == MB.totalFG)
                {
                    dP = 0.1;
                    dH = 0.1;
                    dHdoc = 0.1;
                    dHacc = 0.1;
                }
                else
                {
                    dP = PM3.calcdP14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / Math.Sqrt(blIMR3);
                    dH = PM3.calcdH14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / Math.Sqrt(blIMR3);
                    dHdoc = PM3.calcdHdo14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / Math.Sqrt(blIMR3);
                    dHacc = PM3.calcdHac14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / Math.Sqrt(blIMR3);
                }
                // Every polar and hydrogen-bond part is clamped to at least 0.1, so negative
                // estimates never reach the output or the dH root.
                if (dP < 0.1) dP = 0.1;
                if (dH < 0.1) dH = 0.1;
                if (dHdoc < 0.1) dHdoc = 0.1;
                if (dHacc < 0.1) dHacc = 0.1;
                double Main = Math.Sqrt(blIMR3 / 1000.0);
                double AntA = PM3.calcAntA14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double AntB = PM3.calcAntB14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double AntC = PM3.calcAntC14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double Ant1T = PM3.calcAnt1T14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double blIMR5 = PM3.calcBP14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double HoFu = PM3.calcHoFu14CT(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn);

                double MP = PM3.calcMP14GA120(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, HoFu, WilSDWDFDClD, WilMHACF, WilPaPaCarb, SynDegN);
                double MP2 = PM3.calcMP14GA150(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, HoFu, WilSDWDFDClD, WilMHACF, WilPaPaCarb, SynDegN);
                double MP3 = PM3.calcMP14GA200(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, HoFu, WilSDWDFDClD, WilMHACF, WilPaPaCarb, SynDegN);
                double MP4 = PM3.calcMP14GA300(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, HoFu, WilSDWDFDClD, WilMHACF, WilPaPaCarb, SynDegN);
                double MP5 = PM3.calcMP14GA500(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, HoFu, WilSDWDFDClD, WilMHACF, WilPaPaCarb, SynDegN);
                double Tm;
                // All five melting-point fits are computed, and one is chosen by molecular-weight
                // band: below 120, 120–150, 150–200, 200–300, or 300 and up. For example, YMW=180
                // selects MP3.
                if (YMW < 120.0) Tm = MP;
                else if (YMW >= 120.0 && YMW < 150.0) Tm = MP2;
                else if (YMW >= 150.0 && YMW < 200.0) Tm = MP3;
                else if (YMW >= 200.0 && YMW < 300.0) Tm = MP4;
                else Tm = MP5;


                double Tb = PM3.calcHvBP14GA(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double Tc = PM3.calcTc14GA(MB.TFNUM, HyperBranch, SemiB, WilSDWDFDClD, WilMHACF, WilPaPaCarb);

                double PcLog = PM3.calcPc14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                // The estimator returns a base-10 logarithm, so Pc is recovered by exponentiation.
                double Pc = Math.Pow(10.0, PcLog);
                double Vc = PM3.calcVc14GA(MB.TFNUM, HyperBranch, SemiB);
                // As with the solubility parameters, the raw estimate is normalized by blIMR3.
                double RI = PM3.calcRI14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb) / blIMR3;
                double LgPU = PM3.calclogP14GAU(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double LgPL = PM3.calclogP14GAL(MB.TFNUM, HyperBranch, SemiB, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double LgP;
                // The upper fit is used below a molecular weight of 150 and the lower fit at 150
                // or above.
                if (YMW < 150.0) LgP = LgPU;
                else LgP = LgPL;
                double LogHUR = PM3.calcLHenry14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn);


                double Sigma;
                double S1 = PM3.calcS14GA100(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double S2 = PM3.calcS14GA150(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double S3 = PM3.calcS14GA200(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                double S4 = PM3.calcS14GAL200(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, MB.Ring2P / Syn, MB.Ring34 / Syn, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
                // Surface tension comes from four weight-banded fits: below 100, 100–150, 150–200,
                // and 200 and up.
                if (YMW < 100.0) Sigma = S1;
                else if (YMW >= 100.0 && YMW < 150.0) Sigma = S2;
                else if (YMW >= 150.0 && YMW < 200.0) Sigma = S3;
                else Sigma = S4;

                // Ant2RER14 returns a base-10 logarithm, so v1P is a pressure value. It is scaled
                // by 100 when stored.
                double v1P = Math.Pow(10.0, PM3.Ant2RER14(AntB, AntC, Ant1T, SemiB));
                // PaPa equals 9.86923·Pc, the same scaling used for PcAtm below, since 1/0.101325
                // ≈ 9.86923.
                double PaPa = Pc / 0.101325;
                // Critical compressibility form V·P/(R·T), with 82.04 used as the gas constant.
                double PaRT = Vc * PaPa / (Tc * 82.04);


                double OverVol = Math.Sqrt(blIMR3);
                Tbr = 0.0;
                // Per-atom fractions for the same Ntype indices used in Syn. cK uses the hydrogen
                // count d instead.
                double cJ = MB.Ntype[6] / Syn;
                double cK = d / Syn;
                double cL = MB.Ntype[35] / Syn;
                double cM = MB.Ntype[17] / Syn;
                double cN = MB.Ntype[9] / Syn;
                double cO = MB.Ntype[53] / Syn;
                double cP = MB.Ntype[7] / Syn;
                double cQ = MB.Ntype[8] / Syn;
                double cR = MB.Ntype[15] / Syn;
                double cS = MB.Ntype[16] / Syn;
                double cT = MB.Ntype[14] / Syn;
                double cU = MB.Ntype[5] / Syn;
                int OH1 = MB.CT3HB[1];
                int OH2 = MB.CT3HB[2];
                int OH3 = MB.CT3HB[3];
                int OH4 = MB.CT3HB[4];
                double OHrRot = PM3.calcOHR14GA(MB.TFNUM, HyperBranch, SemiB, 1.0 / Syn, cJ, cK, cL, cM, cN, cO, cP, cQ, cR, cS, cT, cU);
                double AbrA = PM3.calcAbraA14b(MB.TFNUM, HyperBranch);
                // Negative estimates are clamped to 0.0 so that the reported values are never
                // below zero.
                if (AbrA < 0) AbrA = 0.0;
                double AbrB = PM3.calcAbraB14b(MB.TFNUM, HyperBranch);
                if (AbrB < 0) AbrB = 0.0;

                // Mass over volume. PXVol2 keeps this group-contribution value for the power-law
                // fits, while PXVol may be replaced in the temperature branch.
                double PXVol = YMW / blIMR3;
                double PXVol2 = YMW / blIMR3;
                double Omega = 0.0;
                // Reduced boiling temperature, with blIMR5 (the boiling-point estimate) divided by
                // Tc.
                Tbr = blIMR5 / Tc;
                PcAtm = 9.86923 * Pc;
                // Acentric factor from 3/7 · Tbr/(1−Tbr) · log10(Pc in atm) − 1. For example,
                // Tbr=0.6 and PcAtm=40 give 0.4286·1.5·1.602 − 1 ≈ 0.030.
                Omega = 3.0 / 7.0 * (Tbr / (1.0 - Tbr)) * Math.Log10(PcAtm) - 1.0;
                double RiedelK = 0.0;
                Tbr = blIMR5 / Tc;
                // RiedelK = 35 + 36/Tbr + 42·ln(Tbr) − Tbr⁶. It uses natural logarithms, unlike
                // Omega.
                RiedelK = 35.0 + 36.0 / Tbr + 42.0 * Math.Log(Tbr) - Math.Pow(Tbr, 6.0);
                PcAtm = 9.86923 * Pc;
                double AlphaC = (0.315 * RiedelK + Math.Log(PcAtm)) / (0.0838 * RiedelK - Math.Log(Tbr));
                double VdwB = 8.3144 * Tc / (8.0 * Pc);
                double VdwA = 27.0 * 8.3144 * Tc * 8.3144 * Tc / (64.0 * Pc);
                // PXVol is YMW/blIMR3 at this point, so the factor YMW/PXVol equals blIMR3.
                // Epsilon is therefore the Lorentz–Lorenz term times the volume.
                double Epsilon = (RI * RI - 1.0) / (RI * RI + 2.0) * YMW / PXVol;
                double Parachor = PM3.Parachor14CalcGA(MB.TFNUM, HyperBranch);
                double Conbation = PM3.calcConbation(MB.TFNUM, HyperBranch);
                double StdHF = PM3.calcStdHF(MB.TFNUM);
                double StdGEF = PM3.calcStGEF(MB.TFNUM);
                // Linear rescaling of the group volume that feeds the power-law fits below.
                double VolAdj = 0.6134 * blIMR3 - 4.3922;
                // Fitted two-term power law in the three Antoine constants, the adjusted volume
                // and YMW, reported as BP4.
                double BP4 = -14.010575 + 4.655094 * Math.Pow(AntA, 3.3443084) * Math.Pow(AntB, -0.7167286) * Math.Pow(AntC, -0.51168615) * Math.Pow(VolAdj, 1.0362163) * Math.Pow(YMW, 0.14279918)
                    + 0.5422489 * Math.Pow(AntA, -1.0820265) * Math.Pow(AntB, 1.2848988) * Math.Pow(AntC, -0.34132305) * Math.Pow(VolAdj, 0.4827467) * Math.Pow(YMW, -0.68085855);
                // 298.15/AntB enters each term as a temperature ratio, along with the constants,
                // volume, weight and density.
                double Dsig = 0.1747401 - 0.014439441 * Math.Pow(298.15 / AntB, 0.4520566) * Math.Pow(AntA, 2.48884) * Math.Pow(AntC, 0.20043929) * Math.Pow(VolAdj, -0.008804115) * Math.Pow(YMW, -0.14398837) * Math.Pow(PXVol2, -0.04321166)
                    + 14.15413 * Math.Pow(298.15 / AntB, -0.2620462) * Math.Pow(AntA, 4.2709136) * Math.Pow(AntC, -1.8773578) * Math.Pow(VolAdj, 0.15699479) * Math.Pow(YMW, -0.40914175) * Math.Pow(PXVol2, 0.4677616);
                double P1 = -59.500057 - 0.047317673 * Math.Pow(298.15 / AntB, -0.1735158) * Math.Pow(AntA, -0.4436805) * Math.Pow(AntC, 1.2265497) * Math.Pow(VolAdj, -0.45095336) * Math.Pow(YMW, 0.7057436) * Math.Pow(PXVol2, -2.0329094)
                    + 376.43942 * Math.Pow(298.15 / AntB, -0.29008728) * Math.Pow(AntA, -0.107323155) * Math.Pow(AntC, 0.011676057) * Math.Pow(VolAdj, -0.015727486) * Math.Pow(YMW, -0.11783755) * Math.Pow(PXVol2, -0.47703254);
                // Unlike P1, this fit uses the unadjusted blIMR3 and raises 298.15 itself to a
                // power.
                double P2 = -21.570993 - 2270.4138 * Math.Pow(298.15, 0.20658855) * Math.Pow(AntA, -2.245672) * Math.Pow(AntB, 0.9798957) * Math.Pow(AntC, -0.0163058) * Math.Pow(blIMR3, -0.045654163) * Math.Pow(YMW, -2.2621217)
                    + 5309.4873 * Math.Pow(298.15, -0.6650466) * Math.Pow(AntA, -2.7101047) * Math.Pow(AntB, 1.2297038) * Math.Pow(AntC, -0.38019317) * Math.Pow(blIMR3, -0.44255775) * Math.Pow(YMW, -0.07160478);

            double Trou = PM3.calcTrouT14GA(MB.TFNUM, HyperBranch, SemiB, WilSDWDFDClD, WilMHACF, WilPaPaCarb);
            bool refflag;
      refflag = false;

                // The group-contribution results are stored on MB before any temperature change,
                // so these fields keep the values at 298.15 even when the branch below replaces
                // the local copies.
                MB.WilTrouton = Trou;
                MB.SMW = YMW;
                MB.SOvarity = SemiB;
                MB.STc = Tc;
                MB.SdD = dD;
                MB.SdP = dP;
                MB.SdHdo = dHdoc;
                MB.SdHac = dHacc;
                MB.SAntC = AntC;
                MB.SAntB = AntB;
                MB.SAntA = AntA;
                MB.SAnt1T = Ant1T;
                MB.SMCI = MCI;
                MB.SVol = blIMR3;
                // Runs only when Trefc differs from 298.15 by more than 1 K. A Trefc above 1000 is
                // read as Trefc−1000 with refflag set. For example, 1350 becomes 350 with the
                // flag, while 298.9 skips the branch.
                if (Math.Abs(Trefc - 298.15) > 1.0)
                {
                    if (Trefc > 1000.0)
                    { Trefc -= 1000.0; refflag = true; }
                    Tdep TDP = new Tdep();
                    TDP.CalcTdep(Trefc, refflag);
                    // CalcTdep leaves its results in MB.TVals. Slots 0–5 and 8 replace the local
                    // parameters, volume, density and Dsig.
                    dD = MB.TVals[0];
                    dP = MB.TVals[1];
                    dHdoc = MB.TVals[2];
                    dHacc = MB.TVals[3];
                    // dH is rebuilt from donor and acceptor parts as a root sum of squares. For
                    // example, 3 and 4 give 5.
                    dH = Math.Sqrt(dHdoc * dHdoc + dHacc * dHacc);
                    blIMR3 = MB.TVals[5];
                    PXVol = MB.TVals[4];
                    Dsig = MB.TVals[8];

                    // Sets A so that the Antoine form log10 P = A − B/(t + C) gives exactly 760 at
                    // t = Trefc − 273.15.
                    MB.SAntA = Math.Log10(760.0) + MB.SAntB / (Trefc - 273.15 + MB.SAntC);
                    MB.WildD = dD;
                    MB.WildP = dP;
                    MB.WildHdon = dHdoc;
                    MB.WildHacc = dHacc;
                    MB.WilMVol = blIMR3;
                }

                // Slot layout: 0–4 solubility parameters, 5–9 weight, density, volume, area and
                // SemiB, 10–19 temperatures, critical values and Antoine constants, 20–27
                // partition, tension and related values, 28–33 vapour and other terms, 34–37
                // power-law fits, and 38–57 counts and indices.
                i = 0;
                // Math.Round(x·100)/100 keeps two decimals, with midpoints rounded to even by
                // default. For example, 12.3456 becomes 12.35.
                MyResult[i] = Math.Round(dD * 100.0) / 100.0;
                MyResult[i + 1] = Math.Round(dP * 100.0) / 100.0;
                MyResult[i + 2] = Math.Round(dH * 100.0) / 100.0;
                MyResult[i + 3] = Math.Round(dHdoc * 10.0) / 10.0;
                MyResult[i + 4] = Math.Round(dHacc * 10.0) / 10.0;

                i = i + 4;
                MyResult[i + 1] = Math.Round(YMW * 10.0) / 10.0;
                MyResult[i + 2] = Math.Round(PXVol * 1000.0) / 1000.0;
                MyResult[i + 3] = Math.Round(blIMR3 * 10.0) / 10.0;
                MyResult[i + 4] = Math.Round(SemiA * 100.0) / 100.0;
                MyResult[i + 5] = Math.Round(SemiB * 1000.0) / 1000.0;

                i = i + 5;
                MyResult[i + 1] = Math.Round(blIMR5 * 10.0) / 10.0;
                MyResult[i + 2] = Math.Round(Tm * 10.0) / 10.0;
                MyResult[i + 3] = Math.Round(Tc * 10.0) / 10.0;
                MyResult[i + 4] = Math.Round(Pc * 100.0) / 100.0;
                MyResult[i + 5] = Math.Round(Vc * 10.0) / 10.0;
                MyResult[i + 6] = Math.Round(PaRT * 1000.0) / 1000.0;

                MyResult[i + 7] = Math.Round(AntA * 10000.0) / 10000.0;
                MyResult[i + 8] = Math.Round(AntB * 10.0) / 10.0;
                MyResult[i + 9] = Math.Round(AntC * 10.0) / 10.0;

                MyResult[i + 10] = Math.Round(Ant1T * 10.0) / 10.0;
                i = i + 10;
                MyResult[i + 1] = Math.Round(LgP * 100.0) / 100.0;
                MyResult[i + 2] = Math.Round(Sigma * 100.0) / 100.0;
                MyResult[i + 3] = Math.Round(LogHUR * 100.0) / 100.0;
                MyResult[i + 4] = Math.Round(OHrRot * 100.0) / 100.0;
                MyResult[i + 5] = Math.Round(RI * 1000.0) / 1000.0;
                MyResult[i + 6] = Math.Round(HoFu * 100.0) / 100.0;
                // Tb is stored in thousands, rounded to two decimals.
                MyResult[i + 7] = Math.Round(Tb / 1000.0 * 100.0) / 100.0;
                MyResult[i + 8] = Math.Round(Trou * 10.0) / 10.0;
                int ix;
                ix = i + 8;

                // ix is 27 here, so these six values fill slots 28 to 33.
                MyResult[ix + 1] = Math.Round(v1P * 100.0 * 10.0) / 10.0;
                MyResult[ix + 2] = Math.Round(AbrA * 100.0) / 100.0;
                MyResult[ix + 3] = Math.Round(AbrB * 100.0) / 100.0;
                MyResult[ix + 4] = Math.Round(Omega * 1000.0) / 1000.0;
                MyResult[ix + 5] = Math.Round(Parachor * 10.0) / 10.0;
                MyResult[ix + 6] = Math.Round(Epsilon * 100.0) / 100.0;
                // i moves from 19 to 33, so the next four writes land in slots 34 to 37, right
                // after the ix block.
                i = i + 14;
                MyResult[i + 1] = Math.Round(BP4 * 10.0) / 10.0;
                MyResult[i + 2] = Math.Round(Dsig * 1000.0) / 1000.0;
                MyResult[i + 3] = Math.Round(P1 * 10.0) / 10.0;
                MyResult[i + 4] = Math.Round(P2 * 10.0) / 10.0;

                i = i + 4;
                // Atom counts are stored unrounded. Slot 38 is Syn and slot 40 is the hydrogen
                // count d.
                MyResult[i + 1] = Syn;
                MyResult[i + 2] = MB.Ntype[6];
                MyResult[i + 3] = d;
                MyResult[i + 4] = MB.Ntype[35];
                MyResult[i + 5] = MB.Ntype[17];
                MyResult[i + 6] = MB.Ntype[9];
                MyResult[i + 7] = MB.Ntype[53];
                MyResult[i + 8] = MB.Ntype[7];
                MyResult[i + 9] = MB.Ntype[8];
                MyResult[i + 10] = MB.Ntype[15];
                MyResult[i + 11] = MB.Ntype[16];
                MyResult[i + 12] = MB.Ntype[14];
                MyResult[i + 13] = MB.Ntype[5];
                MyResult[i + 14] = Math.Round(MB.MaxPChr2D * 1000.0) / 1000.0;
                MyResult[i + 15] = Math.Round(MB.MinMChr2D * 1000.0) / 1000.0;
                MyResult[i + 16] = Math.Round(SynDegN * 100.0) / 100.0;
                MyResult[i + 17] = Math.Round(MCI * 1000.0) / 1000.0;
                MyResult[i + 18] = Math.Round(Conbation * 1000.0) / 1000.0;
                // Formation enthalpy and Gibbs energy are divided by 10⁶ and kept to two decimals.
                MyResult[i + 19] = Math.Round(StdHF / 1000000.0 * 100.0) / 100.0;
                MyResult[i + 20] = Math.Round(StdGEF / 1000000.0 * 100.0) / 100.0;
                // With i at 37, the last write was slot 57, so MyPropNow is 58.
                MyPropNow = i + 20 + 1;
                string FGString = "";
                for (i = 0; i < MB.TF; i++)
                {
                    if (MB.TFNUM[i] != 0)
                        FGString += MB.MS[i] + ";" + MB.TFNUM[i].ToString() + ",";
                }

                // Unlike the polymer result, this one is positional. Labels and values alternate,
                // and the 200 numbers follow the "Props" label.
                result = "OK" + "\t" + "Formula\t" + A1 + "\t" + "FGList\t" + FGString + "\t" + "NProps" + "\t" + MyPropNow.ToString() + "\t" + "Props";
                // double.ToString() follows the current culture, so the decimal separator depends
                // on the thread's culture settings.
                for (int ii = 0; ii < 200; ii++) result = result + "\t" + MyResult[ii].ToString();
                return result;
            }



            // Reached only when start_ana returned a code outside 0 to 9, so the result is still
            // "Failed".
            return result;
        }

        /// <summary>
        /// Builds MB.MMG as a hydrogen-free copy of MB.MM. It works on a full MAXNATOM-square
        /// scratch matrix so that shiftCLH can shift rows and columns without touching MB.MM. When
        /// the reduced count is too large, it returns before MB.MMG is written and before CheckMCI
        /// runs, so MCI keeps its previous value.
        /// </summary>
        private void MakeMM()
        {
            CanNotRun = 0;
            int i, j;
            int[][] MM3 = new int[MB.MAXNATOM][];
            for (i = 0; i < MB.MAXNATOM; i++)
            {
                MM3[i] = new int[MB.MAXNATOM];
                for (j = 0; j < MB.MAXNATOM; j++)
                {
                    MM3[i][j] = 0;
                }
            }

            // Only the first PropNN rows and columns are copied. Hydrogens appended by AddHydrogen
            // lie beyond that block and are not carried over.
            for (i = 0; i < PropNN; i++)
            {
                for (j = 0; j < PropNN; j++)
                {
                    MM3[i][j] = MB.MM[i][j];
                }
            }
            // del_H shrinks PropNN, so the size check and the copy below use the reduced count.
            del_H(MM3);

            if (PropNN > MB.MaxAtomYMB)
            {
                CanNotRun = 1;
                return;
            }

            for (i = 0; i < PropNN; i++)
            {
                for (j = 0; j < PropNN; j++)
                {
                    MB.MMG[i][j] = MM3[i][j];
                }
                // The flag is set while copying continues, so MB.MMG is still fully written when a
                // listed code is found.
                if (MB.MMG[i][i] == 2 || MB.MMG[i][i] == 3 || MB.MMG[i][i] == 4 || MB.MMG[i][i] == 10
                    || MB.MMG[i][i] == 11 || MB.MMG[i][i] == 12 || MB.MMG[i][i] == 13)
                    CanNotRun = 2;
            }

            CheckMCI();

        }

        /// <summary>
        /// Computes MCI and the four halogen-restricted sums. It copies MB.MMG into a scratch
        /// matrix and replaces each diagonal with the atom's degree, which counts bonded neighbours
        /// and ignores bond order.
        /// </summary>
        private void CheckMCI()
        {
            int ix, jx, mES;
            int[][] MMC2 = new int[MB.MAXNATOM][];
            double ms;

            for (ix = 0; ix < MB.MAXNATOM; ix++)
            {
                MMC2[ix] = new int[MB.MAXNATOM];
                for (jx = 0; jx < MB.MAXNATOM; jx++)
                {
                    MMC2[ix][jx] = 0;
                }
            }

            for (ix = 0; ix < PropNN; ix++)
            {
                for (jx = 0; jx < PropNN; jx++)
                {
                    MMC2[ix][jx] = MB.MMG[ix][jx];
                }
            }

            mES = 0;
            for (ix = 0; ix < PropNN; ix++)
            {
                mES = 0;
                for (jx = 0; jx < PropNN; jx++)
                {
                    if (ix != jx)
                    {
                        if (MMC2[ix][jx] > 0)
                            mES++;
                    }
                }
                MMC2[ix][ix] = mES;
            }



            // For example, a three-atom chain has degrees 1, 2 and 1, so each of its two bonds
            // adds 1/√2 and MCI ≈ 1.414. A bonded pair always has degree at least 1 on both ends,
            // so the root is never zero.
            MCI = 0.0;

            for (ix = 0; ix < PropNN; ix++)
            {
                for (jx = ix + 1; jx < PropNN; jx++)
                {
                    if (MMC2[ix][jx] > 0)
                    {
                        ms = 1.0/Math.Sqrt(MMC2[ix][ix] * MMC2[jx][jx]);
                        MCI += ms;
                    }
                }
            }

            MCIF = 0.0;
            MCICl = 0.0;
            MCIBr = 0.0;
            MCII = 0.0;

            for (ix = 0; ix < PropNN; ix++)
            {
                for (jx = ix + 1; jx < PropNN; jx++)
                {
                    if (MMC2[ix][jx] > 0)
                    {
                        // The element test reads MB.MMG because the scratch diagonal now holds
                        // degrees. A bond between, say, codes 9 and 17 adds to both MCIF and
                        // MCICl.
                        if (MB.MMG[jx][jx] == 9 || MB.MMG[ix][ix] == 9)
                        {
                            ms = 1.0 / Math.Sqrt(MMC2[ix][ix] * MMC2[jx][jx]);
                            MCIF += ms;
                        }
                    }
                    if (MMC2[ix][jx] > 0)
                    {
                        if (MB.MMG[jx][jx] == 17 || MB.MMG[ix][ix] == 17)
                        {
                            ms = 1.0 / Math.Sqrt(MMC2[ix][ix] * MMC2[jx][jx]);
                            MCICl += ms;
                        }
                    }
                    if (MMC2[ix][jx] > 0)
                    {
                        if (MB.MMG[jx][jx] == 35 || MB.MMG[ix][ix] == 35)
                        {
                            ms = 1.0 / Math.Sqrt(MMC2[ix][ix] * MMC2[jx][jx]);
                            MCIBr += ms;
                        }
                    }
                    if (MMC2[ix][jx] > 0)
                    {
                        if (MB.MMG[jx][jx] == 53 || MB.MMG[ix][ix] == 53)
                        {
                            ms = 1.0 / Math.Sqrt(MMC2[ix][ix] * MMC2[jx][jx]);
                            MCII += ms;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Removes every atom with diagonal code 1. After a removal the next atom has shifted into
        /// slot i, so i is stepped back to test the same index again. For example, codes [6,1,1,8]
        /// become [6,8] and PropNN drops by 2. The loop bound stays at the starting count, and the
        /// zeroed tail never matches code 1.
        /// </summary>
        private void del_H(int[][] MM3)
        {
            int i;

            int k1 = PropNN;
            for (i = 0; i < k1; i++)
            {
                if (MM3[i][i] == 1)
                {
                    shiftCLH(i, MM3);
                    i--;
                    PropNN--;

                }
            }


        }
        /// <summary>
        /// Deletes atom iii from the first PropNN rows and columns. Columns are shifted left and
        /// the last column is zeroed, then rows are shifted up and the last row is zeroed. Both
        /// passes are needed to remove the atom's row as well as its column.
        /// </summary>
        private void shiftCLH(int iii, int[][] MM3)
        {
            int k1 = PropNN;
            int jjj;
            int kkk;
            int mk1;
            for (jjj = iii; jjj < k1 - 1; jjj++)
            {
                for (kkk = 0; kkk < k1; kkk++)
                {
                    MM3[kkk][jjj] = MM3[kkk][jjj + 1];
                }
            }

            for (mk1 = 0; mk1 < k1; mk1++)
            {
                MM3[mk1][k1 - 1] = 0;
            }

            for (jjj = iii; jjj < k1 - 1; jjj++)
            {
                for (kkk = 0; kkk < k1; kkk++)
                {
                    MM3[jjj][kkk] = MM3[jjj + 1][kkk];
                }
            }

            for (mk1 = 0; mk1 < k1; mk1++)
            {
                MM3[k1 - 1][mk1] = 0;
            }
        }

        /// <summary>
        /// For each original atom, mul is the sum of its off-diagonal bond orders. Hydrogens are
        /// appended until a code-specific total is reached, for example 4 for code 6. A code-6 atom
        /// with one single and one double bond has mul 3 and gains one hydrogen. The loop bound is
        /// not updated until the end, so appended hydrogens are never revisited.
        /// </summary>
        private void AddHydrogen()
        {
            int j, k, n;
            int NewNN;
            NewNN = MB.natomsNN;

            int NumHx = 0;


            for (j = 0; j < MB.natomsNN; j++)
            {
                int mul = 0;
                for (k = 0; k < MB.natomsNN; k++)
                {
                    if (j != k)
                    {
                        mul += MB.MM[j][k];
                    }
                }

                // Codes 5, 6 and 14 are filled to 3, 4 and 4 minus mul. Codes 116 and 117 receive
                // one hydrogen only when mul is exactly 2.
                if (MB.MM[j][j] == 5 && 3 - mul > 0)
                {
                    NumHx = 3 - mul;
                    AddH(j, NumHx, NewNN);
                    NewNN += NumHx;
                }

                if (MB.MM[j][j] == 6 && 4 - mul > 0)
                {
                    NumHx = 4 - mul;
                    AddH(j, NumHx, NewNN);
                    NewNN += NumHx;
                }

                if (MB.MM[j][j] == 116 && mul == 2)
                {
                    NumHx = 1;
                    AddH(j, NumHx, NewNN);
                    NewNN += NumHx;
                }

                if (MB.MM[j][j] == 14 && 4 - mul > 0)
                {
                    NumHx = 4 - mul;
                    AddH(j, NumHx, NewNN);
                    NewNN += NumHx;
                }

                int k17;
                k17 = 0;
                if (MB.MM[j][j] == 7)
                {
                    for (n = 0; n < MB.natomsNN; n++)
                    {
                        k17 = 0;
                        if (n != j && MB.MM[j][n] > 0 && MB.MM[n][n] == 8)
                        {
                            k17++;
                        }
                    }
                    if (k17 != 3 && k17 != 2 && 3 - mul > 0)
                    {
                        NumHx = (3 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                }

                if (MB.MM[j][j] == 117 && mul == 2)
                {
                    NumHx = 1;
                    AddH(j, NumHx, NewNN);
                    NewNN += NumHx;
                }

                // An atom with code 8 gets no hydrogens when it is bonded to a code-7 atom that
                // has another code-8 neighbour, because k18 ends at 1 whenever such a neighbour is
                // found. Otherwise it is filled to 2 minus mul.
                if (MB.MM[j][j] == 8)
                {
                    int k18, k19;
                    k18 = 0;
                    k19 = 0;
                    for (n = 0; n < MB.natomsNN; n++)
                    {
                        if (n != j && MB.MM[j][n] > 0 && MB.MM[n][n] == 7)
                        {
                            for (int n2 = 0; n2 < MB.natomsNN; n2++)
                            {
                                if (n != j && n2 != n && n2 != j && MB.MM[n2][n] > 0 && MB.MM[n2][n2] == 8)
                                {
                                    for (int n3 = 0; n3 < MB.natomsNN; n3++)
                                    {
                                        if (n != j && n2 != n && n2 != j && n3 != n2 && n3 != n && n3 != j &&
                                              MB.MM[n3][n] > 0 && MB.MM[n3][n3] == 8)
                                        {
                                            k19 = 1;
                                            k18 = 0;
                                            break;
                                        }
                                    }
                                    k18 = 1;
                                    k19 = 0;
                                    break;
                                }
                            }
                        }
                    }
                    if (k18 != 1 && k19 != 1 && 2 - mul > 0 && k18 == 0 && k19 == 0)
                    {
                        NumHx = (2 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                }

                // A double bond (entry 2) to any code-8 neighbour raises the target for code 15
                // from 3 to 5.
                if (MB.MM[j][j] == 15)
                {
                    int k20;
                    k20 = 0;
                    for (n = 0; n < MB.natomsNN; n++)
                    {
                        if (n != j && MB.MM[j][n] == 2 && MB.MM[n][n] == 8)
                        {
                            k20++;
                        }
                    }
                    if (k20 > 0 && 5 - mul > 0)
                    {
                        NumHx = (5 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                    else if (3 - mul > 0)
                    {
                        NumHx = (3 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                }
                if (MB.MM[j][j] == 16)
                {
                    int k21;
                    k21 = 0;
                    for (n = 0; n < MB.natomsNN; n++)
                    {
                        k21 = 0;
                        // Counts a double bond to a code-8 neighbour, plus any further code-8
                        // atoms double-bonded to j. The final value chooses among the 4, 6 and 2
                        // targets below.
                        if (n != j && MB.MM[j][n] == 2 && MB.MM[n][n] == 8)
                        {
                            k21++;
                            for (int n2 = 0; n2 < MB.natomsNN; n2++)
                            {
                                if (n != j && n2 != n && n2 != j && MB.MM[n2][j] == 2 && MB.MM[n2][n2] == 8)
                                {
                                    k21++;
                                }
                            }
                        }
                    }
                    if (k21 == 1 && 4 - mul > 0)
                    {
                        NumHx = (4 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                    if (k21 == 2 && 6 - mul > 0)
                    {
                        NumHx = (6 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                    else if (2 - mul > 0)
                    {
                        NumHx = (2 - mul);
                        AddH(j, NumHx, NewNN);
                        NewNN += NumHx;
                    }
                }
            }

            // The new total includes the appended hydrogens. MyProperties records it in MB.molno
            // and then restores the heavy-atom count.
            MB.natomsNN = NewNN;
        }

        /// <summary>
        /// Appends numH atoms with code 1, starting at index NewNN, each single-bonded in both
        /// directions to atom ttt. The caller advances NewNN by numH so that later calls do not
        /// overwrite these atoms.
        /// </summary>
        private void AddH(int ttt, int numH, int NewNN)
        {
            for (int jj = 0; jj < numH; jj++)
            {
                MB.MM[NewNN + jj][NewNN + jj] = 1;
                MB.MM[NewNN + jj][ttt] = 1;
                MB.MM[ttt][NewNN + jj] = 1;
            }
        }


    }
}
