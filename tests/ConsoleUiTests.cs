/*
 * Drives ConsoleUi through a redirected console, checking that the power prompt retries and that
 * added files are translated end to end.
 */
using GCodeTranslatorConsoleApp;
using System;
using System.IO;
using Xunit;

namespace Tests
{
    // One class, so the tests that swap the console run one after the other
    public class ConsoleUiTests
    {
        /// <summary>
        /// The given text is fed to the UI as console input, and everything it prints is returned.
        /// </summary>
        private string Run(string input, Action<ConsoleUi> steps){
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            steps(new ConsoleUi());
            return output.ToString();
        }

        [Fact]
        public void GetLazerPowerAsksAgainUntilAValueFrom0To255(){
            // The empty line, 256 and -1 are each rejected before 7 is accepted.
            string output = Run("\n256\n-1\n7\n", ui => ui.GetLazerPower());
            string[] lines = output.Trim().Split('\n');
            Assert.Equal(5, lines.Length); // the prompt, three complaints, then the value
            Assert.Contains("256", lines[2]);
            Assert.Contains("-1", lines[3]);
            Assert.Equal("Great! LAZER POWER set to 7", lines[4].Trim());
        }

        [Fact]
        public void WriteFilesTranslatesEveryAddedFileIntoTheSaveDirectory(){
            string dir = Directory.CreateTempSubdirectory().FullName;
            string saveDir = Directory.CreateDirectory(Path.Combine(dir, "lazer files")).FullName;
            File.WriteAllLines(Path.Combine(dir, "a.gcode"), new[] { "G21", "M3 S12000", "G0 Z5", "G0 X10 Y10", "G1 Z-0.5 F200",
                "G1 X20 Y10", "G1 X20 Y20 Z-1", "G0 Z5", "M5" });
            File.WriteAllLines(Path.Combine(dir, "b c.nc"), new[] { "G20", "M03 S9000", "G0 X1 Y1 Z0.2", "Z-.1", "G1 X2 F30", "G1 X3 Z-1.", "G0 Z0.2", "M30" });

            // Input lines are consumed in the order the steps run; the second file is quoted
            // because its name contains a space.
            Run($"\"{saveDir}\"\n200\n{dir}/a.gcode\n\"{dir}/b c.nc\"\n", ui => {
                ui.GetSaveDirectory();
                ui.GetLazerPower();
                ui.AddFile();
                ui.AddFile();
                ui.WriteFiles();
            });

            // "M3 S12000" is dropped, "G0 Z5" leaves only "M5", and the final "M5" passes through
            // unchanged because it has no Z.
            Assert.Equal(new[] { "G21", "M5", "G0 X10 Y10", "M3 S200", "G1 F200", "G1 X20 Y10", "M3 S200", "G1 X20 Y20", "M5", "M5" },
                File.ReadAllLines(Path.Combine(saveDir, "a.gcode")));
            // "Z-.1" yields only "M3 S200", since nothing else remains on the line, and "M30" is
            // kept because it is not a spindle-on command.
            Assert.Equal(new[] { "G20", "M5", "G0 X1 Y1", "M3 S200", "G1 X2 F30", "M3 S200", "G1 X3", "M5", "M30" },
                File.ReadAllLines(Path.Combine(saveDir, "b c.nc")));
        }
    }
}
