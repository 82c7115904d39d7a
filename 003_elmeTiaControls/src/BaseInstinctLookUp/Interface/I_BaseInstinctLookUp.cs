using System.Collections.Generic;

namespace elmeTia.Controls.BaseInstinctLookUp.Interface
{
    /// <summary>
    /// View of a search-as-you-type lookup: the presenter hands it the rows found for the typed
    /// text and the row of the current value.
    /// </summary>
    public interface I_BaseInstinctLookUp<T> where T : class
    {
        /// <summary>Rows shown in the popup.</summary>
        IEnumerable<T> PopupDataSource { set; }

        /// <summary>Row of the current EditValue (null: unknown value or no value).</summary>
        T ValueObject { set; }
    }
}
