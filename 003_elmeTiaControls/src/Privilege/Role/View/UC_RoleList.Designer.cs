namespace elmeTia.Controls.Privilege.Role.View
{
    partial class UC_RoleList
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
            this.grcRoles = new DevExpress.XtraGrid.GridControl();
            this.grvRoles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grcRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvRoles)).BeginInit();
            this.SuspendLayout();
            // 
            // grcRoles
            // 
            this.grcRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grcRoles.Location = new System.Drawing.Point(0, 0);
            this.grcRoles.MainView = this.grvRoles;
            this.grcRoles.Name = "grcRoles";
            this.grcRoles.Size = new System.Drawing.Size(678, 272);
            this.grcRoles.TabIndex = 0;
            // 
            // grvRoles
            // 
            this.grvRoles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSymbol,
            this.colName,
            this.colDescription});
            this.grvRoles.Name = "grvRoles";
            this.grvRoles.OptionsBehavior.Editable = false;
            this.grvRoles.OptionsView.ShowGroupPanel = false;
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
            // UC_RoleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grcRoles);
            this.Name = "UC_RoleList";
            this.Size = new System.Drawing.Size(678, 272);
            ((System.ComponentModel.ISupportInitialize)(this.grcRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvRoles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grcRoles;
        private DevExpress.XtraGrid.Views.Grid.GridView grvRoles;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
    }
}
