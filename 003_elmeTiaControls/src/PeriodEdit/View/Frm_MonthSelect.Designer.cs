namespace elmeTia.Controls.PeriodEdit.View
{
    partial class Frm_MonthSelect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.frlueMonth = new DevExpress.XtraEditors.LookUpEdit();
            this.frnumYear = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.frnumYear)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(50, 13);
            this.labelControl1.Text = "Miesiąc:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 13);
            this.labelControl2.Text = "Rok:";
            // 
            // frlueMonth
            // 
            this.frlueMonth.Location = new System.Drawing.Point(70, 12);
            this.frlueMonth.Name = "frlueMonth";
            this.frlueMonth.Properties.DisplayMember = "Name";
            this.frlueMonth.Properties.ValueMember = "Id";
            this.frlueMonth.Properties.NullText = "";
            this.frlueMonth.Size = new System.Drawing.Size(150, 20);
            this.frlueMonth.TabIndex = 0;
            // 
            // frnumYear
            // 
            this.frnumYear.Location = new System.Drawing.Point(70, 40);
            this.frnumYear.Minimum = new decimal(new int[] { 1753, 0, 0, 0 });
            this.frnumYear.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.frnumYear.Value = new decimal(new int[] { 2014, 0, 0, 0 });
            this.frnumYear.Name = "frnumYear";
            this.frnumYear.Size = new System.Drawing.Size(80, 20);
            this.frnumYear.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(64, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(145, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Frm_MonthSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 110);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.frlueMonth);
            this.Controls.Add(this.frnumYear);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "Frm_MonthSelect";
            this.Text = "Wybierz miesiąc";
            ((System.ComponentModel.ISupportInitialize)(this.frnumYear)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit frlueMonth;
        private System.Windows.Forms.NumericUpDown frnumYear;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
