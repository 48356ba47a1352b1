namespace All_My_Data {
  partial class FormRecordDetail {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecordDetail));
      this.ofdAttachment = new System.Windows.Forms.OpenFileDialog();
      this.cmdSave = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ofdAttachment
      // 
      this.ofdAttachment.FileName = "ofdAttachment";
      // 
      // cmdSave
      // 
      this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdSave.Image = global::All_My_Data.Properties.Resources.greencheck;
      this.cmdSave.Location = new System.Drawing.Point(189, 346);
      this.cmdSave.Name = "cmdSave";
      this.cmdSave.Size = new System.Drawing.Size(75, 23);
      this.cmdSave.TabIndex = 1;
      this.cmdSave.Text = "Save";
      this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdSave.UseVisualStyleBackColor = true;
      this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Image = global::All_My_Data.Properties.Resources.red_x;
      this.cmdCancel.Location = new System.Drawing.Point(270, 346);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(75, 23);
      this.cmdCancel.TabIndex = 0;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdCancel.UseVisualStyleBackColor = true;
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // FormRecordDetail
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(353, 381);
      this.Controls.Add(this.cmdSave);
      this.Controls.Add(this.cmdCancel);
      this.HelpButton = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormRecordDetail";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FormRecordDetail";
      this.Load += new System.EventHandler(this.FormRecordDetail_Load);
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormRecordDetail_HelpButtonClicked);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.OpenFileDialog ofdAttachment;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdSave;

  }
}
