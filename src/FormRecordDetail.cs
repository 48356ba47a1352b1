/*
 * Builds an editing dialog at run time for one row of the first table in a DataSet, with one input
 * per column chosen by the column's Caption ("Small Text", "Large Text", "Attachment", "Checkbox"
 * or "Date") and the id column skipped. Each constructor stores the mode, table name, DataSet and,
 * for the second overload, the record ID, then calls GenerateControls. Every generated control is
 * named by a type prefix plus the column name with spaces turned into '~'. cmdSave_Click and
 * Button_Click find controls again by rebuilding those names, so the naming scheme must stay the
 * same in all three methods. Any change to an input sets a dirty flag, which is read through
 * IsDirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace All_My_Data {
  public partial class FormRecordDetail : Form {

    // Instance variables
    string csRecordID;                  // The ID of the record to be edited
    string csTableName;                 // The name of the table the record is in
    /// <summary>
    /// Compared only against Mode.EditRecord: that value loads and updates an existing row, and any
    /// other value adds a new row on save.
    /// </summary>
    int ciMode;                         // Mode of the form
    DataSet cdsDataSet;                 // My dataset of data
    /// <summary>
    /// Set to true by the four change handlers. Because GenerateControls fills in values before it
    /// attaches those handlers, loading a record does not mark the form dirty.
    /// </summary>
    bool _isDirty;

    //Constructor
    public FormRecordDetail(int aiMode, string asTableName, DataSet adsDataSet)
    {
      try {
        ciMode = aiMode;
        csTableName = asTableName;
        cdsDataSet = adsDataSet;
        // Must come before GenerateControls, which moves cmdSave and cmdCancel and sets their tab
        // order, and those buttons are created here.
        InitializeComponent();
        GenerateControls();
        this.Text = csTableName;
        _isDirty = false;

        this.Text = "Record Detail";
      }
      catch (Exception ex) {
        // A failure here is only reported, so the caller still gets a form, which may be only
        // partly built.
        Utils.HandleError(ex);
      }

    }

    /// <summary>
    /// Overload that carries the record ID, which edit mode needs to find the row. The other
    /// overload leaves csRecordID unset, so it suits adding a record.
    /// </summary>
    public FormRecordDetail(int aiMode, string asTableName, DataSet adsDataSet, string asRecordID)
    {
      try {
        ciMode = aiMode;
        csTableName = asTableName;
        cdsDataSet = adsDataSet;
        csRecordID = asRecordID;

        InitializeComponent();
        GenerateControls();
        this.Text = csTableName;
        _isDirty = false;

        // The title ends up as this fixed text, replacing the table name set a few lines above.
        this.Text = "Record Detail";
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }

    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
      // Because the designer gives this button DialogResult.Cancel, a caller using ShowDialog gets
      // Cancel back.
      this.Close();
    }

    private void GenerateControls()
    {
      try {
        DataTable dtRecord = cdsDataSet.Tables[0];
        DataRow[] drRows = null;
        int iTop;
        int iCounter;

        // Get the record with the given record ID if we are editing a record
        if (ciMode == Mode.EditRecord) {
          // Every edit branch below reads drRows[0], so edit mode needs a row whose id matches.
          // With no match, the exception goes to HandleError and no further controls are built.
          drRows = dtRecord.Select("id = '" + csRecordID + "'");
        }

        // iTop is the running y position. Each row moves it down by its control's height plus a 10
        // pixel gap (7 for attachment parts), so a 10 start plus an 80 pixel large text box puts
        // the next row at 100.
        iTop = 10;
        iCounter = 0;
        foreach (DataColumn dcColumn in dtRecord.Columns) {
          // Skip the id column, as we don't want to edit it
          if (!dcColumn.ColumnName.Equals("id")) {
            // The Caption chooses the kind of control. A column with any other caption gets no
            // control but still counts toward iCounter.
            if (dcColumn.Caption.Equals("Small Text")) {
              // Text box for small text
              TextBox txt = new TextBox();
              this.Controls.Add(txt);
              txt.Left = 115;
              txt.Top = iTop;
              txt.Width = 200;
              // Spaces become '~' so the name has no spaces. cmdSave_Click builds the same name to
              // read the value back.
              txt.Name = "txt" + dcColumn.ColumnName.Replace(' ', '~');
              txt.TabIndex = iCounter;
              if (ciMode == Mode.EditRecord) {
                // Field<string> returns null for a DBNull cell, which leaves the text box empty.
                txt.Text = drRows[0].Field<string>(dcColumn.ColumnName);
              }
              txt.TextChanged += TextBox_Change;

              // Add the corresponding label
              Label lbl = new Label();
              this.Controls.Add(lbl);
              lbl.Left = 10;
              lbl.Top = iTop;
              lbl.Text = dcColumn.ColumnName + ":";
              lbl.TextAlign = ContentAlignment.MiddleRight;

              iTop = iTop + txt.Height + 10;
            }
            else if (dcColumn.Caption.Equals("Large Text")) {
              // Box for large text
              TextBox txt = new TextBox();
              this.Controls.Add(txt);
              txt.Left = 115;
              txt.Top = iTop;
              txt.Multiline = true;
              txt.Height = 80;
              txt.Width = 200;
              txt.Name = "txt" + dcColumn.ColumnName.Replace(' ', '~');
              txt.TabIndex = iCounter;
              if (ciMode == Mode.EditRecord) {
                txt.Text = drRows[0].Field<string>(dcColumn.ColumnName);
              }
              txt.TextChanged += TextBox_Change;

              // Add the corresponding label
              Label lbl = new Label();
              this.Controls.Add(lbl);
              lbl.Left = 10;
              lbl.Top = iTop;
              lbl.Text = dcColumn.ColumnName + ":";
              lbl.TextAlign = ContentAlignment.MiddleRight;

              iTop = iTop + txt.Height + 10;
            }
            else if (dcColumn.Caption.Equals("Attachment")) {
              // Button to browse
              Button cmdBrowse = new Button();
              this.Controls.Add(cmdBrowse);
              cmdBrowse.Left = 115;
              cmdBrowse.Top = iTop;
              cmdBrowse.Width = 50;
              cmdBrowse.Height = 25;
              cmdBrowse.Text = "Browse";
              // The Browse and Link buttons share one TabIndex. Button_Click tells them apart by
              // these name prefixes.
              cmdBrowse.Name = "cmdBrowse" + dcColumn.ColumnName.Replace(' ', '~');
              cmdBrowse.TabIndex = iCounter;
              cmdBrowse.Click += Button_Click;

              // Button to associate a link
              Button cmdLink = new Button();
              this.Controls.Add(cmdLink);
              cmdLink.Left = 175;
              cmdLink.Top = iTop;
              cmdLink.Width = 50;
              cmdLink.Height = 25;
              cmdLink.Text = "Link";
              cmdLink.Name = "cmdLink" + dcColumn.ColumnName.Replace(' ', '~');
              cmdLink.TabIndex = iCounter;
              cmdLink.Click += Button_Click;

              // Add the corresponding label
              Label lbl = new Label();
              this.Controls.Add(lbl);
              lbl.Left = 10;
              lbl.Top = iTop;
              lbl.Text = dcColumn.ColumnName + ":";
              lbl.TextAlign = ContentAlignment.MiddleRight;

              // Moves iTop below the 25 pixel buttons so the link label sits under them.
              iTop = iTop + cmdBrowse.Height + 7;
              // Clickable link to the attachment
              LinkLabel lnk = new LinkLabel();
              this.Controls.Add(lnk);
              lnk.Left = 115;
              lnk.Top = iTop;
              lnk.Width = 170;
              lnk.Name = "link" + dcColumn.ColumnName.Replace(' ', '~');
              if (ciMode == Mode.EditRecord) {
                lnk.Text = drRows[0].Field<string>(dcColumn.ColumnName);
              }
              lnk.TextChanged += LinkLabel_Change;
              lnk.LinkClicked += LinkLabel_LinkClicked;
              // The whole text becomes one link whose LinkData is the path or URL, which
              // LinkLabel_LinkClicked later opens.
              lnk.Links.Add(0, lnk.Text.Length, lnk.Text);

              iTop = iTop + lnk.Height + 7;
            }
            else if (dcColumn.Caption.Equals("Checkbox")) {
              // Checkbox
              CheckBox chk = new CheckBox();
              this.Controls.Add(chk);
              chk.Left = 115;
              chk.Top = iTop;
              chk.Text = dcColumn.ColumnName;
              chk.Name = "chk" + dcColumn.ColumnName.Replace(' ', '~');
              chk.TabIndex = iCounter;
              // An empty (DBNull) cell leaves the box unchecked.
              if (ciMode == Mode.EditRecord && !drRows[0].IsNull(dcColumn)) {
                chk.Checked = drRows[0].Field<bool>(dcColumn.ColumnName);
              }
              chk.CheckedChanged += CheckBox_Change;
              iTop = iTop + chk.Height + 10;
            }
            else if (dcColumn.Caption.Equals("Date")) {

              // Date selector
              DateTimePicker dat = new DateTimePicker();
              this.Controls.Add(dat);
              dat.Left = 115;
              dat.Top = iTop;
              dat.Name = "dat" + dcColumn.ColumnName.Replace(' ', '~');
              dat.TabIndex = iCounter;
              if (ciMode == Mode.EditRecord && !drRows[0].IsNull(dcColumn)) {
                // The picker is filled through its Value property straight from the date. An
                // empty (DBNull) cell leaves the picker at its default, today.
                dat.Value = drRows[0].Field<DateTime>(dcColumn.ColumnName);
              }
              dat.ValueChanged += DateTime_Change;

              // Add the corresponding label
              Label lbl = new Label();
              this.Controls.Add(lbl);
              lbl.Left = 10;
              lbl.Top = iTop;
              lbl.Text = dcColumn.ColumnName + ":";
              lbl.TextAlign = ContentAlignment.MiddleRight;
              iTop = iTop + dat.Height + 10;
            }
            // Incremented for every non-id column, so tab indexes can skip numbers where no
            // control was made.
            iCounter++;
          }
        }

        // resize the form for the added controls
        cmdSave.Top = iTop;
        // Save and Cancel come after every generated input in tab order.
        cmdSave.TabIndex = iCounter + 1;
        cmdCancel.Top = iTop;
        cmdCancel.TabIndex = iCounter + 2;
        // The 60 pixels left below iTop hold the 23 pixel buttons plus the window's title bar and
        // borders.
        this.Height = iTop + 60;
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }
    }

    private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The designer gives this button DialogResult.OK, so the dialog closes with OK after this
    /// handler runs, even when an error was reported.
    /// </summary>
    private void cmdSave_Click(object sender, EventArgs e)
    {
      try {
        DataTable dtRecord = cdsDataSet.Tables[0];
        DataRow drRow;

        // The record's row in edit mode, else a new row whose id column fills itself
        if (ciMode == Mode.EditRecord) {
          // The ids are compared as strings through ToString, so a numeric id still matches. First
          // throws if no row matches, and that error goes to HandleError.
          drRow = dtRecord.AsEnumerable().First(drCheck => drCheck["id"].ToString() == csRecordID);
        }
        else {
          drRow = dtRecord.NewRow();
        }

        // Each input is found by the name GenerateControls gave it
        foreach (DataColumn dcColumn in dtRecord.Columns) {
          // Rebuilds the name that GenerateControls gave the control, so a column such as "Due
          // Date" is looked up as "datDue~Date".
          string sName = dcColumn.ColumnName.Replace(' ', '~');
          if (dcColumn.Caption.Equals("Small Text") || dcColumn.Caption.Equals("Large Text")) {
            drRow[dcColumn] = this.Controls["txt" + sName].Text;
          }
          else if (dcColumn.Caption.Equals("Attachment")) {
            drRow[dcColumn] = this.Controls["link" + sName].Text;
          }
          else if (dcColumn.Caption.Equals("Checkbox")) {
            // The Controls indexer returns a plain Control, so the cast is needed to reach
            // Checked.
            drRow[dcColumn] = ((CheckBox)this.Controls["chk" + sName]).Checked;
          }
          else if (dcColumn.Caption.Equals("Date")) {
            // The picker always holds a value, so a date cell that was empty when loaded is saved
            // as the date the picker shows, which starts at today.
            drRow[dcColumn] = ((DateTimePicker)this.Controls["dat" + sName]).Value;
          }
        }

        if (ciMode != Mode.EditRecord) {
          // In edit mode the row is already in the table and was changed in place. Only a new row
          // has to be added.
          dtRecord.Rows.Add(drRow);
        }
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }
    }

    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try {
        // This is the target that was stored with Links.Add. The as cast gives null if LinkData is
        // not a string.
        string sTarget = e.Link.LinkData as string;

        System.Diagnostics.Process.Start(sTarget);
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }
    }

    private void Button_Click(object sender, EventArgs e)
    {
      // The sender's name prefix decides the action. The rest of the name is the column part used
      // to find the matching link label.
      if (((Button)sender).Name.Contains("cmdBrowse")) {
        ofdAttachment.Filter = "txt files (*.txt)|*.txt|jpeg files (*.jpg)|*.jpg|doc files (*.doc)|*.doc|docx files (*.docx)|*.docx|All files (*.*)|*.*";
        // FilterIndex starts at 1, so 5 selects the fifth pair, "All files (*.*)".
        ofdAttachment.FilterIndex = 5;
        // Clears the designer's "ofdAttachment" default so it is not offered as the file name.
        ofdAttachment.FileName = "";
        if (ofdAttachment.ShowDialog() == DialogResult.OK) {
          Button cmdBrowse = (Button)sender;
          // For example, "cmdBrowseMy~File" becomes "linkMy~File", the label made for the same
          // column.
          string sLinkName = cmdBrowse.Name.Replace("cmdBrowse", "link");
          LinkLabel lnk = (LinkLabel)this.Controls[sLinkName];
          lnk.Text = ofdAttachment.FileName;
          // The old link is replaced so that its LinkData follows the new text. Setting Text also
          // fires LinkLabel_Change, which marks the form dirty.
          lnk.Links.Clear();
          lnk.Links.Add(0, lnk.Text.Length, lnk.Text);
        }
      }
      else if (((Button)sender).Name.Contains("cmdLink")) {
        FormURL formURL = new FormURL();
        DialogResult rsltResult = formURL.ShowDialog();
        if (rsltResult == DialogResult.OK) {
          Button cmdLink = (Button)sender;
          string sLinkName = cmdLink.Name.Replace("cmdLink", "link");
          LinkLabel lnk = (LinkLabel)this.Controls[sLinkName];
          lnk.Text = "http://" + formURL.Controls["txtURL"].Text;
          lnk.Links.Clear();
          lnk.Links.Add(0, lnk.Text.Length, lnk.Text);
        }
        // A form shown with ShowDialog is not disposed when it closes, so it is disposed here once
        // its text has been read.
        formURL.Dispose();
      }
    }

    /// <summary>
    /// Each of the four change handlers does the same thing: it sets the flag that IsDirty reports.
    /// </summary>
    private void TextBox_Change(object sender, EventArgs e)
    {
      this._isDirty = true;
    }

    private void LinkLabel_Change(object sender, EventArgs e)
    {
      this._isDirty = true;
    }

    private void CheckBox_Change(object sender, EventArgs e)
    {
      this._isDirty = true;
    }

    private void DateTime_Change(object sender, EventArgs e)
    {
      this._isDirty = true;
    }
    /// <summary>
    /// The setter ignores the value it is given, so only the change handlers can alter the flag.
    /// </summary>
    public bool IsDirty { get { return _isDirty; } set { } }
    private void FormRecordDetail_Load(object sender, EventArgs e)
    {

    }

    private void FormRecordDetail_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      try {
        System.Diagnostics.Process prcHelp = new System.Diagnostics.Process();
        prcHelp.EnableRaisingEvents = false;

        // The help page is found in a help folder beside the executable. Process.Start opens it
        // with whatever program the system uses for that file type.
        prcHelp.StartInfo.FileName = Application.StartupPath + "/help/amd_help_records.html";
        prcHelp.Start();
      }
      catch (Exception ex) {
        Utils.HandleError(ex);
      }
    }
  }
}
