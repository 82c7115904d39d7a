using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Controls.MenuManager.Presenter;
using elmeTia.Controls.Utilities;
using elmeTia.Utilities;
using MenuTexts = elmeTia.Controls.MenuManager.Utilities.Cl_Utilities;

namespace elmeTia.Controls.MenuManager.View
{
    /// <summary>
    /// Okno układu menu: pozycje menu w układzie wybranego użytkownika (nazwa, opis, kolejność,
    /// domyślność, usunięcie). Zapis pyta o ponowne uruchomienie programu.
    /// </summary>
    public class Frm_MenuManager : XtraForm, I_MenuManager
    {
        private readonly ClP_MenuManager vrcPresenter;
        private List<ClE_Module> vrcModules;
        private bool vrcChanged;
        private int vrcUserId;

        private ComboBox cmbUser;
        private DataGridView grdModules;
        private SimpleButton btnSave;
        private SimpleButton btnClose;

        public Frm_MenuManager()
        {
            InitializeComponent();

            vrcPresenter = new ClP_MenuManager(this);
        }

        #region I_MenuManager

        public List<ClE_User> UserList
        {
            set
            {
                cmbUser.DataSource = value;
            }
        }

        public List<ClE_Module> ModulesDataSource
        {
            get { return vrcModules; }
            set
            {
                vrcModules = value;
                grdModules.DataSource = value;
                vrcChanged = false;
            }
        }

        public int UserId
        {
            get { return vrcUserId; }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                vrcPresenter.LoadUserData();
                LoadModules();
            }
            catch (Exception exc)
            {
                Cl_Message.Messages.Error(exc.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (vrcChanged && !Cl_Message.Messages.Question(MenuTexts.vrsCloseMenuManagerQuestion))
            {
                e.Cancel = true;
            }
        }

        private void LoadModules()
        {
            ClE_User vrlUser = cmbUser.SelectedItem as ClE_User;
            vrcUserId = vrlUser == null ? 0 : vrlUser.Id;
            vrcPresenter.LoadModulesData();
        }

        private void cmbUser_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (vrcChanged && !Cl_Message.Messages.Question(MenuTexts.vrsChangeUserQuestion))
            {
                cmbUser.SelectedValue = vrcUserId;
                return;
            }

            try
            {
                LoadModules();
            }
            catch (Exception exc)
            {
                Cl_Message.Messages.Error(exc.Message);
            }
        }

        private void grdModules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                ClE_Module vrlModule = vrcModules[e.RowIndex];

                if (grdModules.Columns[e.ColumnIndex].DataPropertyName != "Delete")
                {
                    vrlModule.Edit = true;
                }

                vrcChanged = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                grdModules.EndEdit();
                vrcPresenter.SaveModulesData();
                vrcPresenter.SaveModulesOrder();
                vrcPresenter.LoadModulesData();

                if (Cl_Message.Messages.Question(MenuTexts.vrsRestartQuestion))
                {
                    new Cl_ApplicationMethods().RestartProgram();
                }
            }
            catch (Exception exc)
            {
                Cl_Message.Messages.Error(exc.Message);
            }
        }

        private void InitializeComponent()
        {
            cmbUser = new ComboBox();
            grdModules = new DataGridView();
            btnSave = new SimpleButton();
            btnClose = new SimpleButton();

            Controls.Add(new LabelControl { Text = "Użytkownik:", Location = new Point(12, 15), AutoSize = true });

            cmbUser.Location = new Point(100, 12);
            cmbUser.Size = new Size(250, 21);
            cmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUser.DisplayMember = "Name";
            cmbUser.ValueMember = "Id";
            cmbUser.SelectionChangeCommitted += cmbUser_SelectionChangeCommitted;

            grdModules.Location = new Point(12, 42);
            grdModules.Size = new Size(660, 370);
            grdModules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdModules.AutoGenerateColumns = false;
            grdModules.AllowUserToAddRows = false;
            grdModules.AllowUserToDeleteRows = false;
            grdModules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Nazwa", Width = 180 });
            grdModules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Opis", Width = 200 });
            grdModules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Type", HeaderText = "Poziom", Width = 50, ReadOnly = true });
            grdModules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Position", HeaderText = "Pozycja", Width = 50 });
            grdModules.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Default", HeaderText = "Domyślny", Width = 60 });
            grdModules.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Delete", HeaderText = "Usuń", Width = 50 });
            grdModules.CellValueChanged += grdModules_CellValueChanged;

            btnSave.Location = new Point(516, 420);
            btnSave.Size = new Size(75, 23);
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Text = "Zapisz";
            btnSave.Click += btnSave_Click;

            btnClose.Location = new Point(597, 420);
            btnClose.Size = new Size(75, 23);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Text = "Zamknij";
            btnClose.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { cmbUser, grdModules, btnSave, btnClose });

            ClientSize = new Size(684, 455);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Układ menu";
        }
    }
}
