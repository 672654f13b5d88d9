/*
 * Classifies atoms in the MB arrays into numbered categories by looking at each atom's neighbours
 * in the MMG matrix, where the diagonal holds an atom code and off-diagonal entries hold bond
 * values. Each method looks only at atoms whose RCC entry is nonzero. When one matches, it writes
 * the category into the MMF diagonal and raises both TFNUM and TFC for that category. It stores
 * TFC as the atom's sequence number in MMFN and clears RCC so the atom is not matched again. A
 * call classifies at most one match and returns 1, or returns 0 when nothing matched, so it must
 * be repeated until 0 to cover every atom.
 */
namespace MB
{
	// ==========================================================================
	// 　官能基分類に関連するメソッドをまとめたクラス
	// ==========================================================================
	public partial class isType
	{
		//------------------------------------------------
		// 　アルコール系官能基の分類
		//------------------------------------------------
		public int isAlcoh()
		{
			for (int i = 0; i < MB.NN; i++) {
				// Only code-8 atoms not yet classified are tested; an RCC cleared here or by the
				// other methods makes the atom invisible to all three.
				if (MB.MMG [i] [i] == 8 && MB.RCC [i] != 0) {
					int l1 = 0;
					// The count includes the atom's own diagonal entry, so l1 == 2 means exactly
					// one other bonded atom, whatever the bond value.
					for (int j = 0;j<MB.NN;j++){
						if (MB.MMG[j][i]>0){l1++;}
					}
					if (l1 == 2) {
						for (int k = 0;k<MB.NN;k++){
							// l2 likewise counts k itself, so a code-6 neighbour with three
							// neighbours of its own gives l2 = 4 and category 28, while one or two
							// neighbours both give 27.
							if (MB.MMG[k][i] == 1 && MB.MMG[k][k] == 6) {
								int l2 = 0;
								for (int p = 0;p<MB.NN;p++){
									if (MB.MMG[p][k]>0){l2++;}
								}
								if (l2 == 2) {
									MB.TFNUM [27] = MB.TFNUM [27] + 1;
									MB.TFC [27] = MB.TFC [27] + 1;
									MB.MMF [i] [i] = 27;
									MB.MMFN [i] = MB.TFC [27];
									MB.RCC [i] = 0;
									return 1;
								}
								if (l2 == 3) {
									MB.TFNUM [27] = MB.TFNUM [27] + 1;
									MB.TFC [27] = MB.TFC [27] + 1;
									MB.MMF [i] [i] = 27;
									MB.MMFN [i] = MB.TFC [27];
									MB.RCC [i] = 0;
									return 1;
								}
								if (l2 == 4) {
									MB.TFNUM [28] = MB.TFNUM [28] + 1;
									MB.TFC [28] = MB.TFC [28] + 1;
									MB.MMF [i] [i] = 28;
									MB.MMFN [i] = MB.TFC [28];
									MB.RCC [i] = 0;
									return 1;
								}
								if (l2 == 5) {
									MB.TFNUM [29] = MB.TFNUM [29] + 1;
									MB.TFC [29] = MB.TFC [29] + 1;
									MB.MMF [i] [i] = 29;
									MB.MMFN [i] = MB.TFC [29];
									MB.RCC [i] = 0;
									return 1;
								}
							}
							// A code-6 neighbour whose l2 falls outside 2..5 fails these tests and
							// ends in category 147 below.
							if (MB.MMG[k][i] == 1) {
								if (MB.MMG[k][k]>=200 || MB.MMG[k][k] == 116){
									MB.TFNUM [117] = MB.TFNUM [117] + 1;
									MB.TFC [117] = MB.TFC [117] + 1;
									MB.MMF [i] [i] = 117;
									MB.MMFN [i] = MB.TFC [117];
									MB.RCC [i] = 0;
									return 1;
								}
							}
							if (MB.MMG[k][i] == 1 && MB.MMG[k][k] == 7) {
								MB.TFNUM [121] = MB.TFNUM [121] + 1;
								MB.TFC [121] = MB.TFC [121] + 1;
								MB.MMF [i] [i] = 121;
								MB.MMFN [i] = MB.TFC [121];
								MB.RCC [i] = 0;
								return 1;
							}
							// Every bond-1 neighbour returns by this point at the latest, so only
							// the first such k is ever examined.
							if (MB.MMG[k][i] == 1) {
								MB.TFNUM [147] = MB.TFNUM [147] + 1;
								MB.TFC [147] = MB.TFC [147] + 1;
								MB.MMF [i] [i] = 147;
								MB.MMFN [i] = MB.TFC [147];
								MB.RCC [i] = 0;
								return 1;
							}
						}
					}
				}
			}
			return 0;
		}

