/*
 * Presenter bases for list controls, in three layers. ClP_BaseList offers object-typed hooks for
 * add, edit, remove and loading, which a UC_BaseList view can call without knowing the item type.
 * ClP_BaseListGeneric<T> registers itself with the view and gives it an empty List<T>. It also
 * maps the object hooks onto typed abstract methods and raises typed events, where a Before
 * handler can cancel the operation. ClP_FilterableBaseList<T> requires a UC_FilterableBaseList
 * view and draws its data source from the view's filtered items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Controls.BaseForms.View;


namespace elmeTia.Controls.BaseForms.Presenter
{
    public abstract class ClP_BaseList : IDisposable
    {
        #region Kolekcja wspólna

        /// <summary>
        /// Only Add is public and untyped; Edit and Remove get typed public overloads in
        /// ClP_BaseListGeneric&lt;T&gt;.
        /// </summary>
        public abstract bool Add();
        protected internal abstract bool Edit(object vrpChoosedObject);
        protected internal abstract bool Remove(object vrpChoosedObject);
        protected internal abstract void LoadDataSource();
        protected internal abstract IEnumerable<object> GetDataSource();

        protected internal virtual void BeforeLoad()
        {
        }

        protected internal virtual void AfterLoad()
        {
        }

        /// <summary>
        /// A Before hook returns true to let the operation go on; these defaults never cancel.
        /// </summary>
        protected internal virtual bool OnBeforeAddObject(object vrpObject)
        {
            return true;
        }

        protected internal virtual bool OnBeforeEditObject(object vrpObject)
        {
            return true;
        }

        protected internal virtual bool OnBeforeRemoveObject(object vrpObject)
        {
            return true;
        }

        protected internal virtual void OnAfterAddObject(object vrpObject)
        {
        }

        protected internal virtual void OnAfterEditObject(object vrpObject)
        {
        }

        protected internal virtual void OnAfterRemoveObject(object vrpObject)
        {
        }

        #endregion

        #region Destruktor

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }

    public abstract class ClP_BaseListGeneric <T> : ClP_BaseList where T : class
    {
        protected I_BaseList<T> vrcView;

        public ClP_BaseListGeneric(I_BaseList<T> vrpView)
        {
            vrcView = vrpView;

            // Only a UC_BaseList view learns its presenter this way; other I_BaseList<T>
            // implementations get no back reference.
            if (vrcView is UC_BaseList)
            {
                (vrcView as UC_BaseList).PresenterBase = this;
            }

            // The view starts with an empty list rather than null until data is loaded.
            vrcView.DataSource = new List<T>();
        }

        #region Kolekcja wspólna

        public abstract bool Edit(T vrpChoosedObject);
        public abstract bool Remove(T vrpChoosedObject);

        protected internal override bool Edit(object vrpChoosedObject)
        {
            // An object that is not a T reaches the typed overload as null, because of the as
            // conversion.
            return Edit(vrpChoosedObject as T);
        }

        protected internal override bool Remove(object vrpChoosedObject)
        {
            return Remove(vrpChoosedObject as T);
        }

        public virtual T GetCurrentObject(bool vrpShowWarning)
        {
            // This is a direct cast: null passes through, but a current row of another type throws
            // InvalidCastException.
            T pvcCurrentObject = (T)vrcView.GetCurrentObject();

            // The warning appears only when asked for and nothing is selected; null is returned
            // either way.
            if (vrpShowWarning && pvcCurrentObject == null)
            {
                Controls.Utilities.Cl_Message.Messages.Warning(Controls.Properties.BaseFormsResources.ItemOnTheListIsNotChoosed);
            }
            
            return pvcCurrentObject;
        }

        public virtual T GetCurrentObject()
        {
            return GetCurrentObject(false);
        }

        public virtual void SetCurrentObject<T0, TValue>(T0 vrpObject, System.Linq.Expressions.Expression<Func<T0, TValue>> selector)
        {
            vrcView.SetCurrentObject(vrpObject, selector);
        }

        public virtual void RefreshDataSource()
        {
            vrcView.RefreshDataSource();
        }

        protected internal override IEnumerable<object> GetDataSource()
        {
            // There is no source by default; ClP_FilterableBaseList<T> replaces this with the
            // view's filtered items.
            return null;
        }

        #endregion

        #region Obsługa zdarzeń

        public delegate void EntityEventHandler(object sender, Cl_EntityEventArgs<T> e);

        public event EntityEventHandler BeforeAddObject;
        public event EntityEventHandler BeforeEditObject;
        public event EntityEventHandler BeforeRemoveObject;

        public event EntityEventHandler AddedObject;
        public event EntityEventHandler EditedObject;
        public event EntityEventHandler RemovedObject;

        protected internal override bool OnBeforeAddObject(object vrpObject)
        {
            if (BeforeAddObject != null)
            {
                // All handlers share this one args object, so Cancel ends as the last handler left
                // it; for example, one handler setting Cancel to true makes this return false.
                Cl_EntityEventArgs<T> pvcEventArgs = new Cl_EntityEventArgs<T>(vrpObject as T);
                BeforeAddObject(this, pvcEventArgs);
                return !pvcEventArgs.Cancel;
            }
            else return true;
        }

        protected internal override bool OnBeforeEditObject(object vrpObject)
        {
            if (BeforeEditObject != null)
            {
                Cl_EntityEventArgs<T> pvcEventArgs = new Cl_EntityEventArgs<T>(vrpObject as T); 
                BeforeEditObject(this, pvcEventArgs);
                return !pvcEventArgs.Cancel;
            }
            else return true;
        }

        protected internal override bool OnBeforeRemoveObject(object vrpObject)
        {
            if (BeforeRemoveObject != null)
            {
                Cl_EntityEventArgs<T> pvcEventArgs = new Cl_EntityEventArgs<T>(vrpObject as T);
                BeforeRemoveObject(this, pvcEventArgs);
                return !pvcEventArgs.Cancel;
            }
            else return true;
        }

        protected internal override void OnAfterAddObject(object vrpObject)
        {
            if (AddedObject != null)
            {
                // The After events only notify: they carry the object, converted to T, and cannot
                // cancel.
                AddedObject(this, new Cl_EntityEventArgs<T>(vrpObject as T));
            }
        }

        protected internal override void OnAfterEditObject(object vrpObject)
        {
            if (EditedObject != null)
            {
                EditedObject(this, new Cl_EntityEventArgs<T>(vrpObject as T));
            }
        }

        protected internal override void OnAfterRemoveObject(object vrpObject)
        {
            if (RemovedObject != null)
            {
                RemovedObject(this, new Cl_EntityEventArgs<T>(vrpObject as T));
            }
        }
        #endregion
    }

    public abstract class ClP_FilterableBaseList<T> : ClP_BaseListGeneric<T> where T : class
    {
        Func<T, bool> vrcFilter;

        /// <summary>
        /// base(vrpView) runs first, so a wrong view has already been given this presenter and an
        /// empty list before the ArgumentException below.
        /// </summary>
        public ClP_FilterableBaseList (I_BaseList<T> vrpView) : base(vrpView)
	    {
            if (!(vrpView is UC_FilterableBaseList))
            {
                throw new ArgumentException("Widok musi być typu UC_FilterableBaseList");
            }
	    }

        public IEnumerable<T> GetFilteredDataSource()
        {
            // The filtering is done by the view; GetMergedDataSource below asks the same view for
            // its merged lists instead.
            return (vrcView as UC_FilterableBaseList).GetDataSource<T>();
        }

        public IEnumerable<T> GetMergedDataSource()
        {
            return (vrcView as UC_FilterableBaseList).GetMergedLists<T>();
        }

        protected internal sealed override IEnumerable<object> GetDataSource()
        {
            // Sealed, so list code that reads the object source gets the view's filtered items,
            // cast to object.
            return GetFilteredDataSource().Cast<object>();
        }

        public Func<T, bool> Filter
        {
            get
            {
                return vrcFilter;
            }
            set
            {
                vrcFilter = value;
                // The view is refreshed only while its LoadDataSource flag is false; otherwise the
                // new filter is only stored.
                if(!vrcView.LoadDataSource)
                {
                    vrcView.RefreshDataSource();
                }
            }
        }
    }

}
