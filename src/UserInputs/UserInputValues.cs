/*
 * Holds the user's choices: the laser power, the files to translate and the directory to save them
 * in.
 */
using FileBusiness;
using System;
using System.Collections.Generic;

namespace UserInputs
{
    public class UserInputValues
    {
        private int lazerPower;

        public int LazerPower{
            get{ return lazerPower; }
            // The range 0 to 255 is inclusive; a value outside it throws and leaves the earlier
            // power unchanged.
            set{
                if(value < 0 || value > 255){
                    throw new ArgumentException($"{value} is not between 0 - 255, try again");
                }
                lazerPower = value;
            }
        }

        public List<FileModel> FileModels { get; } = new List<FileModel>();

        public string SaveDir { get; set; }
    }
}
