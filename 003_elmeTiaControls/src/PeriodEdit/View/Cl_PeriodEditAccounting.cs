/*
 * A DevExpress lookup editor for choosing the period of an accounting item, built like
 * Cl_PeriodEdit but without the change-period button or a value-changed event. The presenter is
 * created in the constructor, while the option list is filled and bound only in OnLoaded; a second
 * binding source holds financial-year entries that the presenter can set and read back through
 * I_PeriodEditAccounting. Choosing an option runs CalculatePeriod, which can cancel the change,
 * and the presenter stores its result through the explicit SetEditorValues overloads.
 * SetEditorValues and RestoreControlData apply a saved choice under IsBeingRestored so it is not
 * recalculated.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using elmeTia.Controls.PeriodEdit.Presenter;
using elmeTia.Controls.PeriodEdit.Entity;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using elmeTia.Controls.PeriodEdit.Interface;
using elmeTia.Controls.PeriodEdit.Utilities;
using elmeTia.Controls.Utilities;
using System.Xml.Linq;
using elmeTia.Controls.FormManager.Interface;

namespace elmeTia.Controls.PeriodEdit.View
{
    /// <summary>
    /// Kontrolka do wyboru okresu przedmiotu rozrachunku 
    /// </summary>
    [ToolboxItem(true)]
    public class Cl_PeriodEditAccounting : LookUpEdit, I_PeriodEditAccounting, I_PanelControlData
    {
        /// <summary>
        /// Created in the constructor, so it exists in design mode as well.
        /// </summary>
        private ClP_PeriodEditAccounting vrcPresenter;
        private BindingSource bsPeriodType;
        private BindingSource bsFinancialYear;
        /// <summary>
        /// Live range; its default from today to tomorrow is also restored when the choice is
        /// cleared.
        /// </summary>
        private DateTime vrcPeriodFrom;
        private DateTime vrcPeriodTo;
        private int vrcMonth;
        private int vrcYear;
        /// <summary>
        /// One-based row selector for PeriodDescription, kept equal to the option being changed to,
        /// or to the current value after a refusal.
        /// </summary>
        int vrcNewValue = 0;
        /// <summary>
        /// Value held when the popup opened, compared in OnPopupClosed to detect that the same
        /// option was picked again.
        /// </summary>
        int vrcOldValue = 0;

        /// <summary>
        /// True while a saved choice is applied; OnEditValueChanging then accepts the value without
        /// calling CalculatePeriod.
        /// </summary>
        [Browsable(false)]
        public bool IsBeingRestored { get; set; }

        static Cl_PeriodEditAccounting()
        {
            Cl_PeriodEditAccountingProperties.Register();
        }

        public Cl_PeriodEditAccounting()
        {
            vrcPresenter = new ClP_PeriodEditAccounting(this);
            bsPeriodType = new BindingSource();
            bsFinancialYear = new BindingSource();
            vrcPeriodFrom = DateTime.Today;
            vrcPeriodTo = DateTime.Today.AddDays(1);
            vrcMonth = DateTime.Today.Month;
            vrcYear = DateTime.Today.Year;
            IsBeingRestored = false;
        }

        /// <summary>
        /// The lookup has no option rows until the control is loaded, because the list is filled
        /// and bound here.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            InitializeComponent();
        }

        /// <summary>
        /// Nazwa używana w designerze do kojarzenia edytora z repozytorium
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return "PeriodEditAccountingProperties";
            }
        }

        /// <summary>
        /// umożliwia ustwienie odpowiednich wartości kontrolki <br/>
        /// na podstawie przekazanych wartości
        /// </summary>
        /// <param name="vrpType">Typ okresu</param>
        /// <param name="vrpPeriodFrom">Data od</param>
        /// <param name="vrpPeriodTo">Data do</param>
        /// <param name="vrpMonth">Miesiąc</param>
        /// <param name="vrpYear">Rok</param>
        public void SetEditorValues(int vrpType, DateTime vrpPeriodFrom, DateTime vrpPeriodTo, int vrpMonth, int vrpYear)
        {
            // For the month and period types IsBeingRestored skips CalculatePeriod; setting
            // EditValue first also puts the type into vrcNewValue, so CreateDescription updates
            // the matching row. Unlike Cl_PeriodEdit, no event is raised afterwards.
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
                        // The end is passed one day earlier, treating PeriodTo as the first day
                        // after the range; a range ending on the first of a month is described as
                        // ending on the last day of the month before.
                        vrcPresenter.CreateDescription(PeriodFrom, PeriodTo.AddDays(-1));
                        break;
                    default:
                        this.EditValue = vrpType;
                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                IsBeingRestored = false;
            }
        }


        /// <summary>
        /// Lets the presenter write its calculated range back without changing EditValue.
        /// </summary>
        void I_PeriodEditAccounting.SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo)
        {
            vrcPeriodFrom = vrpPeriodFrom;
            vrcPeriodTo = vrpPeriodTo;
        }

        void I_PeriodEditAccounting.SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo, int vrpMonth, int vrpYear)
        {
            vrcPeriodFrom = vrpPeriodFrom;
            vrcPeriodTo = vrpPeriodTo;
            vrcMonth = vrpMonth;
            vrcYear = vrpYear;
        }

        /// <summary>
        /// Binds the option list only after FillView has had the chance to populate it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            vrcPresenter.FillView();
            this.Properties.DataSource = bsPeriodType;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Umożliwia kontrolę nad ustawieniami kontrolki przed zmianą jej wartości <br/>
        /// odbywa się to poprzez ręczną możliwość zatrzymania zmian
        /// </summary>
        /// <param name="e"><see cref="ChangingEventArgs"/>
        /// Parametr zawierający dane starej i nowej edytowanej wartości;<br/>
        /// właściwości <see cref="e.OldValue"/> oraz <see cref="e.NewValue"/>
        /// </param>
        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            // Unless restoring, a non-null value, which must be a boxed int, is accepted only when
            // CalculatePeriod returns true; after a refusal vrcNewValue goes back to the current
            // value, with null converting to 0.
            if (e.NewValue != null)
            {
                vrcNewValue = (int)e.NewValue;

                if (!IsBeingRestored)
                {
                    if (vrcPresenter.CalculatePeriod(vrcNewValue))
                    {
                        base.OnEditValueChanging(e);
                    }
                    else
                    {
                        e.Cancel = true;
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
                // Clearing resets the constructor defaults and option 0, after which
                // PeriodDescription must not be set, since it would address row -1.
                vrcPeriodFrom = DateTime.Today;
                vrcPeriodTo = DateTime.Today.AddDays(1);
                vrcMonth = DateTime.Today.Month;
                vrcYear = DateTime.Today.Year;
                vrcNewValue = 0;
                base.OnEditValueChanging(e);
            }
        }

        /// <summary>
        /// Picking the month or period option already chosen raises no value change, so the period
        /// is recalculated here; the close mode is not checked and the result is not used.
        /// </summary>
        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            base.OnPopupClosed(closeMode);
            if (this.EditValue != null)
            {
                if ((int)this.EditValue == vrcOldValue && ((int)this.EditValue == (int)E_PeriodType.AnyMonth || (int)this.EditValue == (int)E_PeriodType.AnyPeriod))
                {
                    vrcPresenter.CalculatePeriod((int)this.EditValue);
                }
            }
        }

        /// <summary>
        /// Records the value at opening, with null as 0.
        /// </summary>
        protected override void OnPopupShown()
        {
            base.OnPopupShown();

            if (this.EditValue != null)
            {
                vrcOldValue = (int)this.EditValue;
            }
            else
            {
                vrcOldValue = 0;
            }

        }

        List<ClE_PeriodType> I_PeriodEditAccounting.PeriodTypeDataSource
        {
            set { bsPeriodType.DataSource = value; }
        }

        /// <summary>
        /// The only list with a getter, letting the presenter read back the financial years it
        /// stored.
        /// </summary>
        List<ClE_Accounting> I_PeriodEditAccounting.DataSourceAccounting
        {
            get { return (List<ClE_Accounting>)bsFinancialYear.DataSource; }
            set { bsFinancialYear.DataSource = value; }
        }

        /// <summary>
        /// Wybrana opcja
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PeriodType
        {
            // Convert.ToInt32 turns a null EditValue into 0.
            get { return Convert.ToInt32(this.EditValue); }
        }

        /// <summary>
        /// Ustawia nowy opis dla określonej wartości kontrolki
        /// </summary>
        public string PeriodDescription
        {
            // Writes to row vrcNewValue - 1, so option values are one-based list positions; value
            // 2 updates the second entry.
            set 
            { 
                ((List<ClE_PeriodType>)bsPeriodType.DataSource)[vrcNewValue - 1].Description = value;
                Refresh();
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
            get
            {
                return vrcPeriodTo;
            }
        }

        /// <summary>
        /// Wybrany miesiąc
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Month
        {
            get
            {
                return vrcMonth;
            }
        }

        /// <summary>
        /// Wybrany rok
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Year
        {
            get
            {
                return vrcYear;
            }
        }

        /// <summary>
        /// Przywraca zapisane dane kontrolki.
        /// </summary>
        /// <param name="vrpValue">Zapisane dane kontrolki w formacie XML.</param>
        public void RestoreControlData(string vrpValue)
        {
            RestoreControlData(XElement.Parse(vrpValue));
        }

        /// <summary>
        /// Przywraca zapisane dane kontrolki.
        /// </summary>
        /// <param name="vrpValueElement">Zapisane dane kontrolki w formacie XML.</param>
        public void RestoreControlData(XElement vrpValueElement)
        {
            // Reads the children GetControlData writes, and a missing one fails on null; month and
            // period choices keep their saved dates because SetEditorValues skips recalculation.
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
    }
}
