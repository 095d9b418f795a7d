/*
 * Reads a G-code file into a model that carries a laser power, then rewrites it for a laser:
 * spindle-on lines are dropped, and each Z word becomes a laser on or off command. The result is
 * saved under the same file name in the chosen directory.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace FileBusiness
{
    public class FileModel
    {
        public string FileName { get; set; }
        public string[] Lines { get; set; }
        public int LazerPower { get; set; }
    }

    public class FileModelFactory
    {
        public static FileModel GetFileModel(string path, int lazerPower){
            // Surrounding quotes are stripped, so a path pasted in quotes still opens.
            path = path.Trim('"');
            return new FileModel { FileName = Path.GetFileName(path), Lines = File.ReadAllLines(path), LazerPower = lazerPower };
        }
    }

    public class ReadWriter
    {
        public static void WriteFile(FileModel file, string saveDir){
            List<string> lazerLines = new List<string>();
            foreach(string line in file.Lines){
                // Matches M3, M4, M03 or M04 at the start of a line, but not M30, because no digit
                // may follow.
                if(Regex.IsMatch(line, @"^\s*M0?[34](?!\d)")){
                    continue; // spindle on: the lazer comes on where the bit would cut instead
                }
                Match z = Regex.Match(line, @"\s*Z([-+]?(\d+\.?\d*|\.\d+))");
                if(z.Success){
                    // A Z below zero counts as cutting, so Z0 and any positive Z turn the laser
                    // off with M5.
                    bool inWood = double.Parse(z.Groups[1].Value, CultureInfo.InvariantCulture) < 0;
                    lazerLines.Add(inWood ? $"M3 S{file.LazerPower}" : "M5");
                    string rest = line.Remove(z.Index, z.Length).Trim();
                    // The remainder is kept only if an X, Y or F word is left. For example, "G0
                    // Z5" becomes just "M5", while "G1 Z-0.5 F200" becomes "M3 S200" followed by
                    // "G1 F200".
                    if(Regex.IsMatch(rest, @"[XYF][-+.\d]")){
                        lazerLines.Add(rest);
                    }
                } else {
                    lazerLines.Add(line);
                }
            }
            File.WriteAllLines(Path.Combine(saveDir.Trim('"'), file.FileName), lazerLines);
        }
    }
}
