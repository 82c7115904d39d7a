/*
 * Lookup edit for int/string pairs that differs from its base only in its presenter:
 * CreatePresenter returns a ClP_DictionaryEnumLookUpEdit with this control as its view.
 */
using System.Collections.Generic;
using System.ComponentModel;
using elmeTia.Controls.BaseLookUp.View;
using elmeTia.Controls.DictionaryEnumLookUpEdit.Presenter;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Utilities.Extensions.Dictionary;

namespace elmeTia.Controls.DictionaryEnumLookUpEdit.View
{
    [ToolboxItem(true)]
    public class Cl_DictionaryEnumLookUpEdit : Cl_BaseLookUpEdit<KeyValuePair<int, string>>
    {
        protected override ClP_BaseLookUp<KeyValuePair<int, string>> CreatePresenter()
        {
            return new ClP_DictionaryEnumLookUpEdit(this);
        }
    }
}
