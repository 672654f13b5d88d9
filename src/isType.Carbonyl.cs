/*
 * Scans the shared matrix MB.MMG for an entry r with diagonal 8 that is linked by value 2 to an
 * entry s with diagonal 6, where both are still flagged available in MB.RCC. It then sorts the
 * other entries around s into a numbered type. The checks run in a fixed order and the first one
 * that fits wins: two diagonal-8 partners, then a diagonal-8 plus a diagonal-7 partner, then
 * neighbour counts of s, then diagonal-7, 16 and 8 partners, then mixed neighbours. A match writes
 * the type code onto the MB.MMF diagonal of the entries involved and links them with off-diagonal
 * marks. It also raises MB.TFNUM and MB.TFC at that code, stores the counter in MB.MMFN, may add
 * to MB.Ring2P or MB.Ring34, and zeroes the consumed RCC flags so later calls skip those entries.
 * Each call records at most one match.
 */
namespace MB
{
    public partial class isType
    {
        /// <summary>
        /// Every loop runs from 0 to MB.NN, so MMG, RC, RCC, MMF and MMFN must be indexable up to
        /// NN-1. With NN of 0 nothing runs and the result is 0.
        /// </summary>
        public int isCDO()
        {
	        // nn is reused for each neighbour count, and p serves both as a loop index and, in one
	        // branch, as a counter.
	        int r, s,i, t, j, p, nn;

	        for(r=0; r<MB.NN; r++)  
	        {
		        if(MB.MMG[r][r]==8 && MB.RCC[r]!=0)
		        {
			        for(s=0; s<MB.NN; s++)  
			        {  
				        // The link is read as MMG[s][r], row s, column r. If a pair falls through
				        // every check below, the loops go on to the next s and then the next r.
				        if(s!=r && MB.MMG[s][r]==2 && MB.MMG[s][s]==6 && MB.RCC[s]!=0)
				        {
							/*		CDO		*/
					        for(i=0; i<MB.NN; i++)  
					        {  
						        // i and t both scan every index, so the pair is found with i as
						        // the lowest qualifying index and t as the next one.
						        if(i!=r && MB.MMG[i][s]==1 && MB.MMG[i][i]==8 && MB.RCC[i]!=0)
						        {
							        for(t=0; t<MB.NN; t++)  
							        {  
								        if(t!=r && t!=i && MB.MMG[t][s]==1 && MB.MMG[t][t]==8 && MB.RCC[t]!=0)
								        {
									        // Both partners share one instance number. For
									        // example, if TFC[58] was 2, then i and t both get 3,
									        // and TFNUM[58] rises by one, not two.
									        if(MB.RC[s]>0) 
									        {
											        MB.TFNUM[58]++; MB.TFC[58]++; MB.MMF[i][i]=58; MB.MMFN[i]=MB.TFC[58];
											        MB.MMF[t][t]=58; MB.MMFN[t]=MB.TFC[58];
											        MB.MMF[i][t]=1; MB.MMF[t][i]=1;
											        MB.Ring2P=MB.Ring2P+3;
									        }
									        else 
									        {
											        MB.TFNUM[57]++; MB.TFC[57]++; MB.MMF[i][i]=57; MB.MMFN[i]=MB.TFC[57];
											        MB.MMF[t][t]=57; MB.MMFN[t]=MB.TFC[57];
											        MB.MMF[i][t]=1; MB.MMF[t][i]=1;
									        }
									        // r and s receive no type code in this branch. They
									        // are only marked used, together with both partners.
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        MB.RCC[i]=0;
									        MB.RCC[t]=0;

									        return 1;
								        }
							        }
						        }
					        }
							/*		CDO-OH		*/
					        for(i=0; i<MB.NN; i++) 
					        {  
						        // Reached only when s has no second unclaimed diagonal-8 partner.
						        // The second partner must now have diagonal 7.
						        if(i!=r && MB.MMG[i][s]==1 && MB.MMG[i][i]==8 && MB.RCC[i]!=0)
						        {
							        for(t=0; t<MB.NN; t++)  
							        {  
								        if(t!=r && t!=i && MB.MMG[t][s]==1 && MB.MMG[t][t]==7  && MB.RCC[t]!=0)
								        {
									        // The count includes t's own diagonal (7 > 0), so
									        // nn==2 means column t has one other nonzero entry and
									        // nn==3 means two.
									        nn=0;
									        for(j=0; j<MB.NN; j++)  
										        if(MB.MMG[j][t]>0){nn++;}
									        if(nn==3)
									        {
											        // The partner gets 1099, that is, 1000 plus the
											        // code, and shares i's instance number. No ring
											        // total changes here.
											        MB.TFNUM[99]++; MB.TFC[99]++; 		
											        MB.MMF[i][i]=99; MB.MMFN[i]=MB.TFC[99];
												        MB.MMF[t][t]=1099; MB.MMFN[t]=MB.TFC[99];
												        MB.MMF[i][t]=1; MB.MMF[t][i]=1;
												        MB.RCC[r]=0;
												        MB.RCC[s]=0;
												        MB.RCC[i]=0;
												        MB.RCC[t]=0;

										        return 1;
									        }
									        // The two-entry form also records type 61 for the
									        // carbon, with type 61's instance number.
									        if(nn==2)
									        {
										        MB.TFNUM[99]++; MB.TFC[99]++; 		
										        MB.MMF[i][i]=99; MB.MMFN[i]=MB.TFC[99];
										        MB.MMF[t][t]=1099; MB.MMFN[t]=MB.TFC[99];
										        MB.MMF[i][t]=1; MB.MMF[t][i]=1;

										        MB.TFNUM[61]++; MB.TFC[61]++; 
										        MB.MMF[s][s]=61;	 		
										        MB.MMF[t][s]=1; MB.MMF[s][t]=1;
												        MB.MMFN[s]=MB.TFC[61];

												        MB.RCC[r]=0;
												        MB.RCC[s]=0;
												        MB.RCC[i]=0;
												        MB.RCC[t]=0;

											        // Here the ring bonus depends on RC[i], not RC[s].
											        if(MB.RC[i]>0) 
											        {
												        MB.Ring2P=MB.Ring2P+3;
											        }

										        return 1;
									        }
								        }
							        }
						        }
					        }

							/*		OH		*/
							nn=0;
					        // This counts row s, which already holds s's diagonal and the value 2
					        // at column r. So nn is at least 2, and nn==2 means row s has nothing
					        // else.
					        for(p=0; p<MB.NN; p++)  
						        if(MB.MMG[s][p]>0)
						        {
							        nn++;
						        }
					        if(nn==2)// 6-OH-CDO
					        {		
						        // TFNUM[88] rises but TFC[88] does not, and r's instance number is
						        // fixed at 1 instead of coming from a counter.
						        MB.TFNUM[34]++; MB.TFNUM[88]++; 
						        MB.TFC[34]++; MB.MMF[s][s]=34; MB.MMFN[s]=MB.TFC[34];
						        MB.MMF[r][r]=88; MB.MMFN[r]=1; 
						        MB.MMF[r][s]=1; MB.MMF[s][r]=1; 	
						        MB.RCC[r]=0;
						        MB.RCC[s]=0;
						        return 1;
					        }
					        nn=0;
					        // This counts column s, which differs from the row count above. s's
					        // own diagonal is included.
					        for(p=0; p<MB.NN; p++)  
						        if(MB.MMG[p][s]>0)
						        {nn++;}
					        if(nn==3)
					        {
						        for(j=0; j<MB.NN; j++)   //anatoxin
						        {  
							        if(j!=r && MB.MMG[j][s]==1 && MB.MMG[j][j]==8 && MB.RCC[j]!=0)
							        {
								        // With more than three entries in the whole matrix, only j
								        // is typed (101). r and s are marked used without a type
								        // code.
								        if(MB.NN>3)// N-OH-3-methy
								        {
									        MB.TFNUM[101]++; MB.TFC[101]++; 
									        MB.MMF[j][j]=101; MB.MMFN[j]=MB.TFC[101];
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        MB.RCC[j]=0;
									        return 1;
								        }
								        // s gets 35 and r gets 62, and the two are linked. The
								        // return value here is 0, the same value the no-match exit
								        // at the end gives, even though types were recorded and
								        // flags cleared.
								        MB.TFNUM[35]++; MB.TFNUM[62]++; 	
								        MB.TFC[35]++; MB.MMF[s][s]=35; MB.MMFN[s]=MB.TFC[35]; 
								        MB.TFC[62]++; MB.MMF[r][s]=1; MB.MMF[s][r]=1; MB.MMF[r][r]=62; 
								        MB.MMFN[r]=MB.TFC[62]; 
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        return 0;
							        }
						        } 
						        for(j=0; j<MB.NN; j++)   //anatoxin-OH
						        {  
							        // The diagonal-7 neighbour's own column count, including its
							        // diagonal, decides the type. 3 gives 53 with j marked 1053, 4
							        // gives 55 with 1055, and any other count moves on to the next
							        // j. r gets 62 in both cases.
							        if(j!=r && MB.MMG[j][s]==1 && MB.MMG[j][j]==7 && MB.RCC[j]!=0)
							        {
								        nn=0;
								        for(p=0; p<MB.NN; p++)  
									        if(MB.MMG[p][j]>0)
									        {nn++;}
								        if(nn==3)
								        {
									        MB.TFNUM[53]++; MB.TFC[53]++; 			
									        MB.MMF[j][j]=1053; 
									        MB.MMFN[j]=MB.TFC[53];
									        MB.TFNUM[62]++; MB.TFC[62]++; 	
									        MB.MMF[s][s]=53; MB.MMFN[s]=MB.TFC[53]; 
									        MB.MMF[r][s]=1; MB.MMF[s][r]=1; MB.MMF[r][r]=62; 
									        MB.MMFN[r]=MB.TFC[62]; 

									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        MB.RCC[j]=0;
									        return 1;
								        }
								        if (nn==4)
								        {
									        MB.TFNUM[55]++; MB.TFC[55]++;
									        MB.MMF[j][j]=1055; 
									        MB.MMFN[j]=MB.TFC[55];
									        MB.TFNUM[62]++; MB.TFC[62]++; 	
									        MB.MMF[s][s]=55; MB.MMFN[s]=MB.TFC[55]; 
									        MB.MMF[r][s]=1; MB.MMF[s][r]=1; MB.MMF[r][r]=62; 
									        MB.MMFN[r]=MB.TFC[62]; 
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        MB.RCC[j]=0;
									        return 1;
								        }
							        }
						        }
						        // Last resort for the three-entry column. RCC[j] is neither tested
						        // nor cleared, and only s receives a type (34).
						        for(j=0; j<MB.NN; j++)  
						        {
							        if(j!=r && MB.MMG[j][s]==1)
							        {
								        if(MB.MMG[j][j]==6 || MB.MMG[j][j]>=200 || MB.MMG[j][j]==116)
								        {
									        MB.TFNUM[34]++; MB.TFC[34]++; MB.MMF[s][s]=34; MB.MMFN[s]=MB.TFC[34]; 
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
										        return 1;
								        }
							        }
						        }
					        }
					        // No j!=r test is needed, because r's diagonal 8 and s's diagonal 6
					        // both fail the diagonal-7 test.
					        for(j=0; j<MB.NN; j++)  
					        {
						        if(MB.MMG[j][s]==1 && MB.MMG[j][j]==7 && MB.RCC[j]!=0)
						        {
							        nn=0;
							        for(p=0; p<MB.NN; p++)  
								        if(MB.MMG[p][j]>0)
								        {nn++;}
							        // j's column holds only its diagonal and one other entry. s
							        // gets 53, while j gets 61 rather than 1053, each numbered
							        // from its own counter. r is also typed 62 only when the whole
							        // matrix has exactly three entries.
							        if(nn==2)
							        {
								        MB.TFNUM[53]++; MB.TFC[53]++; MB.MMF[s][s]=53; MB.MMFN[s]=MB.TFC[53]; 
								        MB.TFC[61]++; MB.TFNUM[61]++; 
								        MB.MMF[j][j]=61; MB.MMF[j][s]=1; MB.MMF[s][j]=1; 
								        MB.MMFN[j]=MB.TFC[61]; 
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        if(MB.NN==3)
								        {
									        MB.TFNUM[62]=MB.TFNUM[62]+1; MB.TFC[62]=MB.TFC[62]+1; 	
									        MB.MMF[r][s]=1;MB.MMF[s][r]=1; MB.MMF[r][r]=62; 
									        MB.MMFN[r]=MB.TFC[62]; 
								        }
								        return 1;
							        }
							        if(nn==3)
							        {
								        // p now counts off-diagonal entries in column j that
								        // exceed 1. Zero means every other nonzero entry in column
								        // j is 1.
								        p=0;
								        for(i=0; i<MB.NN; i++)  
								        {
									        if(i!=j && MB.MMG[i][j]>1)
									        {
										        p++;
									        }
								        }
								        if(p==0)		// -OH-CDO
								        {
									        // Looks for a second pair hanging off j that is shaped
									        // like the r-s pair: i with diagonal 6 marked 1 at
									        // MMG[j][i], and t with diagonal 8 at value 2 in
									        // MMG[t][i]. Then s and i share type 152, while j and
									        // t are only marked used.
									        for(i=0; i<MB.NN; i++)  
									        {  
										        if(i!=j && i!=s && i!=r && MB.MMG[j][i]==1 && MB.MMG[i][i]==6 && MB.RCC[i]!=0)
										        {
											        for(t=0; t<MB.NN; t++)  
											        {  
												        if(t!=i && t!=j && t!=s && t!=r && MB.MMG[t][t]==8 && MB.RCC[t]!=0 && MB.MMG[t][i]==2)
												        {
													        MB.TFNUM[152]++; MB.TFC[152]++; 		
													        MB.MMF[s][s]=152; MB.MMFN[s]=MB.TFC[152];
													        MB.MMF[i][i]=152; MB.MMFN[i]=MB.TFC[152];
													        MB.MMF[s][i]=1; MB.MMF[i][s]=1;
													        if(MB.RC[j]>0) 
													        {
														        MB.Ring2P=MB.Ring2P+3;
													        }
															        MB.RCC[r]=0;
															        MB.RCC[s]=0;
															        MB.RCC[j]=0;
															        MB.RCC[i]=0;
															        MB.RCC[t]=0;

													        return 1;
												        }
											        }
										        }
									        }
									        // If no such pair exists, a positive RC[s] gives
									        // 54/1054 and adds 2 to Ring2P. Otherwise the result
									        // is 53/1053.
									        if(MB.RC[s]>0) 
									        {
										        MB.TFNUM[54]++; MB.TFC[54]++; MB.MMF[s][s]=54; MB.MMFN[s]=MB.TFC[54];
										        MB.MMF[j][j]=1054; MB.MMFN[j]=MB.TFC[54];
										        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
										        MB.Ring2P=MB.Ring2P+2;
									        }
									        else 
									        {
										        MB.TFNUM[53]++; MB.TFC[53]++; MB.MMF[s][s]=53; MB.MMFN[s]=MB.TFC[53];
										        MB.MMF[j][j]=1053; MB.MMFN[j]=MB.TFC[53];
										        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
									        }
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        MB.RCC[j]=0;
									        return 1;
								        }
								        else
								        {
									        // Column j has an entry above 1, so only s is typed
									        // (136) and j stays unclaimed. Ring2P grows only when
									        // RC[s] is exactly 1.
									        MB.TFNUM[136]++; MB.TFC[136]++; 
									        MB.MMF[s][s]=136; MB.MMFN[s]=MB.TFC[136];
									        if(MB.RC[s]==1)
									        {MB.Ring2P=MB.Ring2P+1;}
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
								        }
							        }
							        // Four entries in column j. A positive RC[s] gives 56/1056 and
							        // adds 2 to Ring34, not Ring2P. Otherwise the result is
							        // 55/1055.
							        if(nn==4)
							        {
								        if(MB.RC[s]>0) 
								        {
									        MB.TFNUM[56]++; MB.TFC[56]++; MB.MMF[s][s]=56; MB.MMFN[s]=MB.TFC[56];
									        MB.MMF[j][j]=1056; MB.MMFN[j]=MB.TFC[56];
									        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
									        MB.Ring34=MB.Ring34+2;
								        }
								        else 
								        {
									        MB.TFNUM[55]++; MB.TFC[55]++; MB.MMF[s][s]=55; MB.MMFN[s]=MB.TFC[55];
									        MB.MMF[j][j]=1055; MB.MMFN[j]=MB.TFC[55];
									        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
								        }
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        return 1;
							        }
						        }
					        }
					        for(j=0; j<MB.NN; j++)  // -OH-CDO
					        {
						        // Diagonal 16 rules out r and s by itself. The partner must have a
						        // three-entry column, and RC[s] must not be positive.
						        if(MB.MMG[j][s]==1 && MB.MMG[j][j]==16 && MB.RCC[j]!=0)
						        {
							        nn=0;
							        for(p=0; p<MB.NN; p++)  
								        if(MB.MMG[p][j]>0)
								        {nn++;}
								        if(nn==3 && MB.RC[s]<=0)
								        {
											// nn is reused for the column count of s. When that
											// count is 3, r is typed 62 before s and j take
											// 107/1107.
											nn=0;
											for(p=0; p<MB.NN; p++)  
												if(MB.MMG[p][s]>0)
												{nn++;}
											if(nn==3)
											{
												MB.TFNUM[62]=MB.TFNUM[62]+1; MB.TFC[62]=MB.TFC[62]+1; 	
												MB.MMF[r][s]=1;MB.MMF[s][r]=1; MB.MMF[r][r]=62; 
												MB.MMFN[r]=MB.TFC[62]; 
											}
									        MB.TFNUM[107]++; MB.TFC[107]++; 
									        MB.MMF[s][s]=107; MB.MMFN[s]=MB.TFC[107];
									        MB.MMF[j][j]=1107; MB.MMFN[j]=MB.TFC[107];
									        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        // The ring bonus here follows RC[j], not RC[s].
								        if(MB.RC[j]>0) 
								        {
									        MB.Ring2P=MB.Ring2P+2;
								        }
								        return 1;
							        }
						        }
					        }
					        for(j=0; j<MB.NN; j++)  
					        {
						        // This is a diagonal-8 partner other than r, reached only after
						        // all the earlier partner checks have failed.
						        if(j!=r && MB.MMG[j][s]==1 && MB.MMG[j][j]==8 && MB.RCC[j]!=0)
						        {
							        nn=0;
							        for(p=0; p<MB.NN; p++)  
								        if(MB.MMG[p][j]>0)
								        {nn++;}
							        // A two-entry column types only s (35). j is still marked
							        // used.
							        if(nn==2)
							        {
								        MB.TFNUM[35]++; MB.TFC[35]++; MB.MMF[s][s]=35; MB.MMFN[s]=MB.TFC[35];
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        return 1;
							        }
							        if(nn==3)
							        {
								        // A three-entry column gives 37/1037 with Ring2P+2 when
								        // RC[s] is positive, and 36/1036 otherwise.
								        if(MB.RC[s]>0) 
								        {
									        MB.TFNUM[37]++; MB.TFC[37]++; MB.MMF[s][s]=37; MB.MMFN[s]=MB.TFC[37];
									        MB.MMF[j][j]=1037; MB.MMFN[j]=MB.TFC[37];
									        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
									        MB.Ring2P=MB.Ring2P+2;
								        }
								        else 
								        {
									        MB.TFNUM[36]++; MB.TFC[36]++; MB.MMF[s][s]=36; MB.MMFN[s]=MB.TFC[36];
									        MB.MMF[j][j]=1036; MB.MMFN[j]=MB.TFC[36];
									        MB.MMF[j][s]=1; MB.MMF[s][j]=1;
								        }
								        MB.RCC[r]=0;
								        MB.RCC[s]=0;
								        MB.RCC[j]=0;
								        return 1;
							        }
						        }
					        }

					        // j comes from the set 6, ≥200, 116 or 105. The second neighbour i
					        // comes from the same set without 105. r and s cannot pass as i,
					        // because their diagonals 8 and 6 fail both the set test and
					        // MMG[s][s]==1.
					        for(j=0; j<MB.NN; j++)  // Ring-turn alkaloids			// s is keto(O)
					        {
						        if(j!=r && j!=s && MB.MMG[j][s]==1 &&  (MB.MMG[j][j]==6 || MB.MMG[j][j]>=200 || MB.MMG[j][j]==116 || MB.MMG[j][j]==105 ))
						        {
							        for(i=0; i<MB.NN; i++)  
							        {
								        if(i!=j && MB.MMG[i][s]==1 && (MB.MMG[i][i]==6 || MB.MMG[i][i]>=200 || MB.MMG[i][i]==116) )
								        {
									        // Only s is typed. RCC is not checked or cleared for j
									        // and i.
									        if(MB.RC[s]>0) 
									        {
										        MB.TFNUM[33]++; MB.TFC[33]++; MB.MMF[s][s]=33; MB.MMFN[s]=MB.TFC[33];
										        MB.Ring2P=MB.Ring2P+1;
									        }
									        else 
									        {
										        MB.TFNUM[32]++; MB.TFC[32]++; MB.MMF[s][s]=32; MB.MMFN[s]=MB.TFC[32];
									        }
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
								        }
							        }
							        // Reached only if no second neighbour from the set above
							        // exists. A second neighbour with diagonal 9, 17, 35 or 53
							        // gives 120. After that, a diagonal 7 or 117 gives 136.
							        for(i=0; i<MB.NN; i++)  
							        {
								        if(i!=j && i!=r && MB.MMG[i][s]==1 && (MB.MMG[i][i]==9 || MB.MMG[i][i]==17 || MB.MMG[i][i]==35 || MB.MMG[i][i]==53 ))
								        {
									        MB.TFNUM[120]=MB.TFNUM[120]+1; MB.TFC[120]=MB.TFC[120]+1; MB.MMF[s][s]=120; MB.MMFN[s]=MB.TFC[120];
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
								        }
							        }
							        for(i=0; i<MB.NN; i++)  
							        {
								        if(i!=j && i!=r && MB.MMG[i][s]==1 && ( MB.MMG[i][i]==7 || MB.MMG[i][i]==117 )  )  // mps...(N-H)...219
								        {
									        MB.TFNUM[136]++; MB.TFC[136]++; 
									        MB.MMF[s][s]=136; MB.MMFN[s]=MB.TFC[136];
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
								        }
							        }
						        }
					        }

					        // Needs a neighbour j with diagonal 9, 17, 35 or 53. A second such
					        // neighbour gives 120.
					        for(j=0; j<MB.NN; j++)  // 2 turns
					        {
						        if(j!=r && j!=s && MB.MMG[j][s]==1 && ( MB.MMG[j][j]==9 || MB.MMG[j][j]==17 || MB.MMG[j][j]==35 || MB.MMG[j][j]==53 ))
						        {
							        for(i=0; i<MB.NN; i++)  
							        {
								        if(i!=j && i!=r && i!=s && MB.MMG[i][s]==1 && (MB.MMG[i][i]==9 || MB.MMG[i][i]==17 || MB.MMG[i][i]==35 || MB.MMG[i][i]==53 ))
								        {
									        MB.TFNUM[120]=MB.TFNUM[120]+1; MB.TFC[120]=MB.TFC[120]+1; MB.MMF[s][s]=120; MB.MMFN[s]=MB.TFC[120];
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
								        }
							        }
							        // Otherwise the row count of s is used, which includes its
							        // diagonal and the link to r. A count of 3 gives 120 plus 88,
							        // with r's instance fixed at 1 as in the earlier 88 case. Any
							        // other count tries the next j.
							        nn=0;
							        for(p=0; p<MB.NN; p++)  
								        if(MB.MMG[s][p]>0)
								        {nn++;}
							        if(nn==3)//Cymbocin
							        {		
								        MB.TFNUM[120]++;MB.TFNUM[88]++; 
								        MB.TFC[120]++; MB.MMF[s][s]=120; MB.MMFN[s]=MB.TFC[120];
								        MB.MMF[r][r]=88; MB.MMF[r][s]=1;MB.MMF[s][r]=1; 
									        MB.MMFN[r]=1; 
									        MB.RCC[r]=0;
									        MB.RCC[s]=0;
									        return 1;
							        }
						        }
					        }




					        // Any other entry marked 2 in column s qualifies. r gets 135 and s
					        // gets 8, their MMF link is written as 2 instead of 1, and j is left
					        // unclaimed.
					        for(j=0; j<MB.NN; j++)  //OH
					        {
						        if(MB.MMG[j][s]==2 && j!=r && j!=s)
						        {
									MB.TFNUM[135]++;MB.TFNUM[8]++;
									MB.TFC[135]++; MB.MMF[r][r]=135; MB.MMFN[r]=MB.TFC[135]; 
									MB.TFC[8]++; MB.MMF[s][s]=8;	MB.MMFN[s]=MB.TFC[8];
									MB.MMF[r][s]=2;	MB.MMF[s][r]=2;
									MB.RCC[s]=0;
									MB.RCC[r]=0;
							        return 1;
						        }
					        }
				        }
			        }
		        }
	        }
	        // Every write above is followed at once by a return. So reaching this point means no
	        // shared state has changed.
	        return 0;
        }
    }
}
