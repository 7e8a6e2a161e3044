/*
 * Keeps each high score, Tempus high score, trophy flag and the offline receipt value as its own
 * text file, named after its field, in one folder under the user's local application data. Every
 * public Save or Load method passes one field to SaveValue or LoadValue, so callers read or write
 * just the value that changed. OfflineRecSave remembers the last value it wrote and skips repeats,
 * and Delete resets that memory.
 */
using System;
using System.IO;

namespace PesterOuya
{
    /// <summary>
    /// High scores and trophies, one small text file a value in a per-user folder. A trophy
    /// field is 1 once unlocked. Loads keep the field as it is when nothing was saved, and
    /// neither a load nor a save lets a file error stop the game.
    /// </summary>
    public class SaveGame
    {
        public int highScore, highScore2, highScore3, highScore4, highScore5;
        public int TempushighScore, TempushighScore2, TempushighScore3, TempushighScore4, TempushighScore5;
        public int Trophy1Unlocked, Trophy2Unlocked, Trophy3Unlocked, Trophy4Unlocked;
        public int OfflineRecInt;

        /// <summary>
        /// Computed once. Every value file sits directly in this folder, e.g. the field highScore
        /// lives in a file named highScore.
        /// </summary>
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PesterOuya");

        static void SaveValue(string name, int value)
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists, so every save can
                // call it. Without it, the first save after Delete would throw
                // DirectoryNotFoundException, which is caught, and the value would be lost.
                Directory.CreateDirectory(Folder);
                // WriteAllText replaces the whole file, so it holds only the latest value.
                File.WriteAllText(Path.Combine(Folder, name), value.ToString());
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        static void LoadValue(string name, ref int value)
        {
            try
            {
                int stored;
                // A missing file or folder throws FileNotFoundException or
                // DirectoryNotFoundException, both IOExceptions caught below. Text that is not an
                // int, such as an empty file, fails TryParse. Either way the field keeps the value
                // it already had, e.g. a highScore of 0 stays 0.
                if (int.TryParse(File.ReadAllText(Path.Combine(Folder, name)), out stored))
                {
                    value = stored;
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// Each method handles exactly one field and one file.
        /// </summary>
        public void Save() { SaveValue("highScore", highScore); }
        public void Save2() { SaveValue("highScore2", highScore2); }
        public void Save3() { SaveValue("highScore3", highScore3); }
        public void Save4() { SaveValue("highScore4", highScore4); }
        public void Save5() { SaveValue("highScore5", highScore5); }
        public void Load() { LoadValue("highScore", ref highScore); }
        public void Load2() { LoadValue("highScore2", ref highScore2); }
        public void Load3() { LoadValue("highScore3", ref highScore3); }
        public void Load4() { LoadValue("highScore4", ref highScore4); }

        public void TempusSave() { SaveValue("TempushighScore", TempushighScore); }
        public void TempusSave2() { SaveValue("TempushighScore2", TempushighScore2); }
        public void TempusSave3() { SaveValue("TempushighScore3", TempushighScore3); }
        public void TempusSave4() { SaveValue("TempushighScore4", TempushighScore4); }
        public void TempusSave5() { SaveValue("TempushighScore5", TempushighScore5); }
        public void TempusLoad() { LoadValue("TempushighScore", ref TempushighScore); }
        public void TempusLoad2() { LoadValue("TempushighScore2", ref TempushighScore2); }
        public void TempusLoad3() { LoadValue("TempushighScore3", ref TempushighScore3); }
        public void TempusLoad4() { LoadValue("TempushighScore4", ref TempushighScore4); }

        public void Trophy1Save() { SaveValue("Trophy1Unlocked", Trophy1Unlocked); }
        public void Trophy2Save() { SaveValue("Trophy2Unlocked", Trophy2Unlocked); }
        public void Trophy3Save() { SaveValue("Trophy3Unlocked", Trophy3Unlocked); }
        public void Trophy4Save() { SaveValue("Trophy4Unlocked", Trophy4Unlocked); }
        public void Trophy1Load() { LoadValue("Trophy1Unlocked", ref Trophy1Unlocked); }
        public void Trophy2Load() { LoadValue("Trophy2Unlocked", ref Trophy2Unlocked); }
        public void Trophy3Load() { LoadValue("Trophy3Unlocked", ref Trophy3Unlocked); }
        public void Trophy4Load() { LoadValue("Trophy4Unlocked", ref Trophy4Unlocked); }

        // Called every frame while a receipt is held, so an unchanged value is not written again.
        int savedOfflineRec = -1;
        public void OfflineRecSave()
        {
            // savedOfflineRec starts at -1, so the first call writes even a value of 0; after
            // that, repeated calls with the same value do not touch the disk.
            if (OfflineRecInt != savedOfflineRec)
            {
                SaveValue("OfflineRecInt", OfflineRecInt);
                savedOfflineRec = OfflineRecInt;
            }
        }
        public void OfflineRecLoad() { LoadValue("OfflineRecInt", ref OfflineRecInt); }

        // Removes the whole folder, so no later Load finds anything.
        public void Delete()
        {
            try
            {
                if (Directory.Exists(Folder))
                {
                    // The recursive flag removes the value files too; without it a non-empty
                    // folder throws IOException and nothing is removed.
                    Directory.Delete(Folder, true);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            // Reset after the try so that, even after a failed delete, the next OfflineRecSave
            // writes its value again.
            savedOfflineRec = -1;
        }
    }
}
