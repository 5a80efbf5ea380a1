namespace Sage.Presentation.Reporting
{
    partial class ReportDetail
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OpenReportFile = new System.Windows.Forms.Button();
            this.filePath = new System.Windows.Forms.TextBox();
            this.rFileLabel = new System.Windows.Forms.Label();
            this.name = new System.Windows.Forms.TextBox();
            this.rnameLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupPathcombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // OpenReportFile
            // 
            this.OpenReportFile.Location = new System.Drawing.Point(334, 243);
            this.OpenReportFile.Name = "OpenReportFile";
            this.OpenReportFile.Size = new System.Drawing.Size(79, 23);
            this.OpenReportFile.TabIndex = 21;
            this.OpenReportFile.Text = "Browse...";
            this.OpenReportFile.UseVisualStyleBackColor = true;
            this.OpenReportFile.Click += new System.EventHandler(this.OpenReportFile_Click);
            // 
            // filePath
            // 
            this.filePath.Location = new System.Drawing.Point(126, 244);
            this.filePath.Name = "filePath";
            this.filePath.Size = new System.Drawing.Size(202, 22);
            this.filePath.TabIndex = 20;
            this.filePath.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // rFileLabel
            // 
            this.rFileLabel.AutoSize = true;
            this.rFileLabel.Location = new System.Drawing.Point(22, 249);
            this.rFileLabel.Name = "rFileLabel";
            this.rFileLabel.Size = new System.Drawing.Size(82, 17);
            this.rFileLabel.TabIndex = 19;
            this.rFileLabel.Text = "*Report file:";
            // 
            // name
            // 
            this.name.Location = new System.Drawing.Point(126, 208);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(202, 22);
            this.name.TabIndex = 18;
            this.name.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // rnameLabel
            // 
            this.rnameLabel.AutoSize = true;
            this.rnameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rnameLabel.Location = new System.Drawing.Point(22, 208);
            this.rnameLabel.Name = "rnameLabel";
            this.rnameLabel.Size = new System.Drawing.Size(99, 17);
            this.rnameLabel.TabIndex = 17;
            this.rnameLabel.Text = "*Report name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 17);
            this.label3.TabIndex = 15;
            this.label3.Text = "Report group:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(383, 17);
            this.label7.TabIndex = 24;
            this.label7.Text = "Use this window to add/edit Crystal reports  on the menu list";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 17);
            this.label1.TabIndex = 25;
            this.label1.Text = "Selet an existing menu group or enter a new group:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 170);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(206, 17);
            this.label2.TabIndex = 26;
            this.label2.Text = "Enter or edit report information:";
            // 
            // groupPathcombo
            // 
            this.groupPathcombo.AllowDrop = true;
            this.groupPathcombo.FormattingEnabled = true;
            this.groupPathcombo.Location = new System.Drawing.Point(126, 107);
            this.groupPathcombo.Name = "groupPathcombo";
            this.groupPathcombo.Size = new System.Drawing.Size(202, 24);
            this.groupPathcombo.TabIndex = 27;
            this.groupPathcombo.DisplayMember = "Name";
            this.groupPathcombo.ValueMember = "Value";
            this.groupPathcombo.DropDown += new System.EventHandler(this.groupPathcombo_DropDown);
            this.groupPathcombo.SelectionChangeCommitted += new System.EventHandler(this.groupPathcombo_SelectionChangeCommitted);
            this.groupPathcombo.TextChanged += new System.EventHandler(this.groupPathcombo_TextChanged);
            // 
            // ReportDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPathcombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.OpenReportFile);
            this.Controls.Add(this.filePath);
            this.Controls.Add(this.rFileLabel);
            this.Controls.Add(this.name);
            this.Controls.Add(this.rnameLabel);
            this.Controls.Add(this.label3);
            this.Name = "ReportDetail";
            this.Size = new System.Drawing.Size(427, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button OpenReportFile;
        private System.Windows.Forms.TextBox filePath;
        private System.Windows.Forms.Label rFileLabel;
        private System.Windows.Forms.TextBox name;
        private System.Windows.Forms.Label rnameLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox groupPathcombo;
    }
}
