/*
 * Test helpers here drive Program.Main on a data file and capture what it prints. Tests then check
 * the printed lines. Run sends Console.Out to a StringWriter while Main runs, and splits the
 * captured text into lines. Values turns the fields of an "OK" line into numbers. Main and Props
 * share MB's static fields, and Console.SetOut affects the whole process, so the assembly
 * attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MB.Tests
{
    public class StartTests
    {
        // Runs the start on a file and returns the lines it prints.
        public static string[] Run(string file, string T = null)
        {
            StringWriter w = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(w);
            try
            {
                // Main prints MB.result after a "Failed" line when it is not null, so clearing it
                // first keeps a detail left by an earlier run out of this run's output.
                MB.result = null;
                Program.Main(T == null ? new[] { file } : new[] { file, T });
            }
            finally
            {
                // Restoring the writer in finally means a Main that throws still leaves later
                // tests writing to the real console.
                Console.SetOut(old);
            }
            // RemoveEmptyEntries drops the empty piece after the final newline, so one printed
            // line gives a one-element array.
            return w.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string Data(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", name + ".txt");
        }

        // The values of the "OK" line: the 200 fields after "Props".
        public static double[] Values(string line)
        {
            string[] f = line.Split('\t');
            // Every field after "Props" is a value. For ethanol, "Props" sits at index 7, so v
            // gets f.Length - 8 entries.
            int p = Array.IndexOf(f, "Props");
            double[] v = new double[f.Length - p - 1];
            for (int i = 0; i < v.Length; i++)
                v[i] = double.Parse(f[p + 1 + i]);
            return v;
        }

        [Fact]
        public void StartPrintsTheOKLineOfAMolecule()
        {
            string[] lines = Run(Data("ethanol"));
            Assert.Single(lines);
            string[] f = lines[0].Split('\t');
            Assert.Equal(new[] { "OK", "Formula", "C2H6O", "FGList", "C2H5;1,OH;1,", "NProps", "58", "Props" }, f[0..8]);
            double[] v = Values(lines[0]);
            Assert.Equal(200, v.Length);
            Assert.All(v, x => Assert.True(double.IsFinite(x)));
        }

        [Fact]
        public void TemperatureGivesTheTemperatureDependentValues()
        {
            double[] at298 = Values(Run(Data("ethanol"))[0]);
            double[] at323 = Values(Run(Data("ethanol"), "323.15")[0]);
            Assert.All(at323, x => Assert.True(double.IsFinite(x)));
            // Slots 0, 6 and 7: dD, density and molar volume.
            Assert.NotEqual(at298[0], at323[0]);
            Assert.NotEqual(at298[6], at323[6]);
            Assert.NotEqual(at298[7], at323[7]);
            // Above 1000 the temperature is T - 1000, with the reference flag set.
            double[] at1323 = Values(Run(Data("ethanol"), "1323.15")[0]);
            Assert.Equal(at323[7], at1323[7]);
        }

        [Fact]
        public void OnePropsTakesOneMoleculeAfterAnother()
        {
            Props P = new Props();
            Program.Load(Data("ethanol"));
            Assert.Contains("\tC2H5;1,OH;1,\t", P.MyProperties(298.15));
            Program.Load(Data("trifluoroethanol"));
            Assert.Contains("\tCH2;1,OH;1,CF3;1,\t", P.MyProperties(298.15));
            // Load is not called again, so Props sees no atoms and must answer "Failed", even
            // after the two successful molecules.
            MB.natomsNN = 0;
            Assert.Equal("Failed", P.MyProperties(298.15));
        }

        [Fact]
        public void EmptyFileFails()
        {
            Assert.Equal(new[] { "Failed" }, Run(Data("empty")));
        }

        [Fact]
        public void DisconnectedMoleculeFails()
        {
            Assert.Equal(new[] { "Failed" }, Run(Data("disconnected")));
        }

        [Fact]
        public void MoreHeavyAtomsThanMaxAtomYMBFails()
        {
            // A chain of MaxAtomYMB + 1 carbons.
            int n = MB.MaxAtomYMB + 1;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    sb.Append(i == j ? "6 " : (Math.Abs(i - j) == 1 ? "1 " : "0 "));
                sb.AppendLine();
            }
            string file = Path.GetTempFileName();
            File.WriteAllText(file, sb.ToString());
            // The second line is MB.result, which Main prints after "Failed".
            Assert.Equal(new[] { "Failed", "Max Heavy Atom should be lower than 120" }, Run(file));
            File.Delete(file);
        }
    }
}
