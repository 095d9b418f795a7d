/*
 * Runs a console wizard that collects a save directory, a lazer power and one or more file paths,
 * then passes each file to ReadWriter.WriteFile. ConsoleUi keeps every answer in one
 * UserInputValues object, which Main fills step by step in a fixed order. Any exception escaping a
 * step ends the wizard, prints its message and waits for a key.
 */
using UserInputs;
using FileBusiness;
using System;

namespace GCodeTranslatorConsoleApp
{
    public class ConsoleUi
    {
        /// <summary>
        /// Shared state for every step, created once in the constructor and read later by AddFile
        /// and WriteFiles.
        /// </summary>
        private UserInputValues InputValues;

        public ConsoleUi(){
            InputValues = new UserInputValues();
        }

        public void Welcome(){
            Console.WriteLine("Welcome to .gcode translator! \n "+
                                "Here you'll be able to translate files for wood carving into files for burning images. \n \n" +
                                "WARNING: this is a hobby project and by no means fool proof, lazer burn at your peril.. \n\n");
        }

        public void GetLazerPower(){
            bool badInput = true;
            Console.WriteLine("Please enter an integer value between 0 - 255 for LAZER POWER");
            // Repeats until parsing and assignment both succeed; input such as "abc", or a number
            // beyond int range, makes int.Parse throw, the message is shown and the prompt is not
            // reprinted.
            while(badInput){
                    try{
                        InputValues.LazerPower = int.Parse(Console.ReadLine()); // Will throw exception if not a useable value
                        Console.WriteLine($"Great! LAZER POWER set to {InputValues.LazerPower}");
                        badInput = false;
                    } catch (Exception e) {
                        Console.WriteLine(e.Message);
                    }
                }
        }

        public void AddFile(){
            Console.WriteLine("Drag and drop a file you would like to convert to the console:");
            // The raw console line is used as the path, and the current power is passed by value
            // here.
            FileModel fileToAdd = FileModelFactory.GetFileModel(Console.ReadLine(), InputValues.LazerPower); 
            InputValues.FileModels.Add(fileToAdd);
            Console.WriteLine($"1 new file to convert has been added");
        }

        public void GetSaveDirectory(){
            Console.WriteLine("Please drag and drop a directory to place your files in:");
            InputValues.SaveDir = Console.ReadLine();
        }

        public void WriteFiles(){
            Console.WriteLine("Translating your files...");
            // Files are written in the order they were added, all into the one SaveDir.
            foreach(FileModel file in InputValues.FileModels){
                ReadWriter.WriteFile(file, InputValues.SaveDir);
            }
            Console.WriteLine("Done - go see if your files are ok");
        }

        public void FileMenu(){

            Console.WriteLine("Please add at least 1 file to translate:");
            AddFile();
            
            bool selected = false;
            while(!selected){
                Console.WriteLine("Would you like to add another file?");
                Console.WriteLine("'y' - Yes\n'n' - No");
                // Only lower-case 'y' and 'n' match, so 'Y' or 'N' falls to the default branch and
                // the question is asked again.
                char choice = Console.ReadKey().KeyChar;
                switch(choice){
                    case 'n':
                        Console.WriteLine("Ok - On it");
                        selected = true;
                        break;
                    case 'y':
                        AddFile();
                        break;
                    default:
                        Console.WriteLine("Thats not a valid option, try again");
                        break;
                }
            }
        }
    }

    class Program {
        static void Main(string[] args)
        {
            //Get all user Input - do this first as file gen is more intense
            ConsoleUi display = new ConsoleUi();

            // Order matters: GetLazerPower must run before FileMenu so each file gets the chosen
            // power, and WriteFiles needs the SaveDir set by GetSaveDirectory.
            try{
                display.Welcome();
                display.GetSaveDirectory();
                display.GetLazerPower();
                display.FileMenu();
                display.WriteFiles();
                
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine($"press any key to exit");
            Console.ReadKey();
        }
    }
}
