using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Presenter;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Interface;
using elmeTia.Utilities.User.Interface;

namespace elmeTia.Controls.Privilege.View
{
    /// <summary>
    /// Wspólny panel nadawania: lista pozycji (dodawana przez klasę pochodną do groupControl1),
    /// pod nią użytkownicy nieprzypisani i przypisani oraz przyciski przenoszące użytkowników.
    /// Program przekazuje SetCommon i Users przed pierwszym użyciem, a zmiany zapisuje SaveChanges.
    /// </summary>
    public abstract partial class UC_BaseUserGrantor : XtraUserControl, I_BaseUserGrantor
    {
        private ClP_BaseGrantor vrcPresenterInstance;

        protected UC_BaseUserGrantor()
        {
            InitializeComponent();
        }

        protected abstract ClP_BaseGrantor CreatePresenter();

        /// <summary>
        /// Built on first use, when the derived panel already has its I_Common.
        /// </summary>
        protected ClP_BaseGrantor vrcPresenter
        {
            get
            {
                if (vrcPresenterInstance == null)
                    vrcPresenterInstance = CreatePresenter();
                return vrcPresenterInstance;
            }
        }

        public virtual void SetCommon(I_Common vrpCommon)
        {
        }

        public virtual void SetPrivilegeManager(I_PrivilegeManager vrpPrivilegeManager)
        {
        }

        public void SaveChanges()
        {
            vrcPresenter.SaveChanges();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<I_User> Users { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<I_User> UsersWith
        {
            set { SetUsers(lbcUsersWith, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<I_User> UsersWithout
        {
            set { SetUsers(lbcUsersWithout, value); }
        }

        [Browsable(false)]
        public IEnumerable<I_User> SelectedUsersWith
        {
            get { return lbcUsersWith.SelectedItems.Cast<I_User>(); }
        }

        [Browsable(false)]
        public IEnumerable<I_User> SelectedUsersWithout
        {
            get { return lbcUsersWithout.SelectedItems.Cast<I_User>(); }
        }

        private static void SetUsers(ListBoxControl vrpList, IEnumerable<I_User> vrpUsers)
        {
            vrpList.DataSource = vrpUsers.ToList();
            // Binding selects the first row; nothing is moved until the user picks.
            vrpList.ClearSelected();
        }

        /// <summary>
        /// Keeps both user lists equally wide on either side of the buttons, as the layout items
        /// place them.
        /// </summary>
        private void layoutControl1_Resize(object sender, EventArgs e)
        {
            int vrlListWidth = Math.Max(0, (layoutControl1.ClientSize.Width - btnAdd.Width - 16) / 2);
            int vrlListHeight = Math.Max(0, layoutControl1.ClientSize.Height - 4);
            int vrlButtonsLeft = 2 + vrlListWidth + 6;

            panelControl1.SetBounds(2, 2, vrlListWidth, vrlListHeight);
            foreach (SimpleButton vrlButton in new[] { btnAdd, btnAddAll, btnRemove, btnRemoveAll })
                vrlButton.Left = vrlButtonsLeft;
            panelControl2.SetBounds(vrlButtonsLeft + btnAdd.Width + 6, 2, vrlListWidth, vrlListHeight);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            vrcPresenter.Add();
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            vrcPresenter.AddAll();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            vrcPresenter.Remove();
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            vrcPresenter.RemoveAll();
        }
    }
}
