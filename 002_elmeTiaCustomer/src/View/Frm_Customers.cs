using elmeTia.Controls.BaseForms.View;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Presenter;
using elmeTia.Utilities;

namespace elmeTia.Customer.View;

/// <summary>
/// Lista kontrahentów ERP; w trybie wyboru SelectedObject to wybrany kontrahent.
/// </summary>
public class Frm_Customers : Frm_BaseList
{
    public Frm_Customers(bool vrpChoose, bool vrpMultiselect)
        : this(vrpChoose, null, vrpMultiselect)
    {
    }

    public Frm_Customers(bool vrpChoose, I_Common vrpCommon, bool vrpMultiselect)
        : base(vrpChoose, vrpCommon, vrpMultiselect)
    {
        Text = "Kontrahenci";
        vruList.PresenterBase = new ClP_Customers(vruList);
    }

    public new ClE_Customer SelectedObject
    {
        get { return (ClE_Customer)base.SelectedObject; }
    }
}
