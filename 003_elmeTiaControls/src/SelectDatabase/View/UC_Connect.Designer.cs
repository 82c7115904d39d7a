namespace elmeTia.Controls.SelectDatabase.View
{
    partial class UC_Connect
    {
        #region Component Designer generated code

        /// <summary>
        /// Required by the Designer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnChangeDatabase = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnLoadLicense = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.btnChangeDatabase);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(347, 70);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Baza danych";
            // 
            // btnChangeDatabase
            // 
            this.btnChangeDatabase.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnChangeDatabase.Appearance.Options.UseTextOptions = true;
            this.btnChangeDatabase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnChangeDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnChangeDatabase.Image = global::elmeTia.Controls.Properties.Resources.realvista_development_database_24;
            this.btnChangeDatabase.ImageIndex = 0;
            this.btnChangeDatabase.Location = new System.Drawing.Point(98, 30);
            this.btnChangeDatabase.Name = "btnChangeDatabase";
            this.btnChangeDatabase.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnChangeDatabase.Size = new System.Drawing.Size(150, 30);
            this.btnChangeDatabase.TabIndex = 1;
            this.btnChangeDatabase.Text = "Wybierz bazę danych";
            this.btnChangeDatabase.Click += new System.EventHandler(this.btnChangeDatabase_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.btnLoadLicense);
            this.groupControl2.Location = new System.Drawing.Point(0, 76);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(347, 70);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Licencja";
            // 
            // btnLoadLicense
            // 
            this.btnLoadLicense.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLoadLicense.Appearance.Options.UseTextOptions = true;
            this.btnLoadLicense.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnLoadLicense.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnLoadLicense.Image = global::elmeTia.Controls.Properties.Resources.vista_projectmanagment_contract_24;
            this.btnLoadLicense.ImageIndex = 1;
            this.btnLoadLicense.Location = new System.Drawing.Point(98, 30);
            this.btnLoadLicense.Name = "btnLoadLicense";
            this.btnLoadLicense.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLoadLicense.Size = new System.Drawing.Size(150, 30);
            this.btnLoadLicense.TabIndex = 1;
            this.btnLoadLicense.Text = "Wczytaj plik licencji";
            this.btnLoadLicense.Click += new System.EventHandler(this.btnLoadLicense_Click);
            // 
            // UC_Connect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "UC_Connect";
            this.Size = new System.Drawing.Size(347, 153);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.GroupControl groupControl1;
        protected DevExpress.XtraEditors.SimpleButton btnChangeDatabase;
        protected DevExpress.XtraEditors.GroupControl groupControl2;
        protected DevExpress.XtraEditors.SimpleButton btnLoadLicense;
    }
}
