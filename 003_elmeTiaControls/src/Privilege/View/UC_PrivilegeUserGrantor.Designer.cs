using DevExpress.XtraEditors;
namespace elmeTia.Controls.Privilege.View
{
    partial class UC_PrivilegeUserGrantor
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta komponentów
        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            vruPrivileges = new elmeTia.Controls.Privilege.View.UC_PrivilegeList();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(vruPrivileges);
            this.groupControl1.Text = "Uprawnienia";
            // 
            // layoutControl1
            // 
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(971, 416, 598, 396);
            this.layoutControl1.Controls.SetChildIndex(this.btnAdd, 0);
            this.layoutControl1.Controls.SetChildIndex(this.btnAddAll, 0);
            this.layoutControl1.Controls.SetChildIndex(this.btnRemove, 0);
            this.layoutControl1.Controls.SetChildIndex(this.btnRemoveAll, 0);
            this.layoutControl1.Controls.SetChildIndex(this.panelControl1, 0);
            this.layoutControl1.Controls.SetChildIndex(this.panelControl2, 0);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            // 
            // vruPrivileges
            // 
            this.vruPrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vruPrivileges.FullGrid = true;
            this.vruPrivileges.LoadDataSource = false;
            this.vruPrivileges.Location = new System.Drawing.Point(2, 21);
            this.vruPrivileges.MultiSelect = true;
            this.vruPrivileges.MultiSelectColumn = true;
            this.vruPrivileges.Name = "vruPrivileges";
            this.vruPrivileges.Size = new System.Drawing.Size(678, 272);
            this.vruPrivileges.TabIndex = 0;
            // 
            // UC_PrivilegeUserGrantor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UC_PrivilegeUserGrantor";
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private elmeTia.Controls.Privilege.View.UC_PrivilegeList vruPrivileges;
    }
}
