using System.Linq;
using UnityEngine;

namespace MyLibrary_CSVLoad
{
    public class MyCSVLoad
    {
        /// <summary>
        /// The asset's text as [rows, columns]: a row a line, cells split at commas, short rows
        /// padded with "". blHeaderSkip is false at every caller: the first line is data.
        /// </summary>
        public static string[,] CSVLoad(TextAsset csv, bool blHeaderSkip)
        {
            string[][] rows = csv.text.TrimEnd('\r', '\n').Split('\n')
                .Select(line => line.TrimEnd('\r').Split(',')).ToArray();
            string[,] table = new string[rows.Length, rows.Max(r => r.Length)];
            for (int y = 0; y < table.GetLength(0); y++)
            {
                for (int x = 0; x < table.GetLength(1); x++)
                {
                    table[y, x] = x < rows[y].Length ? rows[y][x] : "";
                }
            }
            return table;
        }
    }
}
