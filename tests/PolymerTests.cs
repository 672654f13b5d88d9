using System;
using Xunit;

namespace MB.Tests
{
    public class PolymerTests
    {
        // The "Poly" line's KEY=value fields; every value but FGList and Formula must be a finite number.
        private static string[] PolyLine(string name)
        {
            string[] f = StartTests.Run(StartTests.Data(name))[0].Split('\t');
            Assert.Equal("Poly", f[0]);
            for (int i = 1; i < f.Length; i++)
            {
                string[] kv = f[i].Split('=');
                if (kv[0] != "FGList" && kv[0] != "Formula")
                    Assert.True(double.IsFinite(double.Parse(kv[1])), f[i]);
            }
            return f;
        }

        [Fact]
        public void RepeatUnitWithASideChainGivesThePolyLine()
        {
            string[] f = PolyLine("polystyrene");
            Assert.Equal("FGList=CH2;1,CH;1,CH(ar);5,C(ar);1,", f[f.Length - 2]);
            Assert.Equal("Formula=C8H8X2", f[f.Length - 1]);
            Assert.Equal(0, MB.isPEG);
            // The phenyl ring is the side chain, CH2 and CH the main chain.
            Assert.Equal(6, MB.TFNUMb[145] + MB.TFNUMb[146]);
            Assert.Equal(2, MB.TFNUMa[2] + MB.TFNUMa[3]);
        }

        [Fact]
        public void UnitWithAnAtomNoRecogniserTypesFails()
        {
            // -CH2-Se-CH2-: the selenium stays unassigned beside the two 105 atoms.
            Assert.Equal(new[] { "Failed" }, StartTests.Run(StartTests.Data("polyselenide")));
        }

        [Fact]
        public void PEGUnitTakesThePEGBranchOfConvM_S()
        {
            PolyLine("peg");
            Assert.Equal(1, MB.isPEG);
            Assert.Equal(1, MB.TFNUMa[112]);
        }
    }
}
