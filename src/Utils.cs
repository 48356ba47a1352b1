using System;
using System.Windows.Forms;

namespace All_My_Data {
  public static class Utils {

    /// <summary>
    /// Writes the error to the log and tells the user about it.
    /// </summary>
    public static void HandleError(Exception aEx)
    {
      Logger.LogError(aEx);
      MessageBox.Show(aEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }
}
