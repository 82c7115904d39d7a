using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Controls.BaseForms.Utilities.ErrorProvider;
using elmeTia.Controls.ViewForm.Interface;

namespace elmeTia.Controls.BaseForms.View
{
    /// <summary>
    /// Forma bazowa z przyciskami btnSave / btnCancel. Przy ładowaniu tworzy prezentera
    /// (CreatePresenter), który odtwarza rozmiar okna i zakłada blokadę obiektu; przy zamknięciu
    /// zapisuje rozmiar i zdejmuje blokadę. Zapis: OnSaving (walidacja, prezenter), potem Save.
    /// </summary>
    public partial class Frm_BaseForm : XtraForm, I_BaseForm, I_ViewFormInfo
    {
        #region Fields

        protected ClP_BaseForm vrcPresenter;
        private I_ErrorProvider<Control> vrcValidation;

        #endregion

        #region Constructor

        public Frm_BaseForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Form events

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The presenter exists before any OnLoad override of a derived form reads it.
            if (vrcPresenter == null && !DesignMode)
            {
                vrcPresenter = CreatePresenter();
            }
        }

        private void Frm_BaseForm_Load(object sender, EventArgs e)
        {
            OnFormLoad();
        }

        /// <summary>
        /// Tworzy prezentera, gdy nie został podany, uruchamia jego ładowanie (rozmiar okna,
        /// blokada, źródła danych), potem InitControls i walidację.
        /// </summary>
        protected virtual void OnFormLoad()
        {
            if (DesignMode)
            {
                return;
            }

            if (vrcPresenter == null)
            {
                vrcPresenter = CreatePresenter();
            }

            if (vrcPresenter != null)
            {
                vrcPresenter.OnFormStartLoad();
                vrcPresenter.LoadDataSources();
            }

            InitControls();
            vrcValidation = CreateValidation();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!e.Cancel && vrcPresenter != null)
            {
                e.Cancel = !vrcPresenter.OnClosing();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (vrcPresenter != null)
            {
                ClP_BaseForm vrlPresenter = vrcPresenter;
                vrcPresenter = null;

                vrlPresenter.OnFormClosed();
                // Zwalnia prezentera, a on tę formę.
                vrlPresenter.OnClosed();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Forma, która w OnSaving sama wywołała Save (zamknięcie z OK), nie zapisuje drugi raz.
            if (OnSaving() && DialogResult != DialogResult.OK)
            {
                Save();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            if (!Modal)
            {
                Close();
            }
        }

        #endregion

        #region Virtual methods

        protected virtual ClP_BaseForm CreatePresenter()
        {
            return null;
        }

        protected virtual void InitControls()
        {
        }

        protected virtual I_ErrorProvider<Control> CreateValidation()
        {
            return null;
        }

        /// <summary>
        /// True, gdy można zapisać: brak błędów walidacji i zgoda prezentera.
        /// </summary>
        protected virtual bool OnSaving()
        {
            return !CheckErrors() && (vrcPresenter == null || vrcPresenter.OnSaving());
        }

        /// <summary>
        /// Zapis prezentera i zamknięcie okna z wynikiem OK.
        /// </summary>
        protected virtual void Save()
        {
            if (vrcPresenter != null)
            {
                vrcPresenter.Save();
            }

            DialogResult = DialogResult.OK;

            if (!Modal)
            {
                Close();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True, gdy są błędy walidacji.
        /// </summary>
        public bool CheckErrors()
        {
            return vrcValidation != null && vrcValidation.CheckErrors();
        }

        protected void BlockControl(Control vrpControl)
        {
            BlockControl(vrpControl, true);
        }

        protected void BlockControl(Control vrpControl, bool vrpBlock)
        {
            GetControlsBlocker().BlockControl(vrpControl, vrpBlock);
        }

        private I_ControlsBlocker GetControlsBlocker()
        {
            return vrcPresenter != null ? vrcPresenter.GetControlsBlocker() : new Cl_ControlsBlocker();
        }

        #endregion

        #region I_BaseForm

        [Browsable(false)]
        public bool IsSizeable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow; }
        }

        /// <summary>
        /// Blokuje wszystkie kontrolki; Zamknij zostaje dostępne.
        /// </summary>
        public void BlockAllControls()
        {
            GetControlsBlocker().BlockControls(Controls);
            btnCancel.Enabled = true;
        }

        public void ChangeButtonsMode(E_ButtonsMode vrpMode)
        {
            btnSave.Visible = vrpMode != E_ButtonsMode.CloseOnly;

            switch (vrpMode)
            {
                case E_ButtonsMode.SaveAndCancel: btnSave.Text = "Zapisz"; btnCancel.Text = "Anuluj"; break;
                case E_ButtonsMode.OkAndCancel: btnSave.Text = "OK"; btnCancel.Text = "Anuluj"; break;
                case E_ButtonsMode.ChooseAndCancel: btnSave.Text = "Wybierz"; btnCancel.Text = "Anuluj"; break;
                case E_ButtonsMode.ChooseAndClose: btnSave.Text = "Wybierz"; btnCancel.Text = "Zamknij"; break;
                case E_ButtonsMode.CloseOnly: btnCancel.Text = "Zamknij"; break;
            }
        }

        public void ShowToolTip(string vrpText, string vrpTitle)
        {
            toolTip.ToolTipTitle = vrpTitle;
            toolTip.SetToolTip(this, vrpText);
            toolTip.SetToolTip(btnCancel, vrpText);
        }

        public E_DialogResult ShowDialogWindow()
        {
            return (E_DialogResult)ShowDialog();
        }

        public void CloseDialogWindow()
        {
            Close();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public ClP_BaseForm Presenter
        {
            get { return vrcPresenter; }
            set { vrcPresenter = value; }
        }

        [Browsable(false)]
        public bool IsLoading { get; set; }

        /// <summary>
        /// Zapis w oknie postępu (Cl_Loader).
        /// </summary>
        [Browsable(true), Category("elmeTia"), Description("Zapis obiektu w oknie postępu."), DefaultValue(false)]
        public bool UseLoader { get; set; }

        #endregion
    }
}
