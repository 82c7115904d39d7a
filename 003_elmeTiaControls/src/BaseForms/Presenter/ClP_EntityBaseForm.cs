/*
 * Presenters for forms that edit one entity: the base keeps the entity as object and leaves
 * copying between controls and entity to empty virtual methods. The generic subclass re-exposes
 * Entity as T through an as conversion, so a stored object of another type reads as null.
 */
using elmeTia.Controls.BaseForms.Interface;


namespace elmeTia.Controls.BaseForms.Presenter
{
    public abstract class ClP_EntityBaseForm : ClP_BaseForm
    {
        public ClP_EntityBaseForm(I_EntityBaseForm vrpView, object vrpEntity = null) : base(vrpView)
        {
            Entity = vrpEntity;
        }

        public object Entity { get; protected set; }
        
        public virtual void RewriteValuesFromControlsToEntity()
        {
        }
        
        public virtual void RewriteValuesFromEntityToControls()
        {
        }
    }

    public abstract class ClP_EntityBaseFormGeneric<T> : ClP_EntityBaseForm where T : class
    {
        public ClP_EntityBaseFormGeneric(I_EntityBaseForm vrpView, T vrpEntity = null) : base(vrpView, vrpEntity)
        {
        }

        public new T Entity
        {
            get
            {
                return base.Entity as T;
            }
            protected set
            {
                base.Entity = value;
            }
        }
    }
}
