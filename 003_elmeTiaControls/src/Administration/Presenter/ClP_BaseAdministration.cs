/*
 * Presenter for the administration form that adds parameter binding to the base form presenter.
 * The form assigns an I_Bindable<Control> to Binder. BindToControls then pushes stored values into
 * controls, BindToParameters pulls them back, and Save persists them. Each binding step is skipped
 * while the tb_par_Parameter table is missing; that check runs once per presenter and is cached.
 * Save throws when no binder was assigned, so Binder must be set before saving.
 */
using System;
using System.Windows.Forms;
using elmeTia.Controls.Administration.PropertyBinder;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Utilities;
using elmeTia.Utilities.Parameter;

namespace elmeTia.Controls.Administration.Presenter
{
    public class ClP_BaseAdministration : ClP_BaseForm
    {
        #region Składowe klasowe

        private elmeTia.Utilities.I_Common vrcCommon;
        /// <summary>
        /// Null until the first IsParamTableExists call, then holds the cached answer, so the
        /// database is asked at most once per presenter instance.
        /// </summary>
        private bool? vrcIsTableExists;

        #endregion

        #region Konstruktor

        public ClP_BaseAdministration(I_BaseForm vrpView, I_Common vrpCommon)
            : base(vrpView)
        {
            vrcCommon = vrpCommon;
        }
        #endregion

        #region Metody publiczne

        public virtual void BindToParameters()
        {
            // A null binder is skipped silently here, while Save throws for it.
            if (Binder != null && IsParamTableExists())
            {
                Binder.BindToParameter();
            }
        }

        public virtual void BindToControls()
        {
            if (Binder != null && IsParamTableExists())
            {
                Binder.BindToControl();
            }
        }

        protected internal override void Save()
        {
            if (Binder == null)
            {
                throw new ArgumentException("Wywołaj metodę Bind z formy dziedziczącej po Frm_BaseAdministration.");
            }

            // Parameters are written before the base save; when the table is missing only the base
            // save runs.
            if (IsParamTableExists()) Binder.SaveParameters();
            base.Save();
        }
        #endregion

        #region Właściwości

        internal I_Bindable<Control> Binder { get; set; }
        #endregion

        #region Metody pomocnicze

        internal bool IsParamTableExists()
        {
            if (!vrcIsTableExists.HasValue)
            {
                vrcIsTableExists = new elmeTia.Utilities.Cl_DatabaseManager().IsTableExists("tb_par_Parameter");
            }

            return vrcIsTableExists.Value;
        }
        #endregion

        /// <summary>
        /// Empty override: this presenter loads no data sources of its own.
        /// </summary>
        public override void LoadDataSources()
        {            
        }

        protected override I_Common GetCommon()
        {
            return vrcCommon;
        }
    }
}
