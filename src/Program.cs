using System;
using System.Globalization;
using System.IO;

namespace MB
{
    /// <summary>
    /// The start: dotnet run --project src -- FILE [T]. Reads the atom matrix in FILE into MB.MM
    /// and prints the line Props gives for it at T kelvin (298.15 by default).
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            double T = 298.15;
            if (args.Length > 1) T = double.Parse(args[1], CultureInfo.InvariantCulture);

            Load(args[0]);

            Props P = new Props();
            string line = P.MyProperties(T);
            Console.WriteLine(line);
            if (line == "Failed" && MB.result != null) Console.WriteLine(MB.result);
        }

        /// <summary>
        /// Reads the atom matrix in file into MB.MM and sets MB.natomsNN: one row per non-blank
        /// line, diagonal atom codes, off-diagonal bond orders.
        /// </summary>
        public static void Load(string file)
        {
            string[] lines = File.ReadAllLines(file);
            int n = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] f = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0) continue;
                for (int j = 0; j < f.Length; j++)
                    MB.MM[n][j] = int.Parse(f[j], CultureInfo.InvariantCulture);
                n++;
            }
            MB.natomsNN = n;
        }
    }
}
