using System;
using System.Data;
using System.Windows.Forms;

namespace All_My_Data {
  public static class Program {

    /// <summary>
    /// Opens the Record Detail dialog on the first table of a data file, for the given record or
    /// for a new one, and writes the file back when the record was saved with changes.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
      if (args.Length == 0) {
        Console.WriteLine("Usage: Records.exe <data file> [record id]");
        return;
      }

      try {
        DataSet dsData = new DataSet();
        dsData.ReadXml(args[0]);
        string sTableName = dsData.Tables[0].TableName;

        Application.EnableVisualStyles();
        FormRecordDetail frmRecord;
        if (args.Length > 1) {
          frmRecord = new FormRecordDetail(Mode.EditRecord, sTableName, dsData, args[1]);
        }
        else {
          frmRecord = new FormRecordDetail(Mode.NewRecord, sTableName, dsData);
        }

        if (frmRecord.ShowDialog() == DialogResult.OK && frmRecord.IsDirty) {
          dsData.WriteXml(args[0], XmlWriteMode.WriteSchema);
          Logger.LogInfo("Saved a record of " + sTableName + " to " + args[0]);
        }
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }
    }
  }
}
