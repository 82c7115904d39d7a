/*
 * Presenter for a lookup over int/string pairs: each pair's Key is the stored value, and its Value
 * is both the displayed text and the only column, titled "Typ".
 */
using System.Collections.Generic;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseLookUp.Enums;
using System.Reflection;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Utilities.Extensions.Dictionary;

namespace elmeTia.Controls.DictionaryEnumLookUpEdit.Presenter
{
    public class ClP_DictionaryEnumLookUpEdit : ClP_BaseLookUp<KeyValuePair<int, string>>
    {
        public ClP_DictionaryEnumLookUpEdit(I_BaseList<KeyValuePair<int, string>> vrpView)
            : base(vrpView)
        {
            AddColumn(GetProperty<string>(p => p.Value), "Typ");
        }
        /// <summary>
        /// Does nothing, so this presenter adds no items of its own.
        /// </summary>
        public override void LoadDataSource()
        {
        }
        protected internal override PropertyInfo DisplayMember
        {
            get
            { return GetProperty<string>(p => p.Value); }
        }

        protected internal override PropertyInfo ValueMember
        {
            get
            {
                return GetProperty<int>(p => p.Key);
            }
        }

        /// <summary>
        /// Text shown while no pair is chosen.
        /// </summary>
        protected internal override string NullText
        {
            get { return "Wybierz typ"; }
        }
    }
}
