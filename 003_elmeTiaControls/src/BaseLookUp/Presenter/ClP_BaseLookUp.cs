/*
 * Supplies the data-side half of a lookup editor. A subclass names the properties used as display
 * and value members, gives the null text and a LoadDataSource routine, and registers extra columns
 * through AddColumn, typically passing properties picked out with GetProperty. The view reads the
 * display member, value member and null text at construction. On its first load it moves every
 * registered column out of Columns.
 */
using System.Reflection;
using elmeTia.Controls.BaseForms.Interface;
using System.Linq.Expressions;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System;

namespace elmeTia.Controls.BaseLookUp.Presenter
{
    public abstract class ClP_BaseLookUp<T> : IDisposable
    {
        protected I_BaseList<T> vrcView;
        /// <summary>
        /// Registered columns wait here until the view's LoadData takes them out.
        /// </summary>
        private List<LookUpColumnInfo> vrcColumns = new List<LookUpColumnInfo>();

        public ClP_BaseLookUp(I_BaseList<T> vrpView)
        {
            vrcView = vrpView;
        }

        public abstract void LoadDataSource();
        protected internal abstract PropertyInfo DisplayMember { get; }
        protected internal abstract PropertyInfo ValueMember { get; }
        protected internal abstract string NullText { get; }

        protected void AddColumn(PropertyInfo vrpProperty, string vrpCaption)
        {
            try
            {
                // A null vrpProperty makes this throw, and the column is then skipped without
                // notice.
                vrcColumns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo(vrpProperty.Name, vrpCaption, 37, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near));
            }
            catch { }
        }

        /// <summary>
        /// Returns the list itself, not a copy. The view casts it back to List and removes each
        /// entry, so after the view's first load this is empty.
        /// </summary>
        internal IEnumerable<LookUpColumnInfo> Columns
        {
            get
            {
                return vrcColumns;
            }
        }

        /// <summary>
        /// Resolves a selector such as x =&gt; x.Name to the PropertyInfo of Name. A body that is
        /// not a plain member access throws InvalidOperationException. For example, x =&gt; x.Id +
        /// 1 is an Add node, and x =&gt; x.Id typed as Func&lt;T, object&gt; on an int property is
        /// a Convert node. A member access to a field fails the cast instead.
        /// </summary>
        protected PropertyInfo GetProperty<TValue>(Expression<Func<T, TValue>> selector)
        {
            Expression body = selector;
            if (body is LambdaExpression)
            {
                body = ((LambdaExpression)body).Body;
            }
            switch (body.NodeType)
            {
                case ExpressionType.MemberAccess:
                    return (PropertyInfo)((MemberExpression)body).Member;
                default:
                    throw new InvalidOperationException();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The base has nothing to release. The view calls Dispose when it is disposed, so
        /// subclasses override this to clean up.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
 
}
