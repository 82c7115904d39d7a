namespace elmeTia.Controls.BaseForms.View
{
    partial class Frm_BaseList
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.vruList = new UC_BaseList();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(383, 491);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Wybierz";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(464, 491);
            this.btnCancel.TabIndex = 2;
            // 
            // groupControl
            // 
            this.groupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                            | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl.Controls.Add(this.vruList);
            this.groupControl.Location = new System.Drawing.Point(4, 4);
            this.groupControl.Name = "groupControl";
            this.groupControl.ShowCaption = false;
            this.groupControl.Size = new System.Drawing.Size(542, 479);
            this.groupControl.TabIndex = 33;
            // 
            // vruList
            // 
            this.vruList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vruList.Location = new System.Drawing.Point(2, 2);
            this.vruList.Name = "vruList";
            this.vruList.Size = new System.Drawing.Size(538, 475);
            this.vruList.TabIndex = 0;
            // 
            // Frm_BaseList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 522);
            this.Controls.Add(this.groupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(467, 461);
            this.Name = "Frm_BaseList";
            this.Text = "Frm_BaseList";
            this.Load += new System.EventHandler(this.Frm_BaseList_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.groupControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected DevExpress.XtraEditors.GroupControl groupControl;
        protected UC_BaseList vruList;
    }
}
