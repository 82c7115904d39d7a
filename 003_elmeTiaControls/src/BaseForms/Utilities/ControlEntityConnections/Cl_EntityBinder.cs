/*
 * Binder for one entity of type T, stored at construction and used by both connect methods
 * whenever they are called without an argument. Both methods hand the chosen entity to the
 * Cl_Binder<T> base. They throw ArgumentException when neither a stored nor a passed entity is
 * available.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

using elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections;


namespace elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections
{
	public class Cl_EntityBinder <T> : Cl_Binder<T> where T : class
    {
        protected T vrcEntity;

        public Cl_EntityBinder(T vrpEntity) : base()
        {
            vrcEntity = vrpEntity;
        }

        public new Cl_EntityBinder<T> AddionalBinder<TValue>(
                    Expression<Func<T, TValue>> selector, I_Binder<Control> vrpAddionalBinder)
        {
            // Hides the base method and casts its result with as, so callers can keep chaining
            // calls typed as Cl_EntityBinder<T>.
            return base.AddionalBinder<TValue>(selector, vrpAddionalBinder) as Cl_EntityBinder<T>;
        }

        public override void ConnectControlValuesToEntity(object vrpEntity = null)
        {
            T pvcEntity = null;

            if (vrpEntity == null)
            {
                pvcEntity = vrcEntity;
            }
            else
            {
                // An argument that is not a T becomes null here and is rejected below, instead of
                // the stored entity being used.
                pvcEntity = vrpEntity as T;
            }

            if (pvcEntity == null)
            {
                throw new ArgumentException("Bindowany obiekt nie może mieć wartości null.");
            }
	        else
	        {
                base.ConnectControlValuesToEntity(pvcEntity);
	        }	
        }

        public override void ConnectEntityValuesToControl(object vrpEntity = null)
        {
            T pvcEntity = null;

            if (vrpEntity == null)
            {
                pvcEntity = vrcEntity;
            }
            else
            {
                pvcEntity = vrpEntity as T;
            }

            if (pvcEntity == null)
            {
                throw new ArgumentException("Bindowany obiekt nie może mieć wartości null.");
            }
	        else
	        {
                base.ConnectEntityValuesToControl(pvcEntity);
	        }	
        }
    }
}
