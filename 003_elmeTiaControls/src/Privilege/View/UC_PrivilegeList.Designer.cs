namespace elmeTia.Controls.Privilege.View
{
    partial class UC_PrivilegeList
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
            this.grcPrivileges = new DevExpress.XtraGrid.GridControl();
            this.grvPrivileges = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grcPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPrivileges)).BeginInit();
            this.SuspendLayout();
            // 
            // grcPrivileges
            // 
            this.grcPrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grcPrivileges.Location = new System.Drawing.Point(0, 0);
            this.grcPrivileges.MainView = this.grvPrivileges;
            this.grcPrivileges.Name = "grcPrivileges";
            this.grcPrivileges.Size = new System.Drawing.Size(678, 272);
            this.grcPrivileges.TabIndex = 0;
            // 
            // grvPrivileges
            // 
            this.grvPrivileges.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSymbol,
            this.colName,
            this.colDescription});
            this.grvPrivileges.Name = "grvPrivileges";
            this.grvPrivileges.OptionsBehavior.Editable = false;
            this.grvPrivileges.OptionsView.ShowGroupPanel = false;
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = "Symbol";
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Opis";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            // 
            // UC_PrivilegeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grcPrivileges);
            this.Name = "UC_PrivilegeList";
            this.Size = new System.Drawing.Size(678, 272);
            ((System.ComponentModel.ISupportInitialize)(this.grcPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPrivileges)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grcPrivileges;
        private DevExpress.XtraGrid.Views.Grid.GridView grvPrivileges;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
    }
}
