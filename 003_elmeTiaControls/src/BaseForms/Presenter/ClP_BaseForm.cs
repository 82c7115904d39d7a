/*
 * Presenter base for DevExpress forms that ties a view to window-size persistence and an optional
 * lock on the edited object. When the form loads, OnFormStartLoad first builds the size supervisor
 * from GetCommon, then restores the size, then tries the lock. OnFormClosed reverses this: it
 * saves the size and then releases the lock. A lock applies only when the concrete presenter also
 * implements I_Blockable; if locking fails, the view is frozen in close-only mode with a tooltip.
 * OnClosed disposes the presenter, and disposing the presenter disposes the view.
 */
using System;
using System.Windows.Forms;

using elmeTia.Controls.BaseForms.Interface;
using DevExpress.XtraEditors;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Session;
using elmeTia.Controls.BaseForms.Presenter.Functionalities;
using elmeTia.Controls.ViewForm.Interface;

namespace elmeTia.Controls.BaseForms.Presenter
{
    public abstract class ClP_BaseForm : IDisposable
    {
        protected I_BaseForm vrcView;
        /// <summary>
        /// Created in OnFormStartLoad; it stays null when GetCommon returns null, and then size
        /// loading and saving do nothing.
        /// </summary>
        I_ViewFormSupervisor vrcViewFormSupervisor;

        public ClP_BaseForm(I_BaseForm vrpView)
        {
            vrcView = vrpView;
            // Locking is on by default; set this to false before the form starts loading to skip
            // both AttachBlockade and ReleaseBlockade.
            CanBlockObject = true;
        }

        public bool CanBlockObject { get; set; }
        public bool IsBlockedByBlockade { get; protected set; }

        public virtual void LoadDataSources()
        {
        }

        public virtual void LoadFormSize()
        {
            if (vrcView.IsSizeable)
            {
                if (vrcViewFormSupervisor != null)
                {
                    // The view must also implement I_ViewFormInfo, or this cast throws
                    // InvalidCastException.
                    vrcViewFormSupervisor.LoadFormSize((I_ViewFormInfo)vrcView);
                }
            }
        }
        public virtual void SaveFormSize()
        {
            if (vrcView.IsSizeable)
            {
                if (vrcViewFormSupervisor != null)
                {
                    vrcViewFormSupervisor.SaveFormSize((I_ViewFormInfo)vrcView);
                }
            }
        }

        internal void OnFormStartLoad()
        {
            // Must run before LoadFormSize, which reads this field; until here it is null.
            vrcViewFormSupervisor = GetViewFormSupervisor();

            LoadFormSize();

            if (CanBlockObject)
            {
                AttachBlockade();
            }
        }

        internal void OnFormClosed()
        {
            SaveFormSize();

            if (CanBlockObject)
            {
                ReleaseBlockade();
            }
        }

        protected virtual void AttachBlockade()
        {
            if (this is I_Blockable)
            {
                // Reset first so that a repeated load starts from an unlocked state.
                IsBlockedByBlockade = false;

                I_Blockable pvcBlockableThis = this as I_Blockable;
                string pvcMessageToShow = String.Empty;

                // A zero id or a zero type skips the lock attempt entirely and leaves the form
                // editable.
                if(pvcBlockableThis.ObjectId != 0 && pvcBlockableThis.ObjectType != 0)
                {
                    try
                    {
                        pvcBlockableThis.GetSession().BlockObject(pvcBlockableThis.ObjectId, pvcBlockableThis.ObjectType);
                    }
                    catch(Cl_ObjectBlockedException pvcException)
                    {
                        // A lock refused by the session carries its own formatted text for the
                        // tooltip; any other failure falls to the fixed message in the next
                        // handler.
                        IsBlockedByBlockade = true;
                        pvcMessageToShow = pvcException.FormattedMessage;
                    }
                    catch
                    {
                        IsBlockedByBlockade = true;
                        pvcMessageToShow = "Nie udało się założyć blokady.";
                    }

                    // Once locked out, every control is blocked and only closing remains available
                    // to the user.
                    if (IsBlockedByBlockade)
                    {
                        vrcView.BlockAllControls();
                        vrcView.ChangeButtonsMode(E_ButtonsMode.CloseOnly);
                        vrcView.ShowToolTip(pvcMessageToShow, "Blokada");
                    }
                }
            }
        }

        protected virtual void ReleaseBlockade()
        {
            if (this is I_Blockable)
            {
                I_Blockable pvcBlockableThis = this as I_Blockable;
                // Uses the same ObjectId and ObjectType that AttachBlockade used, read again from
                // the presenter.
                pvcBlockableThis.GetSession().UnblockObject(pvcBlockableThis.ObjectId, pvcBlockableThis.ObjectType);
            }
        }

        public virtual I_ControlsBlocker GetControlsBlocker()
        {
            return new Cl_ControlsBlocker();
        }

        public virtual I_ViewFormSupervisor GetViewFormSupervisor()
        {
            I_Common pvcCommon = GetCommon();
            if (pvcCommon != null)
            {
                // The supervisor is keyed by a name that the grid helper derives from the view as
                // a Control; if the view is not a Control, null is passed instead.
                return new ViewForm.Utilities.Cl_ViewFormSupervisor(pvcCommon, new ViewControl.Utilities.Cl_GridHelper().GetUniqueName(vrcView as Control));
            }
            else return null;
        }

        protected abstract I_Common GetCommon();

        protected internal virtual bool OnClosing()
        {
            return true;
        }

        protected internal virtual void OnClosed()
        {
            // Closing ends the presenter's life: Dispose also disposes the view, so neither may be
            // used afterwards.
            Dispose();
        }

        protected internal virtual bool OnSaving()
        {
            return true;
        }

        protected internal virtual void Save()
        {
        }

        protected virtual string GetSavedMessage()
        {
            return "Poprawnie zapisano.";
        }

        public virtual void ChangeButtonsMode(E_ButtonsMode vrpMode)
        {
            vrcView.ChangeButtonsMode(vrpMode);
        }

        public virtual E_DialogResult ShowWindowDialog()
        {
            return vrcView.ShowDialogWindow();
        }

        public virtual void CloseDialogWindow()
        {
            vrcView.CloseDialogWindow();
        }

        #region Destruktor i Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path touches the view; from the finalizer (disposing
            // false), managed objects are left alone.
            if (disposing)
            {
                vrcView.Dispose();
            }
        }

        ~ClP_BaseForm()
        {
            Dispose(false);
        }
        #endregion
    }
}
