/*
 * Provides a DevExpress LookUpEdit base that drives itself from a presenter the subclass creates.
 * The constructor sets the combo and delete buttons, binds the list to a BindingSource and copies
 * the display member, value member and null text from the presenter. The first OnCreateControl
 * calls LoadData. LoadData merges the presenter's columns into the editor and asks the presenter
 * to fill DataSource, once per control. SelectedObject maps EditValue back to an item by comparing
 * value members as integers, while several I_BaseList members only throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Collections;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Controls.Design;
using DevExpress.XtraEditors.Drawing;

namespace elmeTia.Controls.BaseLookUp.View
{
    [ToolboxItem(true)]
    public abstract class Cl_BaseLookUpEdit<T> : LookUpEdit, I_DefaultValue, I_BaseList<T>
    {
        protected ClP_BaseLookUp<T> vrcPresenter;
        protected abstract ClP_BaseLookUp<T> CreatePresenter();

        private BindingSource vrcBindingSource = new BindingSource();
        /// <summary>
        /// Only the first EditValue change is inspected; see OnEditValueChanging.
        /// </summary>
        private bool vrcFirstTimeEditValChanging = true;
        /// <summary>
        /// Set after the first LoadData so columns and data are not loaded twice.
        /// </summary>
        private bool vrcIsDataLoaded = false;

        public Cl_BaseLookUpEdit()
            : base()
        {
            Initialize();
        }

        private void Initialize()
        {
            // CreatePresenter is called from the base constructor, so it runs before the derived
            // constructor body.
            vrcPresenter = CreatePresenter();

            Properties.Buttons.Clear();
            Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(ButtonPredefines.Delete, "Usuń", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null)});

            Properties.DataSource = vrcBindingSource;

            // If DisplayMember or ValueMember is null, the exception is swallowed and the members
            // after it stay unset.
            try
            {
                Properties.DisplayMember = vrcPresenter.DisplayMember.Name;
                Properties.ValueMember = vrcPresenter.ValueMember.Name;
                Properties.NullText = vrcPresenter.NullText;
            }
            catch { }

            Size = new System.Drawing.Size(139, 20);
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            if (buttonInfo.Button.Kind == ButtonPredefines.Delete)
            {
                // The value is cleared before base handling, so the null change goes through
                // OnEditValueChanging like any other.
                this.EditValue = null;
            }
            base.OnPressButton(buttonInfo);
        }

        public void LoadData()
        {
            if (!vrcIsDataLoaded)
            {
                //Dodanie do listy kolumn innych kolumn zdefiniowanych na stronie lookupedit-a
                for (int i = 0; i < vrcPresenter.Columns.Count(); i++)
                {
                    // Each pass handles index 0 and removes it, so with three columns the loop
                    // runs three times and empties the presenter list. A column whose FieldName is
                    // already in Properties.Columns is not added again.
                    bool vrlColumnExists = false;
                    foreach (LookUpColumnInfo vrlColumn in Properties.Columns)
                    {
                        if (vrlColumn.FieldName == ((List<LookUpColumnInfo>)vrcPresenter.Columns)[i].FieldName)
                        {
                            vrlColumnExists = true;
                            break;
                        }
                    }

                    if (!vrlColumnExists)
                    {
                        Properties.Columns.Add(((List<LookUpColumnInfo>)vrcPresenter.Columns)[i]);
                        // The tooltip ends up as the caption of the last column added.
                        ToolTip = ((List<LookUpColumnInfo>)vrcPresenter.Columns)[i].Caption;
                    }
                        

                    ((List<LookUpColumnInfo>)vrcPresenter.Columns).RemoveAt(i);
                    // This undoes the increment so that i stays 0 after the RemoveAt.
                    i--;
                }

                // In the designer nothing is loaded, yet the load is still marked done. A failed
                // load is reported; RefreshDataSource loads again.
                if (!DesignMode && vrcPresenter != null)
                {
                    try
                    {
                        vrcPresenter.LoadDataSource();
                    }
                    catch (Exception exc)
                    {
                        elmeTia.Controls.Utilities.Cl_Message.Messages.Error(exc.Message);
                    }
                }

                vrcIsDataLoaded = true;
            }

        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // LoadData runs here, not in the constructor, so DesignMode is known by then.
            LoadData();
        }

        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            base.OnEditValueChanging(e);

            // Only the first change is checked. If it would set null, it is cancelled. Later
            // changes to null, such as from the delete button, pass.
            if (vrcFirstTimeEditValChanging)
            {
                vrcFirstTimeEditValChanging = false;
                if (e.NewValue == null)
                {
                    e.Cancel = true;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual T SelectedObject
        {
            get
            {
                // EditValue and the value member are compared as Int32, so the value member must
                // convert to int. A null EditValue selects nothing. SingleOrDefault throws if more
                // than one item matches.
                return EditValue == null ? default(T) : DataSource.SingleOrDefault(e => Convert.ToInt32(vrcPresenter.ValueMember.GetValue(e, null)) == Convert.ToInt32(EditValue));
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<T> DataSource
        {
            // This is null when the bound object is not an ICollection<T>.
            get { return vrcBindingSource.DataSource as ICollection<T>; }
            set
            {
                vrcBindingSource.DataSource = value;
            }
        }


        public ICollection<T> GetAllEntities()
        {
            return DataSource;
        }

        public virtual void SetDefaultValue()
        {

            // A value is chosen only when there is exactly one item. SetFirstValue below picks the
            // first item whenever any exist.
            if (DataSource != null && DataSource.Count == 1)
            {
                this.EditValue = vrcPresenter.ValueMember.GetValue(DataSource.First(), null);
            }
        }

        public virtual void SetFirstValue()
        {
            if (DataSource != null && DataSource.Any())
            {
                this.EditValue = vrcPresenter.ValueMember.GetValue(DataSource.First(), null);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBlocked
        {
            get { return !Enabled; }
        }

        public object GetCurrentObject()
        {
            return null;
        }

        public void RefreshDataSource()
        {
            // This skips the load-once flag and the error message. Exceptions from the presenter
            // reach the caller.
            vrcPresenter.LoadDataSource();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool I_BaseList<T>.LoadDataSource
        {
            get { throw new NotSupportedException(); }
        }

        public object GetCurrentObjectFromMasterDetail()
        {
            throw new NotSupportedException();
        }

        public void SetCurrentObject<T0, TValue>(T0 vrpObject, Expression<Func<T0, TValue>> selector)
        {
            throw new NotSupportedException();
        }


        //Dispose presentera zwalniający subskrypcje zdarzeń
        protected override void Dispose(bool disposing)
        {
            if (vrcPresenter != null)
            {
                // The presenter is disposed before the base control.
                vrcPresenter.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
