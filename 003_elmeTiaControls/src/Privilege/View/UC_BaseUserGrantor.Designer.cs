using DevExpress.XtraEditors;

namespace elmeTia.Controls.Privilege.View
{
    partial class UC_BaseUserGrantor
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
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lbcUsersWithout = new DevExpress.XtraEditors.ListBoxControl();
            this.lblUsersWithout = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lbcUsersWith = new DevExpress.XtraEditors.ListBoxControl();
            this.lblUsersWith = new DevExpress.XtraEditors.LabelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciButton1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciButton2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciButton3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciButton4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcUsersWithout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcUsersWith)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel2.Controls.Add(this.layoutControl1);
            this.splitContainerControl1.Size = new System.Drawing.Size(682, 560);
            this.splitContainerControl1.SplitterDistance = 295;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // groupControl1
            // 
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(682, 295);
            this.groupControl1.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.btnAdd);
            this.layoutControl1.Controls.Add(this.btnAddAll);
            this.layoutControl1.Controls.Add(this.btnRemove);
            this.layoutControl1.Controls.Add(this.btnRemoveAll);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(682, 261);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Resize += new System.EventHandler(this.layoutControl1_Resize);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lbcUsersWithout);
            this.panelControl1.Controls.Add(this.lblUsersWithout);
            this.panelControl1.Location = new System.Drawing.Point(2, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(275, 257);
            this.panelControl1.TabIndex = 0;
            // 
            // lbcUsersWithout
            // 
            this.lbcUsersWithout.BackColor = System.Drawing.SystemColors.Window;
            this.lbcUsersWithout.DisplayMember = "FullName";
            this.lbcUsersWithout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbcUsersWithout.Name = "lbcUsersWithout";
            this.lbcUsersWithout.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbcUsersWithout.TabIndex = 1;
            // 
            // lblUsersWithout
            // 
            this.lblUsersWithout.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUsersWithout.Name = "lblUsersWithout";
            this.lblUsersWithout.TabIndex = 0;
            this.lblUsersWithout.Text = "Nieprzypisani użytkownicy";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(283, 60);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(116, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Dodaj >";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(283, 89);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(116, 23);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Text = "Dodaj wszystkich >>";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(283, 136);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(116, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "< Usuń";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(283, 165);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(116, 23);
            this.btnRemoveAll.TabIndex = 4;
            this.btnRemoveAll.Text = "<< Usuń wszystkich";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.lbcUsersWith);
            this.panelControl2.Controls.Add(this.lblUsersWith);
            this.panelControl2.Location = new System.Drawing.Point(405, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(275, 257);
            this.panelControl2.TabIndex = 5;
            // 
            // lbcUsersWith
            // 
            this.lbcUsersWith.BackColor = System.Drawing.SystemColors.Window;
            this.lbcUsersWith.DisplayMember = "FullName";
            this.lbcUsersWith.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbcUsersWith.Name = "lbcUsersWith";
            this.lbcUsersWith.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbcUsersWith.TabIndex = 1;
            // 
            // lblUsersWith
            // 
            this.lblUsersWith.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUsersWith.Name = "lblUsersWith";
            this.lblUsersWith.TabIndex = 0;
            this.lblUsersWith.Text = "Przypisani użytkownicy";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.lciButton1,
            this.lciButton2,
            this.lciButton3,
            this.lciButton4,
            this.emptySpaceItem2,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(682, 261);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(279, 261);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(279, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(124, 58);
            // 
            // lciButton1
            // 
            this.lciButton1.Control = this.btnAdd;
            this.lciButton1.Location = new System.Drawing.Point(279, 58);
            this.lciButton1.Name = "lciButton1";
            this.lciButton1.Size = new System.Drawing.Size(124, 29);
            this.lciButton1.TextVisible = false;
            // 
            // lciButton2
            // 
            this.lciButton2.Control = this.btnAddAll;
            this.lciButton2.Location = new System.Drawing.Point(279, 87);
            this.lciButton2.Name = "lciButton2";
            this.lciButton2.Size = new System.Drawing.Size(124, 47);
            this.lciButton2.TextVisible = false;
            // 
            // lciButton3
            // 
            this.lciButton3.Control = this.btnRemove;
            this.lciButton3.Location = new System.Drawing.Point(279, 134);
            this.lciButton3.Name = "lciButton3";
            this.lciButton3.Size = new System.Drawing.Size(124, 29);
            this.lciButton3.TextVisible = false;
            // 
            // lciButton4
            // 
            this.lciButton4.Control = this.btnRemoveAll;
            this.lciButton4.Location = new System.Drawing.Point(279, 163);
            this.lciButton4.Name = "lciButton4";
            this.lciButton4.Size = new System.Drawing.Size(124, 29);
            this.lciButton4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.Location = new System.Drawing.Point(279, 192);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(124, 69);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl2;
            this.layoutControlItem2.Location = new System.Drawing.Point(403, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(279, 261);
            this.layoutControlItem2.TextVisible = false;
            // 
            // UC_BaseUserGrantor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "UC_BaseUserGrantor";
            this.Size = new System.Drawing.Size(682, 560);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcUsersWithout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcUsersWith)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        protected DevExpress.XtraEditors.GroupControl groupControl1;
        protected DevExpress.XtraLayout.LayoutControl layoutControl1;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
        protected DevExpress.XtraEditors.PanelControl panelControl2;
        protected DevExpress.XtraEditors.SimpleButton btnAdd;
        protected DevExpress.XtraEditors.SimpleButton btnAddAll;
        protected DevExpress.XtraEditors.SimpleButton btnRemove;
        protected DevExpress.XtraEditors.SimpleButton btnRemoveAll;
        protected DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        protected DevExpress.XtraLayout.LayoutControlItem lciButton1;
        protected DevExpress.XtraLayout.LayoutControlItem lciButton2;
        protected DevExpress.XtraLayout.LayoutControlItem lciButton3;
        protected DevExpress.XtraLayout.LayoutControlItem lciButton4;
        protected DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        protected DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.ListBoxControl lbcUsersWithout;
        private DevExpress.XtraEditors.LabelControl lblUsersWithout;
        private DevExpress.XtraEditors.ListBoxControl lbcUsersWith;
        private DevExpress.XtraEditors.LabelControl lblUsersWith;
    }
}
