using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.View;
using elmeTia.Customer.Business;
using elmeTia.Customer.Utilities;

namespace elmeTia.Customer.Presenter;

/// <summary>
/// Wczytuje wszystkich kontrahentów do listy. Kontrahentów prowadzi ERP, więc lista ich nie dodaje,
/// nie edytuje i nie usuwa.
/// </summary>
public class ClP_Customers : ClP_BaseList
{
    private readonly UC_BaseList vrcView;

    public ClP_Customers(UC_BaseList vrpView)
    {
        vrcView = vrpView;
    }

    public override bool Add()
    {
        return false;
    }

    protected override bool Edit(object vrpChoosedObject)
    {
        return false;
    }

    protected override bool Remove(object vrpChoosedObject)
    {
        return false;
    }

    protected override void LoadDataSource()
    {
        vrcView.MainBindingSource.DataSource = ClM_Customer.LoadCustomer(new Cl_CustomerFilter()).ToList();
    }

    protected override IEnumerable<object> GetDataSource()
    {
        return null;
    }
}
