/*
 * Each method scans the shared matrix MMG, whose diagonal holds an atom code and whose
 * off-diagonal cells hold bond values, for atoms whose RCC entry is still nonzero. When an atom's
 * neighbours fit a pattern, the method writes a group id into MMF's diagonal and an instance
 * number into MMFN, raises TFNUM and TFC for that id, and zeroes RCC on the atom and its matched
 * neighbours. Consumed atoms drop out of every later count, so the order in which these methods
 * run decides which pattern claims an atom. Most matches return 1 at once, and a method returns 0
 * when nothing fits. isCFCBI instead types all remaining halogen-coded atoms in one pass.
 */
using static MB.MB;

namespace MB
{
    public partial class isType
	{
		// all condition procedures for halogen atoms are below

		public int isCCl3()
		{
			int l = 0;
			// Centres are tried in index order, and the first one that fits is the only one typed
			// by this call.
			for (int j = 0; j < NN; j++)
			{
				// RCC[j] != 0 keeps centres already consumed by an earlier match out of the scan.
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					// jn counts every row with a nonzero cell in column j, including the diagonal,
					// so it is the neighbour count plus one: 5 means four bonded neighbours and 4
					// means three.
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0;
						// Only untyped code-17 neighbours with bond value 1 count, so halogens
						// already claimed by another match are ignored.
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; } }
						if (l == 4)
						{
							// All four neighbours are code 17, so the centre gets id 71. TFNUM[90]
							// grows by one, not four.
							TFNUM[71]++; TFNUM[90]++; RCC[j] = 0;

							TFC[71]++;
							MMF[j][j] = 71;
							MMFN[j] = TFC[71];
							TFC[90]++;
							// TFC[90] was raised once before this loop, so every halogen shares
							// one instance number. For example, with TFC[90] at 2, all four get
							// MMFN 3.
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17))
								{
									MMF[i][i] = 90;
									MMFN[i] = TFC[90];
								}
							}
							for (int i = 0; i < NN; i++) { if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; } }
							return 1;
						}
						else if (l == 3)
						{
							// Three code-17 neighbours plus a fourth atom of any kind give id 71.
							// The halogens are consumed without ids of their own, and the fourth
							// neighbour is left for other matchers.
							TFNUM[71]++; RCC[j] = 0;

							TFC[71]++;
							MMF[j][j] = 71;
							MMFN[j] = TFC[71];
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17))
								{ RCC[i] = 0; }
							}
							return 1;
						}//71
					}
					if (jn == 4)
					{
						l = 0;
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; } }
						if (l == 3)
						{
							TFNUM[71]++; TFNUM[88]++; RCC[j] = 0;

							TFC[71]++;
							MMF[j][j] = 71;
							MMFN[j] = TFC[71];
							// nm is set only while it is still 0, so it ends at the lowest
							// matching index above 0. For example, matches at 0, 3 and 7 give 3,
							// and nm stays 0 only if index 0 is the sole match.
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17))
								{
									RCC[i] = 0; if (nm == 0) { nm = i; }
								}
							}
							// The chosen halogen gets id 88 with a fixed instance number 1, since
							// TFC[88] is not advanced. Both off-diagonal MMF cells between it and
							// the centre are set to 1 to record the pairing.
							MMF[nm][nm] = 88;
							MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//71
					}
				}
			}
			// 0 means no untyped code-6 centre fits any branch.
			return 0;
		}
		//*************************************************************
		public int isCCl2()
		{
			int l = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0;
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; } }
						// Two code-17 neighbours on a four-neighbour centre are split by RC[j]. A
						// value of 1 gives id 116 and bumps Ring2P, 0 gives id 77, and any other
						// value matches neither, so the scan moves on.
						if ((l == 2) && (RC[j] == 1))
						{
							TFNUM[116]++; RCC[j] = 0;

							TFC[116]++;
							MMF[j][j] = 116;
							MMFN[j] = TFC[116];
							Ring2P++;
							for (int i = 0; i < NN; i++) { if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; } }
							return 1;
						}//116
						if ((l == 2) && (RC[j] == 0))
						{
							TFNUM[77]++; RCC[j] = 0;

							TFC[77]++;
							MMF[j][j] = 77;
							MMFN[j] = TFC[77];

							for (int i = 0; i < NN; i++) { if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; } }
							return 1;
						}//77
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCHFCl()
		{
			int l = 0, fl = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					int hs = 0;
					// hs keeps the bond value, not the index, of the last neighbour whose value is
					// above 1. hs == 0 therefore means every bond of this centre is single.
					for (int i = 0; i < NN; i++) { if ((MMG[i][j] > 1) && (i != j)) { hs = MMG[i][j]; } }
					if (jn == 4)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { fl++; }

						}
						// Three single-bonded neighbours, one code 17 and one code 9, give id 80.
						// The third neighbour is not checked or consumed.
						if ((l == 1) && (fl == 1) && (hs == 0))
						{
							TFNUM[80]++; TFC[80]++;
							MMF[j][j] = 80; MMFN[j] = TFC[80]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
							}
							return 1;
						}//80
					}
					if (jn == 3)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { fl++; }

						}
						// With two neighbours, both must be the code-17 and code-9 atoms. No hs
						// test is made here, and the code-17 atom becomes the id-88 partner,
						// picked by the same nm rule as in isCCl3.
						if ((l == 1) && (fl == 1))
						{
							TFNUM[80]++; TFNUM[88]++; TFC[80]++;
							MMF[j][j] = 80; MMFN[j] = TFC[80]; RCC[j] = 0;
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; if (nm == 0) { nm = i; } }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
							}
							MMF[nm][nm] = 88; MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//80low
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCH2Cl()
		{
			int l = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					int hs = 0;
					for (int i = 0; i < NN; i++) { if ((MMG[i][j] > 1) && (i != j)) { hs = MMG[i][j]; } }
					if (jn == 3)
					{
						l = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
						}
						// jn 3 means two neighbours. One must be an untyped code-17 atom, and no
						// bond may be above 1, which gives id 86.
						if ((l == 1) && (hs == 0))
						{
							TFNUM[86]++; TFC[86]++;
							MMF[j][j] = 86; MMFN[j] = TFC[86]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//86
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCHCl()
		{
			int l = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					int hs = 0;
					for (int i = 0; i < NN; i++) { if ((MMG[i][j] > 1) && (i != j)) { hs = MMG[i][j]; } }
					if (jn == 4)
					{
						l = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
						}
						// Three single-bonded neighbours with exactly one code 17 give id 111 when
						// RC[j] is 1, also bumping Ring2P, and id 85 when RC[j] is 0. Any other RC
						// value is skipped.
						if ((l == 1) && (RC[j] == 1) && (hs == 0))
						{
							TFNUM[111]++; TFC[111]++;
							MMF[j][j] = 111; MMFN[j] = TFC[111]; RCC[j] = 0; Ring2P++;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//111
						if ((l == 1) && (RC[j] == 0) && (hs == 0))
						{
							TFNUM[85]++; TFC[85]++;
							MMF[j][j] = 85; MMFN[j] = TFC[85]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//85
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCCl()
		{
			int l = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0;
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; } }
						if (l == 1)
						{
							TFNUM[84]++; TFC[84]++;
							MMF[j][j] = 84; MMFN[j] = TFC[84]; RCC[j] = 0;
							// Four neighbours with one code 17 give id 84 whatever RC holds, but
							// any positive RC[j] also adds one to Ring34.
							if (RC[j] > 0) { Ring34++; }
							for (int i = 0; i < NN; i++) { if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; } }
							return 1;
						}//84
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCFCl()
		{
			int l = 0, fl = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { fl++; }

						}
						// One code-17 and one code-9 among four neighbours give id 115 with a
						// Ring2P bump when RC[j] is 1, and id 79 when it is 0.
						if ((l == 1) && (fl == 1) && (RC[j] == 1))
						{
							TFNUM[115]++; TFC[115]++;
							MMF[j][j] = 115; MMFN[j] = TFC[115]; RCC[j] = 0; Ring2P++;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
							}
							return 1;
						}//115
						if ((l == 1) && (fl == 1) && (RC[j] == 0))
						{
							TFNUM[79]++; TFC[79]++;
							MMF[j][j] = 79; MMFN[j] = TFC[79]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
							}
							return 1;
						}//79
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCHCl2()
		{
			int l = 0, l1 = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					int hs = 0;
					// l1 records the code of that same last multiply bonded neighbour. It is read
					// only when hs is 2, which guarantees it was set during this centre's scan.
					for (int i = 0; i < NN; i++) { if ((MMG[i][j] > 1) && (i != j)) { hs = MMG[i][j]; l1 = MMG[i][i]; } }
					if (jn == 4)
					{
						l = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
						}
						// Two code-17 neighbours plus one more single-bonded neighbour give id 78.
						if ((l == 2) && (hs == 0))
						{
							TFNUM[78]++; TFC[78]++;
							MMF[j][j] = 78; MMFN[j] = TFC[78]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//78
						// Two code-17 neighbours plus one neighbour with bond value 2 whose code
						// is not 8, for example a code-6 partner, give the centre id 7.
						if ((l == 2) && (hs == 2) && (l1 != 8))
						{
							TFNUM[90]++; TFNUM[90]++; TFNUM[7]++; TFC[7]++;
							MMF[j][j] = 7; MMFN[j] = TFC[7]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								// TFC[90] advances inside this loop, so each halogen gets its own
								// instance number. Starting from TFC[90] at 0, they get 1 and 2,
								// matching the two TFNUM[90] increments above.
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { TFC[90]++; MMF[i][i] = 90; MMFN[i] = TFC[90]; RCC[i] = 0; }
							}
							return 1;
						}//7
					}
					if (jn == 3)
					{
						l = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { l++; }
						}
						// Two neighbours that are both code 17 give id 78, and one of them is
						// paired as id 88.
						if (l == 2)
						{
							TFNUM[78]++; TFNUM[88]++; TFC[78]++;
							MMF[j][j] = 78; MMFN[j] = TFC[78]; RCC[j] = 0;
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; if (nm == 0) { nm = i; } }
							}
							MMF[nm][nm] = 88; MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//78low
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCFCl2()
		{
			int l = 0, fl = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							// In this method l counts code-9 neighbours and fl counts code-17
							// ones. One code-9 and two code-17 neighbours give id 73, and the
							// fourth neighbour is not examined.
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { fl++; }

						}
						if ((l == 1) && (fl == 2))
						{
							TFNUM[73]++; TFC[73]++;
							MMF[j][j] = 73; MMFN[j] = TFC[73]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//73
					}
					if (jn == 4)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { fl++; }

						}
						if ((l == 1) && (fl == 2))
						{
							TFNUM[73]++; TFNUM[88]++; TFC[73]++;
							MMF[j][j] = 73; MMFN[j] = TFC[73]; RCC[j] = 0;
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								// The id-88 partner is taken from the code-9 neighbours here, not
								// from the code-17 ones.
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; if (nm == 0) { nm = i; } }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							MMF[nm][nm] = 88; MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//73low
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCF2Cl()
		{
			int l = 0, fl = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { fl++; }

						}
						// Two code-9 neighbours and one code-17 neighbour, with the fourth
						// neighbour unchecked, give id 72.
						if ((l == 2) && (fl == 1))
						{
							TFNUM[72]++; TFC[72]++;
							MMF[j][j] = 72; MMFN[j] = TFC[72]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							return 1;
						}//72
						// Two code-9 and two code-17 neighbours fill all four places. The centre
						// still gets id 72, and one TFNUM[90] is counted for the extra halogen.
						if ((l == 2) && (fl == 2))
						{
							TFNUM[72]++; TFNUM[90]++; TFC[72]++;
							MMF[j][j] = 72; MMFN[j] = TFC[72]; RCC[j] = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							for (int i = 0; i < NN; i++)
							{
								// Only the lowest-index code-17 neighbour gets id 90. The break
								// leaves the other one consumed but without an id.
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { TFC[90]++; MMF[i][i] = 90; MMFN[i] = TFC[90]; break; }
							}

							return 1;
						}//72
					}
					if (jn == 4)
					{
						l = 0; fl = 0;
						for (int i = 0; i < NN; i++)
						{
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; }
							if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 17) && (RCC[i] != 0)) { fl++; }

						}
						// Three neighbours, two code 9 and one code 17, give id 72, and the first
						// code-9 neighbour becomes the id-88 partner.
						if ((l == 2) && (fl == 1))
						{
							TFNUM[72]++; TFNUM[88]++; TFC[72]++;
							MMF[j][j] = 72; MMFN[j] = TFC[72]; RCC[j] = 0;
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9)) { RCC[i] = 0; if (nm == 0) { nm = i; } }
								if ((MMG[i][j] == 1) && (MMG[i][i] == 17)) { RCC[i] = 0; }
							}
							MMF[nm][nm] = 88; MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//72low
					}
				}
			}
			return 0;
		}
		//*************************************************************
		public int isCFCBI()
		{
			int l = 0, hs = -1;
			for (int j = 0; j < NN; j++)
			{
				// Each untyped atom with code 9, 17, 35 or 53 is typed from its first bonded
				// neighbour. The four tests are separate, but an atom holds one code, so at most
				// one applies.
				if ((MMG[j][j] == 9) && (RCC[j] != 0))
				{
					hs = -1;
					// hs becomes the lowest index whose cell in row j is nonzero. This reads along
					// the row, while the other methods read down the column.
					for (int i = 0; i < NN; i++) { if ((MMG[j][i] > 0) && (j != i)) { hs = i; break; } }
					// A halogen with no bonded neighbour is skipped and stays untyped.
					if (hs == -1) { continue; }
					// A neighbour with code 116 or any code of 200 or more selects id 93. Any
					// other neighbour, for example code 6, selects id 89.
					if ((MMG[hs][hs] >= 200) || (MMG[hs][hs] == 116)) { TFNUM[93]++; TFC[93]++; MMF[j][j] = 93; MMFN[j] = TFC[93]; } else { TFNUM[89]++; TFC[89]++; MMF[j][j] = 89; MMFN[j] = TFC[89]; }
					RCC[j] = 0;
					l++;
				}
				if ((MMG[j][j] == 17) && (RCC[j] != 0))
				{
					hs = -1;
					for (int i = 0; i < NN; i++) { if ((MMG[j][i] > 0) && (j != i)) { hs = i; break; } }
					if (hs == -1) { continue; }
					// Code 17 follows the same rule, giving 94 or 90. Below, code 35 gives 95 or
					// 91, and code 53 gives 96 or 92.
					if ((MMG[hs][hs] >= 200) || (MMG[hs][hs] == 116)) { TFNUM[94]++; TFC[94]++; MMF[j][j] = 94; MMFN[j] = TFC[94]; } else { TFNUM[90]++; TFC[90]++; MMF[j][j] = 90; MMFN[j] = TFC[90]; }
					RCC[j] = 0;
					l++;
				}
				if ((MMG[j][j] == 35) && (RCC[j] != 0))
				{
					hs = -1;
					for (int i = 0; i < NN; i++) { if ((MMG[j][i] > 0) && (j != i)) { hs = i; break; } }
					if (hs == -1) { continue; }
					if ((MMG[hs][hs] >= 200) || (MMG[hs][hs] == 116)) { TFNUM[95]++; TFC[95]++; MMF[j][j] = 95; MMFN[j] = TFC[95]; } else { TFNUM[91]++; TFC[91]++; MMF[j][j] = 91; MMFN[j] = TFC[91]; }
					RCC[j] = 0;
					l++;
				}
				if ((MMG[j][j] == 53) && (RCC[j] != 0))
				{
					hs = -1;
					for (int i = 0; i < NN; i++) { if ((MMG[j][i] > 0) && (j != i)) { hs = i; break; } }
					if (hs == -1) { continue; }
					if ((MMG[hs][hs] >= 200) || (MMG[hs][hs] == 116)) { TFNUM[96]++; TFC[96]++; MMF[j][j] = 96; MMFN[j] = TFC[96]; } else { TFNUM[92]++; TFC[92]++; MMF[j][j] = 92; MMFN[j] = TFC[92]; }
					RCC[j] = 0;
					l++;
				}
			}
			// This method returns 0 even after typing atoms, and it consumes every remaining
			// bonded halogen. The group matchers above only find halogens if they run before it.
			return 0;
		}
		//*************************************************************
		public int isCF3()
		{
			int l = 0;
			for (int j = 0; j < NN; j++)
			{
				if ((MMG[j][j] == 6) && (RCC[j] != 0))
				{
					int jn = 0;
					for (int i = 0; i < NN; i++) { if (MMG[i][j] > 0) { jn++; } }
					if (jn == 5)
					{
						l = 0;
						// Three untyped, single-bonded code-9 neighbours out of four give id 70.
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; } }
						if (l == 3)
						{
							TFNUM[70]++; RCC[j] = 0;

							TFC[70]++;
							MMF[j][j] = 70;
							MMFN[j] = TFC[70];
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9))
								{ RCC[i] = 0; }
							}
							return 1;
						}//70
						// All four neighbours code 9 give id 70 plus one id 89. Only the
						// lowest-index halogen receives id 89, and all four are then consumed.
						if (l == 4)
						{
							TFNUM[70]++; TFNUM[89]++; RCC[j] = 0;

							TFC[70]++; TFC[89]++;
							MMF[j][j] = 70;
							MMFN[j] = TFC[70];
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9))
								{ MMF[i][i] = 89; MMFN[i] = TFC[89]; break; }
							}
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9))
								{ RCC[i] = 0; }
							}
						}//70twice
					}
					if (jn == 4)
					{
						l = 0;
						for (int i = 0; i < NN; i++) { if ((i != j) && (MMG[i][j] == 1) && (MMG[i][i] == 9) && (RCC[i] != 0)) { l++; } }
						// Three neighbours, all code 9, give id 70 with an id-88 partner chosen by
						// the nm rule described in isCCl3.
						if (l == 3)
						{
							TFNUM[70]++; TFNUM[88]++;
							RCC[j] = 0;

							TFC[70]++;
							MMF[j][j] = 70;
							MMFN[j] = TFC[70];
							int nm = 0;
							for (int i = 0; i < NN; i++)
							{
								if ((MMG[i][j] == 1) && (MMG[i][i] == 9))
								{
									RCC[i] = 0; if (nm == 0) { nm = i; }
								}
							}
							MMF[nm][nm] = 88;
							MMFN[nm] = 1;
							MMF[j][nm] = 1;
							MMF[nm][j] = 1;
							return 1;
						}//70
					}
				}
			}
			return 0;
		}
		//*************************************************************
	}
}
