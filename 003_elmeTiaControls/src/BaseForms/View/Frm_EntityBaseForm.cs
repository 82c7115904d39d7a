/*
 * Base for forms that edit one entity through a ClP_EntityBaseForm presenter, copying values
 * between the entity and the controls. On load it makes sure a presenter exists, asks subclasses
 * for a binder through Bind, fills the controls from the entity and then calls
 * InitControlsAfterFill. On save it copies the controls back, then either stops when ReturnObject
 * is set or lets the presenter save, optionally under a Cl_Loader. Both copy directions run the
 * binder first and the presenter second, and exceptions in load or save are shown as warnings.
 */
using System;
using System.Windows.Forms;

using elmeTia.Controls.Utilities;

using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections;
using elmeTia.Controls.BaseForms.Utilities;

using elmeTia.Utilities;

using elmeTia.Controls.Loader.Utilities;

namespace elmeTia.Controls.BaseForms.View
{
    public partial class Frm_EntityBaseForm : Frm_BaseForm, I_EntityBaseForm
    {
        #region Fields

        /// <summary>
        /// When true, saving only copies controls into the entity and reports success without
        /// calling the presenter's OnSaving.
        /// </summary>
        private bool vrcReturnObject;
        /// <summary>
        /// Result of Bind; null unless a subclass overrides it, and then only the presenter copies
        /// values.
        /// </summary>
        private I_Binder<Control> vrcBinder;

        #endregion

        #region Constructor & Destructor

        protected Frm_EntityBaseForm()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Form events

        protected override void OnFormLoad()
        {
            if (!DesignMode)
            {
                // Tested through the typed Presenter, so a base presenter of another type also
                // counts as missing and is replaced.
                if (this.Presenter == null)
                    base.Presenter = CreatePresenter();

                base.OnFormLoad();

                // Raised while the controls are filled and cleared afterwards, also when filling
                // throws and in design mode.
                this.IsLoading = true;
                Application.DoEvents();

                try
                {
                    vrcBinder = Bind();

                    RewriteValuesFromEntityToControls();
                    InitControlsAfterFill();
                }
                catch (Exception exc)
                {
                    Cl_Message.Messages.Warning(exc.Message, E_WhitespaceCharacterType.None);
                }
            }

            this.IsLoading = false;
        }

        protected virtual void InitControlsAfterFill() 
        { 
        }

        protected virtual I_Binder<Control> Bind() 
        {
            return null;
        }

        protected override bool OnSaving()
        {
            // Continues only when CheckErrors returns false; otherwise nothing is copied and
            // saving fails.
            if (!CheckErrors())
            {
                RewriteValuesFromControlsToEntity();    

                if (!vrcReturnObject)
                {
                    try
                    {
                        bool vrlSaved = false;
                        // The lambda stores the presenter's result in vrlSaved so the same code
                        // runs with or without the loader; the loader argument is not used.
                        Action<Cl_Loader> vrlAction = l => vrlSaved = this.Presenter.OnSaving();

                        // DevExpress threading-problem detection is off only while saving and is
                        // switched back on in finally, also after an exception.
                        DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

                        if (UseLoader)
                        {
                            Cl_Loader vrlLoader = new Cl_Loader(vrlAction);
                            vrlLoader.Execute("Zapis obiektu");
                        }
                        else
                            vrlAction(null);

                        return vrlSaved;
                    }
                    catch (Exception exc)
                    {
                        Cl_Message.Messages.Warning(exc.Message, E_WhitespaceCharacterType.None);
                        return false;
                    }
                    finally
                    {
                        DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = false;
                    }
                }

                // In ReturnObject mode the entity already holds the control values, which is
                // reported as a successful save.
                return true;
            }
            else
                return false;
        }

        protected virtual void RewriteValuesFromControlsToEntity()
        {
            if (vrcBinder != null)
                vrcBinder.ConnectControlValuesToEntity(this.Presenter.Entity);
            
            this.Presenter.RewriteValuesFromControlsToEntity();
        }

        protected virtual void RewriteValuesFromEntityToControls()
        {
            if (vrcBinder != null)
                vrcBinder.ConnectEntityValuesToControl(this.Presenter.Entity);

            this.Presenter.RewriteValuesFromEntityToControls();
        }
        #endregion
        
        #region Properties

        public bool ReturnObject
        {
            get
            {
                return vrcReturnObject;
            }
            set
            {
                vrcReturnObject = value;
                // Switches the buttons to OkAndCancel in ReturnObject mode and to SaveAndCancel
                // otherwise.
                ChangeButtonsMode(value ? E_ButtonsMode.OkAndCancel : E_ButtonsMode.SaveAndCancel);
            }
        }
        
        public new ClP_EntityBaseForm Presenter 
        {
            get
            {
                // Yields null when the base presenter is not a ClP_EntityBaseForm.
                return base.Presenter as ClP_EntityBaseForm;
            }
            set
            {
                base.Presenter = value;
            }
        }
        #endregion
    }
}
