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
                MB.result = null;
                Program.Main(T == null ? new[] { file } : new[] { file, T });
            }
            finally
            {
                Console.SetOut(old);
            }
            return w.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string Data(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", name + ".txt");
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
            Assert.Equal(new[] { "Failed", "Max Heavy Atom should be lower than 120" }, Run(file));
            File.Delete(file);
        }
    }
}
