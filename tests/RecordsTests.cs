/*
 * Tests drive the record form, the link dialog, the program entry point and the error handler
 * through real WinForms message loops. Each test loads the sample records file into a new DataSet,
 * builds or starts the form, and queues a short timer that acts on the next modal dialog once its
 * loop runs, because ShowDialog blocks the test thread. A per-test watchdog timer closes any form
 * still open after five seconds, and the teardown fails the test if it had to. Tests that call
 * Program.Main work on a temp copy of the sample, and two tests read the log that the program
 * writes under the startup folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace All_My_Data.Tests {
  public class RecordsTests {

    /// <summary>
    /// The sample sits beside the test assembly and is only read, so the edits one test makes to
    /// its DataSet never reach another test.
    /// </summary>
    static readonly string csSample = Path.Combine(TestContext.CurrentContext.TestDirectory, "records.xml");

    [OneTimeSetUp]
    public void RaiseErrorsInTests()
    {
      // An exception inside a dialog fails the test instead of waiting in Mono's error window
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
    }

    // A dialog that no test closes, such as an error box, is closed after a while and fails the test
    System.Windows.Forms.Timer ctmrStuck;
    /// <summary>
    /// Holds the title of the last form the watchdog closed; null means nothing was left open.
    /// </summary>
    string csStuck;

    [SetUp]
    public void CloseStuckDialogs()
    {
      // Reset before each test so a form stuck in an earlier test cannot fail this one.
      csStuck = null;
      // The 5000 ms interval must stay well above the 200 ms WhenShown delay, so that scripted
      // dialogs are closed by the test before the watchdog sees them.
      ctmrStuck = new System.Windows.Forms.Timer { Interval = 5000 };
      ctmrStuck.Tick += (s, e) => {
        // Reverse closes the newest forms first, such as an error box before its owner; ToList
        // takes a copy because closing a form removes it from OpenForms during the loop.
        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) {
          csStuck = "Left open: " + f.Text;
          f.Close();
        }
      };
      ctmrStuck.Start();
    }

    [TearDown]
    public void FailOnStuckDialogs()
    {
      // Disposing stops the timer, so it cannot tick into the next test.
      ctmrStuck.Dispose();
      Assert.IsNull(csStuck);
    }

    /// <summary>
    /// Returns a new DataSet on every call, so each test, and each loop pass, starts from the
    /// unchanged sample.
    /// </summary>
    static DataSet LoadSample()
    {
      DataSet dsData = new DataSet();
      dsData.ReadXml(csSample);
      return dsData;
    }

    // Acts on the newest open form once the next modal dialog runs its message loop
    static void WhenShown(Action<Form> aAction)
    {
      // A Forms timer only ticks from a running message loop, so this must be called before the
      // blocking ShowDialog or the click that opens a dialog; the action then runs inside that
      // dialog's loop.
      System.Windows.Forms.Timer tmrShown = new System.Windows.Forms.Timer { Interval = 200 };
      tmrShown.Tick += (s, e) => {
        // Stopping first makes the action run once, even if it opens another dialog and pumps
        // messages.
        tmrShown.Stop();
        // The last entry of OpenForms is the most recently opened form, which is the dialog just
        // shown.
        aAction(Application.OpenForms[Application.OpenForms.Count - 1]);
      };
      tmrShown.Start();
    }

    /// <summary>
    /// Looks the button up by its Name among the form's top-level controls only.
    /// </summary>
    static void Click(Form aForm, string asButton)
    {
      ((Button)aForm.Controls[asButton]).PerformClick();
    }

    [Test]
    public void NewRecordBuildsALabelledInputPerCaptionAndSkipsTheId()
    {
      DataSet dsData = LoadSample();
      // Giving the id column a real input caption checks that the id is skipped because of its
      // name, not its caption.
      dsData.Tables[0].Columns["id"].Caption = "Small Text";
      FormRecordDetail frm = new FormRecordDetail(Mode.NewRecord, "Records", dsData);

      // The names expect the space in the "Due Date" column to become "~" in the control name.
      foreach (string sName in new[] { "txtName", "txtNotes", "cmdBrowseFile", "cmdLinkFile", "linkFile", "chkDone", "datDue~Date" }) {
        Assert.IsNotNull(frm.Controls[sName], sName);
      }
      Assert.IsNull(frm.Controls["txtid"]);
      // LinkLabel derives from Label, so it is filtered out, leaving only the captions in column
      // order.
      Assert.AreEqual(new[] { "Name:", "Notes:", "File:", "Due Date:" },
        frm.Controls.OfType<Label>().Where(lbl => !(lbl is LinkLabel)).Select(lbl => lbl.Text));
      Assert.AreEqual("Record Detail", frm.Text);
      Control dat = frm.Controls["datDue~Date"];
      // Save is expected 10 pixels under the last input, and the form 60 pixels taller than Save's
      // top.
      Assert.AreEqual(dat.Bottom + 10, frm.Controls["cmdSave"].Top);
      Assert.AreEqual(frm.Controls["cmdSave"].Top + 60, frm.Height);
    }

    [Test]
    public void EditRecordFillsTheInputsFromItsRowDatesIncluded()
    {
      DataSet dsData = LoadSample();
      // Id "2" selects the second sample row, Rows[1].
      FormRecordDetail frm = new FormRecordDetail(Mode.EditRecord, "Records", dsData, "2");

      Assert.AreEqual("Taxes", frm.Controls["txtName"].Text);
      Assert.AreEqual("Send the return.", frm.Controls["txtNotes"].Text);
      Assert.IsTrue(((CheckBox)frm.Controls["chkDone"]).Checked);
      DateTimePicker dat = (DateTimePicker)frm.Controls["datDue~Date"];
      Assert.AreEqual(dsData.Tables[0].Rows[1]["Due Date"], dat.Value);
      Assert.AreEqual(dat.Bottom + 10, frm.Controls["cmdSave"].Top);

      // Empty checkbox and date cells still give every input and place Save below them
      dsData.Tables[0].Rows[1]["Done"] = DBNull.Value;
      dsData.Tables[0].Rows[1]["Due Date"] = DBNull.Value;
      frm = new FormRecordDetail(Mode.EditRecord, "Records", dsData, "2");
      Assert.IsFalse(((CheckBox)frm.Controls["chkDone"]).Checked);
      Assert.AreEqual(frm.Controls["datDue~Date"].Bottom + 10, frm.Controls["cmdSave"].Top);
    }

    [Test]
    public void SaveAddsANewRowHoldingTheTypedValues()
    {
      DataSet dsData = LoadSample();
      FormRecordDetail frm = new FormRecordDetail(Mode.NewRecord, "Records", dsData);
      WhenShown(f => {
        f.Controls["txtName"].Text = "Paint";
        ((CheckBox)f.Controls["chkDone"]).Checked = true;
        ((DateTimePicker)f.Controls["datDue~Date"]).Value = new DateTime(2027, 1, 2);
        Click(f, "cmdSave");
      });

      // ShowDialog returns only after the queued action clicks Save.
      Assert.AreEqual(DialogResult.OK, frm.ShowDialog());
      DataRow dr = dsData.Tables[0].Rows[2];
      // Id 3 follows the sample's ids 1 and 2; the untouched Notes and File fields are stored as
      // empty strings rather than DBNull.
      Assert.AreEqual(new object[] { 3, "Paint", "", "", true, new DateTime(2027, 1, 2) }, dr.ItemArray);
    }

    [Test]
    public void SaveChangesTheEditedRowAndNoOther()
    {
      DataSet dsData = LoadSample();
      // Marking all rows unchanged lets GetChanges report only what the form edits.
      dsData.AcceptChanges();
      FormRecordDetail frm = new FormRecordDetail(Mode.EditRecord, "Records", dsData, "2");
      WhenShown(f => { f.Controls["txtNotes"].Text = "Filed."; Click(f, "cmdSave"); });

      frm.ShowDialog();
      DataTable dtChanged = dsData.Tables[0].GetChanges();
      Assert.AreEqual(1, dtChanged.Rows.Count);
      Assert.AreEqual(2, dtChanged.Rows[0]["id"]);
      Assert.AreEqual("Filed.", dtChanged.Rows[0]["Notes"]);
    }

    [Test]
    public void IsDirtyOnlyOnceTheUserChangesAnInput()
    {
      // One change for each kind of input; each runs on a fresh form and DataSet, so no change
      // carries over to the next.
      Action<Form>[] aChanges = {
        f => f.Controls["txtNotes"].Text += "!",
        f => f.Controls["linkFile"].Text = "/tmp/other.txt",
        f => ((CheckBox)f.Controls["chkDone"]).Checked = true,
        f => ((DateTimePicker)f.Controls["datDue~Date"]).Value = new DateTime(2027, 1, 2),
      };
      foreach (Action<Form> aChange in aChanges) {
        FormRecordDetail frm = new FormRecordDetail(Mode.EditRecord, "Records", LoadSample(), "1");
        Assert.IsFalse(frm.IsDirty);
        aChange(frm);
        Assert.IsTrue(frm.IsDirty);
      }
    }

    [Test]
    public void StartSavesTheRecordIntoTheDataFileWithItsSchema()
    {
      string sFile = Path.GetTempFileName();
      File.Copy(csSample, sFile, true);
      WhenShown(f => { f.Controls["txtName"].Text = "Garden beds"; Click(f, "cmdSave"); });

      // The arguments are the data file and a record id; "1" opens the first record for editing.
      Program.Main(new[] { sFile, "1" });
      DataSet dsData = new DataSet();
      dsData.ReadXml(sFile);
      Assert.AreEqual("Garden beds", dsData.Tables[0].Rows[0]["Name"]);
      // The column caption surviving the save shows that the schema is written along with the
      // rows.
      Assert.AreEqual("Small Text", dsData.Tables[0].Columns["Name"].Caption);
      StringAssert.EndsWith("INFO: Saved a record of Records to " + sFile,
        File.ReadLines(Application.StartupPath + "/logs/AllMyData.log").Last());

      StringWriter swOut = new StringWriter();
      // With no arguments Main prints its usage to the console, which is captured here.
      Console.SetOut(swOut);
      Program.Main(new string[0]);
      StringAssert.StartsWith("Usage: Records.exe <data file> [record id]", swOut.ToString());
    }

    [Test]
    public void StartLeavesTheFileOnCancelAndOnAnUnchangedSave()
    {
      string sFile = Path.GetTempFileName();
      File.Copy(csSample, sFile, true);

      // A change followed by Cancel, then Save on an untouched new record: neither may alter the
      // file, so it must still equal the sample byte for byte.
      WhenShown(f => { f.Controls["txtName"].Text = "Gone"; Click(f, "cmdCancel"); });
      Program.Main(new[] { sFile, "1" });
      WhenShown(f => Click(f, "cmdSave"));
      Program.Main(new[] { sFile });
      FileAssert.AreEqual(csSample, sFile);
    }

    [Test]
    public void LinkSetsTheTypedAddressAndCancelLeavesTheLabel()
    {
      FormRecordDetail frm = new FormRecordDetail(Mode.NewRecord, "Records", LoadSample());
      frm.Show();
      LinkLabel lnk = (LinkLabel)frm.Controls["linkFile"];

      WhenShown(f => { f.Controls["txtURL"].Text = "example.org/tulips"; ((Button)f.AcceptButton).PerformClick(); });
      Click(frm, "cmdLinkFile");
      Assert.AreEqual("http://example.org/tulips", lnk.Text);
      // LinkData holds the target that a click starts, not only the visible text.
      Assert.AreEqual("http://example.org/tulips", lnk.Links[0].LinkData);

      WhenShown(f => { f.Controls["txtURL"].Text = "example.net"; ((Button)f.CancelButton).PerformClick(); });
      Click(frm, "cmdLinkFile");
      Assert.AreEqual("http://example.org/tulips", lnk.Text);
      frm.Close();
    }

    [Test]
    public void BrowsePutsTheChosenFileOnTheLinkLabel()
    {
      FormRecordDetail frm = new FormRecordDetail(Mode.NewRecord, "Records", LoadSample());
      frm.Show();
      WhenShown(f => {
        // The file name box has the focus when the dialog opens
        f.ActiveControl.Text = csSample;
        ((Button)f.AcceptButton).PerformClick();
      });

      Click(frm, "cmdBrowseFile");
      LinkLabel lnk = (LinkLabel)frm.Controls["linkFile"];
      Assert.AreEqual(csSample, lnk.Text);
      Assert.AreEqual(csSample, lnk.Links[0].LinkData);
      frm.Close();
    }

    [Test]
    public void ClickingTheLinkStartsItsTarget()
    {
      string sScript = Path.Combine(Path.GetTempPath(), "records_link.sh");
      // The script touches a marker file named after itself, so its running can be seen from the
      // test; chmod makes it executable so it can be started directly.
      File.WriteAllText(sScript, "#!/bin/sh\ntouch \"$0.mark\"\n");
      Process.Start("chmod", "+x " + sScript).WaitForExit();
      // Removes a marker left by an earlier run, so only this run can create it.
      File.Delete(sScript + ".mark");
      DataSet dsData = LoadSample();
      dsData.Tables[0].Rows[0]["File"] = sScript;
      LinkLabel lnk = (LinkLabel)new FormRecordDetail(Mode.EditRecord, "Records", dsData, "1").Controls["linkFile"];

      // OnLinkClicked is protected, so reflection raises the click without a mouse.
      typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(lnk, new object[] { new LinkLabelLinkClickedEventArgs(lnk.Links[0]) });
      // The started process runs on its own, so the marker is polled for up to 50 × 100 ms = 5 s.
      for (int i = 0; i < 50 && !File.Exists(sScript + ".mark"); i++) {
        Thread.Sleep(100);
      }
      Assert.IsTrue(File.Exists(sScript + ".mark"));
    }

    [Test]
    public void HelpPageIsWhereTheHelpButtonOpensIt()
    {
      string sProgramFolder = Path.GetDirectoryName(typeof(FormRecordDetail).Assembly.Location);
      FileAssert.Exists(sProgramFolder + "/help/amd_help_records.html");
    }

    [Test]
    public void HandleErrorLogsTheErrorAndTellsTheUser()
    {
      string sCaption = null;
      // The error box's caption is recorded and the box is closed, so HandleError returns.
      WhenShown(f => { sCaption = f.Text; f.Close(); });
      Utils.HandleError(new InvalidOperationException("Disk full"));
      Logger.LogInfo("Record checked");

      Assert.AreEqual("Error", sCaption);
      string[] sLines = File.ReadAllLines(Application.StartupPath + "/logs/AllMyData.log");
      // The error entry is expected two lines above the info line, so one more line is logged
      // between them.
      StringAssert.Contains(" ********ERROR! Disk full", sLines[sLines.Length - 3]);
      string sLast = sLines[sLines.Length - 1];
      StringAssert.EndsWith(" INFO: Record checked", sLast);
      // The text before " INFO:" is the timestamp and must parse as a date and time.
      Assert.IsTrue(DateTime.TryParse(sLast.Substring(0, sLast.IndexOf(" INFO:")), out DateTime dtStamp));
    }
  }
}
