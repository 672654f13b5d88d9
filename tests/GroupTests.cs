using System;
using System.Threading.Tasks;
using Xunit;

namespace MB.Tests
{
    public class GroupTests
    {
        [Fact]
        public void FormulaMolarMassAndFGListComeFromTheGroupTable()
        {
            string line = StartTests.Run(StartTests.Data("trifluoroethanol"))[0];
            string[] f = line.Split('\t');
            Assert.Equal("C2H3F3O", f[2]);
            Assert.Equal("CH2;1,OH;1,CF3;1,", f[4]);
            // Slot 5 is the molar mass.
            Assert.Equal(100.0, StartTests.Values(line)[5]);
        }

        // Each case goes through another rule of the analysis: explicit hydrogens removed by
        // Props, the one-atom case of start_ana, MB2nd's rename of a group next to an aromatic
        // ring (38 to 87), MB2nd's merge of O-CH2-CH2-X into group 112, isAmin going on past an
        // isocyanide N to the amine N, and the ring N with a methyl counted under N(ar) only, in
        // isPh (Kekule form) and in isResC6 (aromatic codes with single ring bonds).
        [Theory]
        [InlineData("ethanol_explicit_h", "C2H6O", "C2H5;1,OH;1,")]
        [InlineData("methane", "CH4", "CH3;1,N_Aromatic;1,")]
        [InlineData("aniline", "C6H7N", "NH2(Ar);1,CH(ar);5,C(ar);1,")]
        [InlineData("methoxyethanol", "C3H8O2", "CH3;1,OH;1,OCH2CH2;1,")]
        [InlineData("isocyanoethylamine", "C3H6N2", "(CH2)2;1,Imine;1,Alpha_Hydroxy_imine;1,")]
        [InlineData("methylpyridinium", "C6H8N", "CH3;1,N(ar);1,CH(ar);5,")]
        [InlineData("methylpyridinium_single_bonds", "C6H8N", "CH3;1,N(ar);1,CH(ar);5,")]
        public void AnalysisRulesGiveTheGroupsOfTheMolecule(string name, string formula, string groups)
        {
            string[] f = StartTests.Run(StartTests.Data(name))[0].Split('\t');
            Assert.Equal("OK", f[0]);
            Assert.Equal(formula, f[2]);
            Assert.Equal(groups, f[4]);
        }

        [Fact]
        public void FourRingFusedToABenzeneRingIsTypedAndEnds()
        {
            // Benzocyclobutadiene in its two Kekule forms: the four-ring branch of isRes2PRing
            // takes the first, that of isRes2PRingB the second; isResC6 then types the marked rings.
            foreach (string name in new[] { "benzocyclobutadiene", "benzocyclobutadiene_b" })
            {
                Task<string[]> run = Task.Run(() => StartTests.Run(StartTests.Data(name)));
                Assert.True(run.Wait(TimeSpan.FromSeconds(60)), name + " did not end");
                string[] f = run.Result[0].Split('\t');
                Assert.Equal("C8H6", f[2]);
                Assert.Equal("o-C6H4;1,CH(ar);2,", f[4]);
            }
        }

        [Fact]
        public void CountCallsAfterTheAnalysis()
        {
            // I-C6H4-S-CH2-CFClBr, the ring in Kekule form: groups 67, 96, 103, 2, 79, 91.
            StartTests.Run(StartTests.Data("halothioether"));
            OtherJob PO = new OtherJob();
            Assert.Equal(395.455, PO.MW_calc(), 3);
            Assert.Equal(13, PO.HA_count());
            Assert.Equal(6, PO.H_count());
            Assert.Equal(1, PO.NOPS_count());
            Assert.Equal(9, PO.HAmHal_count());
            Assert.Equal(10, PO.monoHand_count());
            Assert.Equal(1, PO.F_count());
            Assert.Equal(1, PO.Cl_count());
            Assert.Equal(1, PO.Br_count());
            Assert.Equal(1, PO.I_count());
            Assert.Equal(1, PO.ring_count());
            Assert.Equal("C8H6BrClFIS", PO.get_formula3(MB.natomsNN, PO.H_count(), MB.MMG));
        }

        [Fact]
        public void SecondPassMovesARingCountFromRing34ToRing2P()
        {
            // Methylcyclohexane: the ring CH (group 12) counts into Ring34, and as it has fewer
            // than 3 ring neighbours MB2nd moves that count to Ring2P (129 and 11 give 5).
            StartTests.Run(StartTests.Data("methylcyclohexane"));
            Assert.Equal(0, MB.Ring34);
            Assert.Equal(6, MB.Ring2P);
        }
    }
}
