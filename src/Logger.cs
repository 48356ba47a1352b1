/*
 * Appends timestamped error and info entries to one log file in a logs folder under the
 * application's startup directory, creating the folder first when it is missing. Each call opens
 * and closes the file itself, and any exception raised while logging goes to Utils.HandleError.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace All_My_Data
{
    public static class Logger 
    {
        public static void LogError(Exception aEx) 
        {
            try
            {
                if (!Directory.Exists(Application.StartupPath + "/logs"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "/logs");
                }
                // Append mode creates the file when absent and keeps earlier entries; closing
                // after each entry, even one that fails, writes it out before returning.
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/logs/AllMyData.log", true))
                {
                    // The message and the stack trace go on separate lines. An exception that was
                    // never thrown has a null StackTrace, which concatenates as empty and leaves a
                    // blank second line.
                    sw.WriteLine(DateTime.Now + " ********ERROR! " + aEx.Message + sw.NewLine + aEx.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Utils.HandleError(ex);
            }
        }

        public static void LogInfo(string asMessage) 
        {
            try
            {
                if (!Directory.Exists(Application.StartupPath + "/logs"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "/logs");
                }
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "/logs/AllMyData.log", true))
                {
                    // An info entry takes a single line unless the message itself contains line
                    // breaks.
                    sw.WriteLine(DateTime.Now + " INFO: " + asMessage);
                }
            }
            catch (Exception ex)
            {
                Utils.HandleError(ex);
            }

        }
    }
}
