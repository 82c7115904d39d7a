/*
 * Keeps a list of connectors, each linking a control to a property of T chosen by a lambda
 * selector, and copies values between the controls and an entity in either direction. Sub-entity
 * binders are keyed by a property of T. On each copy, that property's current value is read and
 * passed to its binder, which repeats the process one level down. Bindings are registered first,
 * through Bind and AddionalBinder; the Connect methods then replay them in registration order.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

namespace elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections
{
    public class Cl_Binder<T> : I_Binder<Control>
    {
        /// <summary>
        /// The selector must be a plain property access such as e =&gt; e.Address. Any other body
        /// throws InvalidOperationException, including one wrapped in a conversion such as
        /// (object)e.Id. Registering the same property twice makes Dictionary.Add throw.
        /// </summary>
        public Cl_Binder<T> AddionalBinder<TValue>(Expression<Func<T, TValue>> selector, I_Binder<Control> vrpAddionalBinder)
        {
            System.Linq.Expressions.Expression body = selector;
            if (body is LambdaExpression)
            {
                body = ((LambdaExpression)body).Body;
            }

            switch (body.NodeType)
            {
                case ExpressionType.MemberAccess:
                    vrcAddionalBinders.Add(((MemberExpression)body).Member as PropertyInfo, vrpAddionalBinder);
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return this;
        }

        public virtual void Bind(Control vrpControl, PropertyInfo vrpEntityProperty)
        {
            vrcConnectors.Add(new Cl_ControlEntityConnector(vrpControl, vrpEntityProperty));
        }
        public virtual Cl_Binder<T> Bind<TValue>(Expression<Func<T, TValue>> selector, Control vrpControl)
        {
            System.Linq.Expressions.Expression body = selector;
            if (body is LambdaExpression)
            {
                body = ((LambdaExpression)body).Body;
            }

            switch (body.NodeType)
            {
                // Calling through the interface reaches the virtual Bind(Control, PropertyInfo),
                // so a subclass override also sees bindings made by selector.
                case ExpressionType.MemberAccess:
                    ((I_Binder<Control>)this).Bind(vrpControl, ((MemberExpression)body).Member as PropertyInfo);
                    break;
                default:
                    throw new InvalidOperationException();
            }
            return this;
        }

        /// <summary>
        /// Copies control values into vrpEntity: top-level connectors run first, then each
        /// sub-binder receives the sub-entity currently held by its property.
        /// </summary>
        public virtual void ConnectControlValuesToEntity(object vrpEntity)
        {
            // powiązania zwykłe - kontrolka - właściwość encji
            foreach (Cl_ControlEntityConnector vrlConnector in vrcConnectors)
            {
                vrlConnector.ConnectControlToObject(vrpEntity);
            }

            // powiązania z SUB encjami
            foreach (KeyValuePair<PropertyInfo, I_Binder<Control>> vrlAddionalBinder in vrcAddionalBinders)
            {
                // The sub-entity is read from the property; a null one has nothing to bind and is
                // skipped.
                object vrlSubEntity = vrlAddionalBinder.Key.GetValue(vrpEntity, null);
                if (vrlSubEntity != null)
                    vrlAddionalBinder.Value.ConnectControlValuesToEntity(vrlSubEntity);
            }
        }
        /// <summary>
        /// Mirror of ConnectControlValuesToEntity, with values flowing from the entity into the
        /// controls.
        /// </summary>
        public virtual void ConnectEntityValuesToControl(object vrpEntity)
        {
            // powiązania zwykłe - kontrolka - właściwość encji
            foreach (Cl_ControlEntityConnector vrlConnector in vrcConnectors)
            {
                vrlConnector.ConnectObjectToControl(vrpEntity);
            }

            // powiązania z SUB encjami
            foreach (KeyValuePair<PropertyInfo, I_Binder<Control>> vrlAddionalBinder in vrcAddionalBinders)
            {
                object vrlSubEntity = vrlAddionalBinder.Key.GetValue(vrpEntity, null);
                if (vrlSubEntity != null)
                    vrlAddionalBinder.Value.ConnectEntityValuesToControl(vrlSubEntity);
            }
        }


        #region Fields

        /// <summary>
        /// Values are copied in the order connectors were added here.
        /// </summary>
        protected List<Cl_ControlEntityConnector> vrcConnectors = new List<Cl_ControlEntityConnector>();

        // powiazania z subencjami
        protected readonly Dictionary<PropertyInfo, I_Binder<Control>> vrcAddionalBinders = new Dictionary<PropertyInfo, I_Binder<Control>>();
        #endregion
    }
}
