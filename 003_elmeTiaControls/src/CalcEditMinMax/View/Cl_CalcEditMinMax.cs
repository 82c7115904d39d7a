using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using elmeTia.Controls.CalcEditMinMax.Presenter;
using elmeTia.Controls.CalcEditMinMax.Interface;

namespace elmeTia.Controls.CalcEditMinMax.View
{
    /// <summary>
    /// Calculator editor that clamps entered values to MinValue and MaxValue.
    /// </summary>
    [ToolboxItem(true)]
    public class Cl_CalcEditMinMax : CalcEdit, I_CalcEditMinMax
    {
        protected ClP_CalcEditMinMax vrcPresenter;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Cl_CalcEditMinMax()
            :base()
        {
            Initialize();
        }

        /// <summary>
        /// Inicjalizacja klasy
        /// </summary>
        private void Initialize()
        {
            vrcPresenter = CreatePresenter();
        }

        /// <summary>
        /// Funkcja tworzy prezentera
        /// </summary>
        private ClP_CalcEditMinMax CreatePresenter()
        {
            return new ClP_CalcEditMinMax(this);
        }

        /// <summary>
        /// Zdarzenie wykonywane przed zmianą wartości w kontrolce
        /// </summary>
        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            // A null value is left unchecked. Any other number is converted to decimal.
            if (e.NewValue != null)
            {
                bool vrlCheckMinValue = vrcPresenter.CheckMinValue(Convert.ToDecimal(e.NewValue));
                bool vrlCheckMaxValue = vrcPresenter.CheckMaxValue(Convert.ToDecimal(e.NewValue));

                // The minimum is checked first. With MinValue 10 and MaxValue 100, entering 5
                // gives 10 and entering 150 gives 100. If MinValue exceeds MaxValue, a value below
                // the minimum still gets MinValue.
                if (!vrlCheckMinValue)
                {
                    e.NewValue = MinValue;
                }
                else if (!vrlCheckMaxValue)
                {
                    e.NewValue = MaxValue;
                }
            }

            // Every change, clamped or cleared too, goes on to the base handler and its event.
            base.OnEditValueChanging(e);
        }

        /// <summary>
        /// Parametr ustawiający maksymalną wartość kontrolki
        /// </summary>
        [Browsable(true),
        Description("Ustawia maksymalną wartość jaką można wprowadzić w kontrolkę"),
        Category("elmeTia"),
        DefaultValue(0)]
        public Decimal? MaxValue { get; set; }

        /// <summary>
        /// Parametr ustawiający minimalną wartość kontrolki
        /// </summary>
        [Browsable(true),
        Description("Ustawia minimalną wartość jaką można wprowadzić w kontrolkę"),
        Category("elmeTia"),
        DefaultValue(null)]
        public Decimal? MinValue { get; set; }
    }
}