		//------------------------------------------------
		// 　酸素系官能基の分類
		//------------------------------------------------
		public int isO()
		{
			// These counters live outside the atom loop, so l6 keeps its value from earlier atoms
			// until it is reassigned.
			int l1 = 0;
			int l2 = 0;
			int l3 = 0;
			int l4 = 0;
			int l5 = 0;
			int l6 = 0;
			for (int i = 0; i < MB.NN; i++) {
				if (MB.MMG [i] [i] == 8 && MB.RCC [i] != 0) {
					int A1 = -1;
					// If several neighbours qualify, A1 ends as the highest index.
					for (int j = 0;j<MB.NN;j++){
						if (j!=i){
							if (MB.MMG[j][i] == 1&&MB.MMG[j][j] == 8){
								A1=j;
							}
						}
					}

					int A2 = 0;
					// A2 counts the atom's own diagonal too, so A2 == 3 means two bonded atoms; l6
					// ends as the highest-index neighbour other than i.
					for (int k = 0; k < MB.NN;k++){
						if (MB.MMG[k][i]>0){
							A2++;
							if(k!=i){
								l6=k;
							}
						}
					}

					int A3=0;
					if (A1 != -1) {
						for (int n = 0; n < MB.NN; n++) {
							if (MB.MMG [n] [A1] > 0) {
								A3++;
							}
						}
					}

					// Both atoms of the pair get category 104 and the same sequence number,
					// because TFC is raised once; MMF off-diagonal 1 links them.
					if (A1 != -1){
						MB.TFNUM [104] = MB.TFNUM [104] + 1;
						MB.TFC [104] = MB.TFC [104] + 1;
						MB.MMF [i] [i] = 104;
						MB.MMFN [i] = MB.TFC [104];
						MB.MMF [A1] [A1] = 104;
						MB.MMFN [A1] = MB.TFC [104];
						MB.MMF [A1] [i] = 1;
						MB.MMF [i] [A1] = 1;
						MB.RCC [i] = 0;
						MB.RCC [A1] = 0;

						// Ring2P grows by 2 here against 1 in the single-atom cases below.
						if(MB.RC[i]==1){
							MB.Ring2P++;
							MB.Ring2P++;
						}
						// TFNUM[88] is raised once for each pair atom that has no other neighbour,
						// without touching TFC or MMF.
						if (A2 == 2) {
							MB.TFNUM [88] = MB.TFNUM [88] + 1;
						}
						if (A3 == 2) {
							MB.TFNUM [88] = MB.TFNUM [88] + 1;
						}
						return 1; 
					}else if(A2==3){
						// This first count also accepts code 105, so two such neighbours settle
						// category 30 or 31 before the finer counts run.
						l2 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1) {
									if (MB.MMG [j] [j] == 6 || MB.MMG [j] [j] >= 200 || MB.MMG [j] [j] == 116 || MB.MMG [j] [j] == 105) {
										l2++;
									}
								}
							}
						}

						// Only RC values 0 and 1 are handled; any other value falls through to the
						// neighbour-type tests.
						if (l2 == 2 && MB.RC[i]==1) {
							MB.TFNUM [31] = MB.TFNUM [31] + 1;
							MB.TFC [31] = MB.TFC [31] + 1;
							MB.MMF [i] [i] = 31;
							MB.MMFN [i] = MB.TFC [31];
							MB.RCC [i] = 0;
							MB.Ring2P++;
							return 1;
						}
						if (l2 == 2 && MB.RC[i]==0) {
							MB.TFNUM [30] = MB.TFNUM [30] + 1;
							MB.TFC [30] = MB.TFC [30] + 1;
							MB.MMF [i] [i] = 30;
							MB.MMFN [i] = MB.TFC [30];
							MB.RCC [i] = 0;
							return 1;
						}

						l2 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1) {
									if (MB.MMG [j] [j] == 6 || MB.MMG [j] [j] >= 200 || MB.MMG [j] [j] == 116) {
										l2++;
									}
								}
							}
						}
						// The tests below run in a fixed priority: 122, then 130, 131, 132, and
						// finally 151 for anything left.
						l1 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1) {
									if (MB.MMG [j] [j] == 7 || MB.MMG [j] [j] == 117) {
										l1++;
									}
								}
							}
						}
						l3 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1 && MB.MMG [j] [j] == 15) {
									l3++;
								}
							}
						}
						l4 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1) {
									if (MB.MMG [j] [j] == 16 || MB.MMG [j] [j] == 126) {
										l4++;
									}
								}
							}
						}
						l5 = 0;
						for (int j = 0; j < MB.NN; j++) {
							if (j != i) {
								if (MB.MMG [j] [i] == 1 && MB.MMG [j] [j] == 14) {
									l5++;
								}
							}
						}
						// For example, a code-6 and a code-7 neighbour give a first count of 1, so
						// neither 30 nor 31 applies, and l1 = 1 selects 122.
						if (l1 == 1) {
							MB.TFNUM [122] = MB.TFNUM [122] + 1;
							MB.TFC [122] = MB.TFC [122] + 1;
							MB.MMF [i] [i] = 122;
							MB.MMFN [i] = MB.TFC [122];
							MB.RCC [i] = 0;
							if (MB.RC [i] == 1) {
								MB.Ring2P++;
							}
							return 1;
						}
						if (l3 == 1) {
							MB.TFNUM [130] = MB.TFNUM [130] + 1;
							MB.TFC [130] = MB.TFC [130] + 1;
							MB.MMF [i] [i] = 130;
							MB.MMFN [i] = MB.TFC [130];
							MB.RCC [i] = 0;
							if (MB.RC [i] == 1) {
								MB.Ring2P++;
							}
							return 1;
						}
						if (l4 >= 1) {
							MB.TFNUM [131] = MB.TFNUM [131] + 1;
							MB.TFC [131] = MB.TFC [131] + 1;
							MB.MMF [i] [i] = 131;
							MB.MMFN [i] = MB.TFC [131];
							MB.RCC [i] = 0;
							if (MB.RC [i] == 1) {
								MB.Ring2P++;
							}
							return 1;
						}
						if (l5 >= 1) {
							MB.TFNUM [132] = MB.TFNUM [132] + 1;
							MB.TFC [132] = MB.TFC [132] + 1;
							MB.MMF [i] [i] = 132;
							MB.MMFN [i] = MB.TFC [132];
							MB.RCC [i] = 0;
							if (MB.RC [i] == 1) {
								MB.Ring2P++;
							}
							return 1;
						}
						MB.TFNUM [151] = MB.TFNUM [151] + 1;
						MB.TFC [151] = MB.TFC [151] + 1;
						MB.MMF [i] [i] = 151;
						MB.MMFN [i] = MB.TFC [151];
						MB.RCC [i] = 0;
						if (MB.RC [i] == 1) {
							MB.Ring2P++;
						}
						return 1;
					}else if(A2==2 && MB.MMG[l6][i]==2){
						MB.TFNUM [135] = MB.TFNUM [135] + 1;
						MB.TFC [135] = MB.TFC [135] + 1;
						MB.MMF [i] [i] = 135;
						MB.MMFN [i] = MB.TFC [135];
						MB.RCC [i] = 0;
						return 1;
					}
				}
			}
			// Code-8 atoms that match no branch keep a nonzero RCC and can still be matched by
			// later calls.
			return 0;
		}

		/// <summary>
		/// Looks for a chain i=j-k-l=m, with bond value 2 at each end and 1 in the middle. i, k and
		/// m carry code 8, j carries code 6, l carries code 6, 116 or at least 200, and all five
		/// are still unclassified.
		/// </summary>
		public int isSanmu ()
		{
			for (int i = 0; i < MB.NN; i++) {
				if (MB.MMG [i] [i] == 8 && MB.RCC [i] != 0) {
					for (int j = 0; j < MB.NN; j++) {
						if (MB.MMG [j] [i] == 2 && MB.MMG [j] [j] == 6 && MB.RCC [j] != 0) {
							for (int k = 0; k < MB.NN; k++) {
								if (k != i) {
									if (MB.MMG [k] [j] == 1 && MB.MMG [k] [k] == 8 && MB.RCC [k] != 0) {
										for (int l = 0; l < MB.NN; l++) {
											// The test l != j stops the chain turning back on
											// itself through k.
											if (l != j && MB.MMG [l] [k] == 1) {
												if (MB.MMG [l] [l] == 6 || MB.MMG [l] [l]>=200 || MB.MMG [l] [l] == 116) {
													if (MB.RCC [l] != 0) {
														for (int m = 0; m < MB.NN; m++) {
															if (MB.MMG [m] [l] == 2 && MB.MMG [m] [m] == 8 && MB.RCC [m] != 0) {
																// When RC[j] is positive the pair becomes category
																// 60 and Ring2P grows by 3; otherwise it becomes 59
																// with no Ring2P change.
																if (MB.RC [j] > 0) {
																	MB.TFNUM [60] = MB.TFNUM [60] + 1;
																	MB.TFC [60] = MB.TFC [60] + 1;
																	MB.MMF [j] [j] = 60;
																	MB.MMFN [j] = MB.TFC [60];
																	MB.MMF [l] [l] = 60;
																	MB.MMFN [l] = MB.TFC [60];
																	// Only j and l get an MMF category, sharing one
																	// sequence number and linked by MMF off-diagonal 1.
																	MB.MMF [j] [l] = 1;
																	MB.MMF [l] [j] = 1;
																	MB.Ring2P++;
																	MB.Ring2P++;
																	MB.Ring2P++;
																} else {
																	MB.TFNUM [59] = MB.TFNUM [59] + 1;
																	MB.TFC [59] = MB.TFC [59] + 1;
																	MB.MMF [j] [j] = 59;
																	MB.MMFN [j] = MB.TFC [59];
																	MB.MMF [l] [l] = 59;
																	MB.MMFN [l] = MB.TFC [59];
																	MB.MMF [j] [l] = 1;
																	MB.MMF [l] [j] = 1;

																}
																// All five chain atoms are cleared, so none of them
																// can take part in another match.
																MB.RCC [i] = 0;
																MB.RCC [j] = 0;
																MB.RCC [k] = 0;
																MB.RCC [l] = 0;
																MB.RCC [m] = 0;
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
			return 0;
		}
	}
}
