using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using elmeTia.Controls.BaseInstinctLookUp.Interface;
using elmeTia.Utilities;

namespace elmeTia.Controls.BaseInstinctLookUp.Presenter
{
    /// <summary>
    /// Presenter base of a search-as-you-type lookup. Derived classes load the rows for the typed
    /// text, the row of one id, name the id and display properties, define the popup columns and
    /// open the full list form.
    /// </summary>
    public abstract class ClP_BaseInstinctLookUp<T> where T : class
    {
        protected I_BaseInstinctLookUp<T> vrcView;
        private List<GridColumn> vrcColumns = new List<GridColumn>();

        protected ClP_BaseInstinctLookUp(I_BaseInstinctLookUp<T> vrpView)
        {
            vrcView = vrpView;
        }

        /// <summary>Program context handed to the list form; may be null.</summary>
        public I_Common Common { get; set; }

        protected abstract IEnumerable<T> LoadPopupListData(string vrpEditorText);
        protected abstract T LoadValue(int vrpId);
        public abstract int? OpenFormList();
        public abstract void AddColumns();
        public abstract PropertyInfo GetIdProperty();
        public abstract PropertyInfo GetDisplayProperty();

        internal IEnumerable<GridColumn> Columns
        {
            get { return vrcColumns; }
        }

        protected void AddColumn<TValue>(string vrpCaption, Expression<Func<T, TValue>> vrpSelector)
        {
            vrcColumns.Add(new GridColumn
            {
                FieldName = GetProperty(vrpSelector).Name,
                Caption = vrpCaption,
                Visible = true,
                VisibleIndex = vrcColumns.Count
            });
        }

        /// <summary>Hands the view the rows found for the typed text.</summary>
        internal void LoadPopupList(string vrpEditorText)
        {
            vrcView.PopupDataSource = LoadPopupListData(vrpEditorText).ToList();
        }

        /// <summary>Hands the view the row of the id (null when no such row exists).</summary>
        internal void LoadValueObject(int vrpId)
        {
            vrcView.ValueObject = LoadValue(vrpId);
        }

        internal int GetId(T vrpObject)
        {
            return Convert.ToInt32(GetIdProperty().GetValue(vrpObject, null));
        }

        internal string GetDisplayText(T vrpObject)
        {
            return Convert.ToString(GetDisplayProperty().GetValue(vrpObject, null));
        }

        /// <summary>
        /// Accepts only a direct member access such as x =&gt; x.Name; any other body throws
        /// InvalidOperationException.
        /// </summary>
        protected static PropertyInfo GetProperty<TEntity, TValue>(Expression<Func<TEntity, TValue>> selector)
        {
            Expression body = selector.Body;
            switch (body.NodeType)
            {
                case ExpressionType.MemberAccess:
                    return (PropertyInfo)((MemberExpression)body).Member;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
