/*
 * A DevExpress lookup editor for choosing a period type, which hands the date arithmetic to a
 * presenter and keeps the resulting range, month and year in its own fields. The presenter is
 * created in the constructor and asked to fill the view, and the option list sits in bsPeriodType
 * as the lookup's data source. Picking an option runs CalculatePeriod inside OnEditValueChanging,
 * which can refuse the change, and accepted changes are announced through PeriodEditValueChanged.
 * A hidden glyph button, shown only for the month and period types, and reselecting the same
 * option from the popup both recalculate the current choice. IsBeingRestored lets SetEditorValues
 * and RestoreControlData apply a stored choice without recalculation, and GetControlData produces
 * the XML that RestoreControlData reads back.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using elmeTia.Controls.PeriodEdit.Entity;
using DevExpress.XtraEditors.Controls;
using elmeTia.Controls.PeriodEdit.Presenter;
using elmeTia.Controls.PeriodEdit.Utilities;
using elmeTia.Controls.Utilities;
using System.Windows.Forms;
using System.ComponentModel;
using elmeTia.Controls.PeriodEdit.Interface;
using System.Xml.Linq;
using elmeTia.Controls.FormManager.Interface;

namespace elmeTia.Controls.PeriodEdit.View
{
    [ToolboxItem(true)]
    public class Cl_PeriodEdit : LookUpEdit, I_PeriodEdit, I_PanelControlData
    {
        /// <summary>
        /// Designer-set range behind SelectedDateFrom and SelectedDateTo, applied only from
        /// OnLoaded and kept apart from the live range in vrcPeriodFrom and vrcPeriodTo.
        /// </summary>
        private DateTime vrcSelectedDateTo;
        private DateTime vrcSelectedDateFrom;
        /// <summary>
        /// Created only outside design mode, so the methods that use it without a check assume a
        /// running application.
        /// </summary>
        private ClP_PeriodEdit vrcPresenter;
        private BindingSource bsPeriodType;
        /// <summary>
        /// Live result of the last calculation or restore; the public PeriodFrom, PeriodTo, Month
        /// and Year getters return these fields as they are.
        /// </summary>
        private DateTime vrcPeriodFrom;
        private DateTime vrcPeriodTo;
        private int vrcMonth;
        private int vrcYear;
        private EditorButton vrcChangePeriodButton;
        /// <summary>
        /// Value being chosen; PeriodDescription uses it as a one-based row index, so it must match
        /// the option the presenter is currently describing.
        /// </summary>
        int vrcNewValue = 0;
        /// <summary>
        /// Value held when the popup opened, compared in OnPopupClosed to detect that the same
        /// option was picked again.
        /// </summary>
        int vrcOldValue = 0;
        /// <summary>
        /// Set when CalculatePeriod refuses a choice, so that the following popup close does not
        /// recalculate the old value that stayed selected.
        /// </summary>
        bool vrcCanceled = false;

        /// <summary>
        /// True while a stored choice is being applied; OnEditValueChanging then accepts the value
        /// without calling CalculatePeriod.
        /// </summary>
        [Browsable(false)]
        public bool IsBeingRestored { get; set; }

        #region konstruktor klasy

        static Cl_PeriodEdit()
        {
            Cl_PeriodEditProperties.Register();
        }

        public Cl_PeriodEdit()
        {
            // InitializeComponent runs first so the presenter and option list exist; the defaults
            // set after it can be replaced by property assignments made after construction, and
            // OnLoaded reads whatever values are final.
            InitializeComponent();
            vrcSelectedDateFrom = DateTime.Today;
            // The default live range spans one day, from today to tomorrow; the null branch of
            // OnEditValueChanging restores the same defaults.
            vrcSelectedDateTo = DateTime.Today.AddDays(1);
            SelectedMonth = E_Month.January;
            SelectedYear = 2014;
            SelectedPeriotType = E_PeriodType.NotSelected;
            vrcPeriodFrom = DateTime.Today;
            vrcPeriodTo = DateTime.Today.AddDays(1);
            vrcMonth = DateTime.Today.Month;
            vrcYear = DateTime.Today.Year;
            IsBeingRestored = false;
        }

        #endregion

        /// <summary>
        /// Adds the change-period button once the control is loaded and, when the designer chose a
        /// concrete type, applies the designer dates, month and year through SetEditorValues.
        /// </summary>
        protected override void OnLoaded()
        {
            if (!Cl_Utilities.IsInDesignMode())
            {
                CreateChangePeriodButton();

                // NotSelected leaves the editor empty, and CurrentFinancialYear is not applied
                // from designer values here.
                if (SelectedPeriotType != E_PeriodType.NotSelected && SelectedPeriotType != E_PeriodType.CurrentFinancialYear)
                {
                    SetEditorValues((int)SelectedPeriotType, SelectedDateFrom, SelectedDateTo, (int)SelectedMonth, SelectedYear);
                }
            }
        }

        /// <summary>
        /// Create presenter instance
        /// </summary>
        internal virtual ClP_PeriodEdit CreatePresenter()
        {
            return new ClP_PeriodEdit(this);
        }

        public override string EditorTypeName
        {
            get
            {
                return "PeriodEditProperties";
            }
        }

        /// <summary>
        /// For the month and period types IsBeingRestored makes OnEditValueChanging accept the
        /// assignment without CalculatePeriod; that assignment also stores the type in vrcNewValue,
        /// so the CreateDescription call after it writes into the matching row. Other types take
        /// the normal changing path, where CalculatePeriod may replace the given dates or cancel.
        /// The finally block clears the flag even if the presenter throws.
        /// </summary>
        public void SetEditorValues(int vrpType, DateTime vrpPeriodFrom, DateTime vrpPeriodTo, int vrpMonth, int vrpYear)
        {
            try
            {
                vrcPeriodFrom = vrpPeriodFrom;
                vrcPeriodTo = vrpPeriodTo;
                vrcMonth = vrpMonth;
                vrcYear = vrpYear;

                switch (vrpType)
                {
                    case (int)E_PeriodType.AnyMonth:
                        IsBeingRestored = true;
                        this.EditValue = vrpType;
                        vrcPresenter.CreateDescription(Month, Year);
                        break;
                    case (int)E_PeriodType.AnyPeriod:
                        IsBeingRestored = true;
                        this.EditValue = vrpType;
                        vrcPresenter.CreateDescription(PeriodFrom, PeriodTo);
                        break;
                    default:
                        this.EditValue = vrpType;
                        break;

                }
                // The cast to int? passes a null EditValue on as null; if the change was
                // cancelled, listeners receive the value that is still selected.
                RunPeriodEditValueChangedEvent((int?)this.EditValue);
            }
            finally
            {
                IsBeingRestored = false;
            }
        }

        /// <summary>
        /// Lets the presenter write its calculated range back without touching EditValue or raising
        /// the event.
        /// </summary>
        void I_PeriodEdit.SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo)
        {
            vrcPeriodFrom = vrpPeriodFrom;
            vrcPeriodTo = vrpPeriodTo;
        }

        void I_PeriodEdit.SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo, int vrpMonth, int vrpYear)
        {
            vrcPeriodFrom = vrpPeriodFrom;
            vrcPeriodTo = vrpPeriodTo;
            vrcMonth = vrpMonth;
            vrcYear = vrpYear;
        }      

        /// <summary>
        /// In design mode nothing is created, so the designer shows an unbound editor with no
        /// presenter and no button handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            if (!Cl_Utilities.IsInDesignMode())
            {
                vrcPresenter = CreatePresenter();
                bsPeriodType = new BindingSource();
                vrcPresenter.FillView();

                this.Properties.DataSource = bsPeriodType;
                this.ButtonPressed += new ButtonPressedEventHandler(Cl_PeriodEdit_ButtonPressed);
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// utworzenie przycisku zmiany wybranego okresu
        /// </summary>
        void CreateChangePeriodButton()
        {
            // Only this button uses the Glyph kind, which is how ButtonPressed and
            // ChangeButtonVisibility recognise it; it stays hidden until OnEditValueChanged sees a
            // month or period type.
            vrcChangePeriodButton = new EditorButton(ButtonPredefines.Glyph);
            vrcChangePeriodButton.Caption = "Zmiana okresu";
            vrcChangePeriodButton.Visible = false;
            this.Properties.Buttons.Add(vrcChangePeriodButton);
        }

        /// <summary>
        /// Recalculates the current month or period choice on demand; the int cast assumes
        /// EditValue is set, which holds while the button is visible. Listeners are told only when
        /// CalculatePeriod returns true.
        /// </summary>
        private void Cl_PeriodEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                if (vrcPresenter.CalculatePeriod((int)this.EditValue))
                {
                    RunPeriodEditValueChangedEvent((int?)this.EditValue);
                }
            }
        }

        /// <summary>
        /// Every value change outside design mode passes here. A non-null value must be a boxed
        /// int; unless a restore is in progress, CalculatePeriod decides whether it is accepted,
        /// and on acceptance the event fires from this changing step, before EditValue holds the
        /// new value, so listeners should read e.EditValue rather than PeriodType.
        /// </summary>
        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            if (!Cl_Utilities.IsInDesignMode())
            {
                if (e.NewValue != null)
                {
                    vrcNewValue = (int)e.NewValue;

                    if (!IsBeingRestored)
                    {
                        if (vrcPresenter.CalculatePeriod(vrcNewValue))
                        {
                            base.OnEditValueChanging(e);
                            RunPeriodEditValueChangedEvent(vrcNewValue);
                        }
                        else
                        {
                            // The refusal is remembered for OnPopupClosed, and vrcNewValue returns
                            // to the value still selected, with null converting to 0.
                            e.Cancel = vrcCanceled = true;
                            vrcNewValue = Convert.ToInt32(this.EditValue);
                        }
                    }
                    else
                    {
                        base.OnEditValueChanging(e);
                    }
                }
                else
                {
                    // A cleared choice falls back to the constructor defaults and option 0.
                    // Listeners get null.
                    vrcPeriodFrom = DateTime.Today;
                    vrcPeriodTo = DateTime.Today.AddDays(1);
                    vrcMonth = DateTime.Today.Month;
                    vrcYear = DateTime.Today.Year;
                    // With vrcNewValue at 0, PeriodDescription would address row -1, so no
                    // description may be set until another option is chosen.
                    vrcNewValue = 0;
                    base.OnEditValueChanging(e);
                    RunPeriodEditValueChangedEvent(null);
                }
            }
            else
            {
                base.OnEditValueChanging(e);
            }
        }

        /// <summary>
        /// Runs after every accepted change, including restores and clearing, and keeps the
        /// change-period button visible only for AnyPeriod and AnyMonth.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (this.EditValue != null && ((int)this.EditValue == (int)E_PeriodType.AnyPeriod || (int)this.EditValue == (int)E_PeriodType.AnyMonth))
            {
                ChangeButtonVisibility(true);
            }
            else
            {
                ChangeButtonVisibility(false);
            }
        }

        /// <summary>
        /// Changes only the first Glyph button; before OnLoaded has added it, no button matches and
        /// nothing changes.
        /// </summary>
        private void ChangeButtonVisibility(bool vrpIsVisible)
        {
            foreach (EditorButton editorButton in this.Properties.Buttons)
            {
                if (editorButton.Kind == ButtonPredefines.Glyph)
                {
                    editorButton.Visible = vrpIsVisible;
                    return;
                }
            }
        }

        /// <summary>
        /// Picking the option already chosen raises no value change, so the calculation is rerun
        /// when the popup closes on the same AnyMonth or AnyPeriod value. It is skipped once after
        /// a refused choice, which left the old value in place, and whenever the popup is
        /// cancelled.
        /// </summary>
        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            base.OnPopupClosed(closeMode);
            if (this.EditValue != null)
            {
                if ((int)this.EditValue == vrcOldValue && ((int)this.EditValue == (int)E_PeriodType.AnyMonth || (int)this.EditValue == (int)E_PeriodType.AnyPeriod))
                {
                    if (vrcCanceled)
                    {
                        vrcCanceled = false;
                    }
                    else
                    {
                        if (closeMode == PopupCloseMode.Cancel)
                        {
                            return;
                        }

                        if (vrcPresenter.CalculatePeriod((int)this.EditValue))
                        {
                            RunPeriodEditValueChangedEvent((int?)this.EditValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the value at opening, with null as 0, and clears any refusal left from an
        /// earlier popup.
        /// </summary>
        protected override void OnPopupShown()
        {
            base.OnPopupShown();
            vrcCanceled = false;

            if (this.EditValue != null)
            {
                vrcOldValue = (int)this.EditValue;
            }
            else
            {
                vrcOldValue = 0;
            }

        }

        List<ClE_PeriodType> I_PeriodEdit.PeriodTypeDataSource
        {
            set { bsPeriodType.DataSource = value; }
        }

        /// <summary>
        /// Writes the description of row vrcNewValue - 1, so option values are one-based positions
        /// in the list; value 3, for example, updates the third entry. Refresh redraws the
        /// displayed text.
        /// </summary>
        public string PeriodDescription
        {
            set 
            { 
                ((List<ClE_PeriodType>)bsPeriodType.DataSource)[vrcNewValue - 1].Description = value;
                Refresh();
            }
        }

        /// <summary>
        /// Wybrana opcja
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PeriodType
        {
            // Convert.ToInt32 turns a null EditValue into 0.
            get
            {
                return Convert.ToInt32(this.EditValue);
            }
        }

        /// <summary>
        /// Wybraba data OD
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PeriodFrom
        {
            get
            {
                return vrcPeriodFrom;
            }
        }

        /// <summary>
        /// Wybrana data DO
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PeriodTo
        {
            get { return vrcPeriodTo; }
        }

        /// <summary>
        /// Wybrany miesiąc
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Month
        {
            get { return vrcMonth; }
        }

        /// <summary>
        /// Wybrany rok
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Year
        {
            get { return vrcYear; }
        }

        #region properties for designer

        /// <summary>
        /// Data poczatkowa okresu dla designera. Nie powinno sie jej uzywac dla kontroli okresow.
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Okresu czasu - zakres dolny. Służy wyłącznie do ustawiania daty w designerze.")]
        [DefaultValue("2014-01-01")]
        public DateTime SelectedDateFrom
        {
            // Designer dates keep only the date part; a time of day is dropped on both read and
            // write.
            get { return vrcSelectedDateFrom.Date; }
            set { vrcSelectedDateFrom = value.Date; }
        }

        /// <summary>
        /// Data koncowa okresu dla designera. Nie powinno sie jej uzywac dla kontroli okresow.
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Okresu czasu - zakres górny. Służy wyłącznie do ustawiania daty w designerze.")]
        [DefaultValue("2014-01-01")]
        public DateTime SelectedDateTo
        {
            get { return vrcSelectedDateTo.Date; }
            set { vrcSelectedDateTo = value.Date; }
        }

        /// <summary>
        /// Wybrany rok
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Wybrany rok. Służy wyłącznie do ustawiania daty w designerze.")]
        [DefaultValue(2014)]
        public int SelectedYear { get; set; }

        /// <summary>
        /// Wybrany miesiąc
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Wybrany miesiąc. Służy wyłącznie do ustawiania daty w designerze.")]
        [DefaultValue(E_Month.January)]
        public E_Month SelectedMonth { get; set; }

        /// <summary>
        /// Okres wybrany na poczatku.
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Typ okresu czasu. Służy wyłącznie do ustawiania daty w designerze.")]
        [DefaultValue(E_PeriodType.NotSelected)]
        public E_PeriodType SelectedPeriotType { get; set; }

        #endregion

        /// <summary>
        /// Przywraca zapisane dane kontrolki.
        /// </summary>
        /// <param name="vrpValue">Zapisane dane kontrolki w formacie XML.</param>
        public void RestoreControlData(string vrpValue)
        {
            // Expects one element whose children carry the names GetControlData emits; a missing
            // child makes Element return null and the read fails.
            RestoreControlData(XElement.Parse(vrpValue));
        }

        /// <summary>
        /// Przywraca zapisane dane kontrolki.
        /// </summary>
        /// <param name="vrpValueElement">Zapisane dane kontrolki w formacie XML.</param>
        public void RestoreControlData(XElement vrpValueElement)
        {
            // Going through SetEditorValues restores month and period choices with their saved
            // dates instead of recalculating them, and raises the event afterwards.
            SetEditorValues(Convert.ToInt32(vrpValueElement.Element("PeriodType").Value), Convert.ToDateTime(vrpValueElement.Element("PeriodFrom").Value),
                Convert.ToDateTime(vrpValueElement.Element("PeriodTo").Value), Convert.ToInt32(vrpValueElement.Element("Month").Value),
                Convert.ToInt32(vrpValueElement.Element("Year").Value));            
        }

        /// <summary>
        /// Zwraca dane kontrolki w postaci elementów XML.<br/>
        /// Dane są pobierane na podstawie wzorca Memento.
        /// </summary>
        /// <returns>Dane kontrolki w postaci elementów XML.</returns>
        public IEnumerable<XElement> GetControlData()
        {
            // These element names must stay in step with RestoreControlData, which reads them as
            // children of one element.
            return new List<XElement>()
            {
                new XElement("PeriodType", PeriodType),
                new XElement("PeriodFrom", PeriodFrom),
                new XElement("PeriodTo", PeriodTo),
                new XElement("Month", Month),
                new XElement("Year", Year)                
            };
        }


        #region Event

        /// <summary>
        /// Zdarzenie wywoływane po zmianie wartości kontrolki: wybraniu wartości lub jej wyzerowaniu.
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia")]
        [Description("Zdarzenie wywoływane po zmianie wartości kontrolki: wybraniu wartości lub jej wyzerowaniu.")]
        public event PeriodEditValueChangedEventHandler PeriodEditValueChanged;

        public delegate void PeriodEditValueChangedEventHandler(object sender, PeriodEditValueChangedEventArgs e );

        /// <summary>
        /// Raised only when handlers are attached; a null value tells listeners the choice was
        /// cleared.
        /// </summary>
        void RunPeriodEditValueChangedEvent(Nullable<int> vrpEditValue)
        {
            if (PeriodEditValueChanged != null)
            {
                PeriodEditValueChanged(this, new PeriodEditValueChangedEventArgs(vrpEditValue));
            }
        }

        #endregion

    }
}
