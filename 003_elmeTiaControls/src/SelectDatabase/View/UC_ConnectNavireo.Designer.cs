namespace elmeTia.Controls.SelectDatabase.View
{
    partial class UC_ConnectNavireo
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzany zasób powinien zostać zlikwidowany; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLoadLicense = new DevExpress.XtraEditors.SimpleButton();
            this.grpLicense = new DevExpress.XtraEditors.GroupControl();
            this.grpScripts = new DevExpress.XtraEditors.GroupControl();
            this.btnExecuteScripts = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicense)).BeginInit();
            this.grpLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpScripts)).BeginInit();
            this.grpScripts.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoadLicense
            // 
            this.btnLoadLicense.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLoadLicense.Appearance.Options.UseTextOptions = true;
            this.btnLoadLicense.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnLoadLicense.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnLoadLicense.Image = global::elmeTia.Controls.Properties.Resources.vista_projectmanagment_contract_24;
            this.btnLoadLicense.ImageIndex = 0;
            this.btnLoadLicense.Location = new System.Drawing.Point(98, 30);
            this.btnLoadLicense.Name = "btnLoadLicense";
            this.btnLoadLicense.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLoadLicense.Size = new System.Drawing.Size(150, 30);
            this.btnLoadLicense.TabIndex = 1;
            this.btnLoadLicense.Text = "Zmień plik licencji";
            this.btnLoadLicense.Click += new System.EventHandler(this.btnLoadLicense_Click);
            // 
            // grpLicense
            // 
            this.grpLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLicense.Controls.Add(this.btnLoadLicense);
            this.grpLicense.Location = new System.Drawing.Point(0, 0);
            this.grpLicense.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.Size = new System.Drawing.Size(347, 70);
            this.grpLicense.TabIndex = 2;
            this.grpLicense.Text = "Licencja";
            // 
            // grpScripts
            // 
            this.grpScripts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpScripts.Controls.Add(this.btnExecuteScripts);
            this.grpScripts.Location = new System.Drawing.Point(0, 76);
            this.grpScripts.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.grpScripts.Name = "grpScripts";
            this.grpScripts.Size = new System.Drawing.Size(347, 70);
            this.grpScripts.TabIndex = 3;
            this.grpScripts.Text = "Baza danych";
            // 
            // btnExecuteScripts
            // 
            this.btnExecuteScripts.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExecuteScripts.Appearance.Options.UseTextOptions = true;
            this.btnExecuteScripts.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnExecuteScripts.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnExecuteScripts.Image = global::elmeTia.Controls.Properties.Resources.realvista_development_database_24;
            this.btnExecuteScripts.ImageIndex = 0;
            this.btnExecuteScripts.Location = new System.Drawing.Point(98, 30);
            this.btnExecuteScripts.Name = "btnExecuteScripts";
            this.btnExecuteScripts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnExecuteScripts.Size = new System.Drawing.Size(150, 30);
            this.btnExecuteScripts.TabIndex = 1;
            this.btnExecuteScripts.Text = "Wykonaj skrypty";
            this.btnExecuteScripts.Click += new System.EventHandler(this.btnExecuteScripts_Click);
            // 
            // UC_ConnectNavireo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpScripts);
            this.Controls.Add(this.grpLicense);
            this.Name = "UC_ConnectNavireo";
            this.Size = new System.Drawing.Size(347, 153);
            ((System.ComponentModel.ISupportInitialize)(this.grpLicense)).EndInit();
            this.grpLicense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpScripts)).EndInit();
            this.grpScripts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.SimpleButton btnLoadLicense;
        protected DevExpress.XtraEditors.GroupControl grpLicense;
        protected DevExpress.XtraEditors.GroupControl grpScripts;
        protected DevExpress.XtraEditors.SimpleButton btnExecuteScripts;
    }
}
