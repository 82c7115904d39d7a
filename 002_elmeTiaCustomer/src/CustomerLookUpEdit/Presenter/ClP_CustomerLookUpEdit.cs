/*
 * Adapts the generic ClP_BaseInstinctLookUp to customers. Text typed in the editor goes to
 * ClM_LookUpCustomer as the search string for the popup list. A stored id is turned back into a
 * row by loading the full customer and composing its display text. Id is the key, and Description
 * is both the only grid column and the displayed value, so rows from either path show the same
 * field.
 */
using elmeTia.Customer.CustomerLookUpEdit.Entity;
using elmeTia.Customer.CustomerLookUpEdit.View;
using elmeTia.Customer.CustomerLookUpEdit.Business;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using elmeTia.Customer.Business;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Utilities;
using elmeTia.Customer.View;
using elmeTia.Controls.BaseInstinctLookUp.View;
using elmeTia.Controls.BaseInstinctLookUp.Presenter;
using elmeTia.Controls.BaseInstinctLookUp.Interface;
using System.Linq.Expressions;

namespace elmeTia.Customer.CustomerLookUpEdit.Presenter;

public class ClP_CustomerLookUpEdit : ClP_BaseInstinctLookUp<ClE_CustomerLookUp>
{
    public ClP_CustomerLookUpEdit(I_BaseInstinctLookUp<ClE_CustomerLookUp> vrpView) : base(vrpView) {}

    protected override IEnumerable<ClE_CustomerLookUp> LoadPopupListData(string vrpEditorText)
    {
        // Only the search text varies here; count, vrpWarand, kind and person are always passed as
        // 0 or false.
        return ClM_LookUpCustomer.LoadCustomerList(vrpEditorText, 0, false, 0, 0);
    }

    protected override ClE_CustomerLookUp? LoadValue(int vrpId)
    {
        // Filters by id alone and keeps only the first match; if no customer is found, the method
        // returns null.
        var customer = ClM_Customer.LoadCustomer(new Cl_CustomerFilter()
        {
        	Id = vrpId
        }).FirstOrDefault();
        
        if (customer != null)
        {
            // Rank is set to 0 here, whereas rows from the search carry the procedure's Rank
            // value.
            return new ClE_CustomerLookUp()
            {
                Id = vrpId,
                Description = GetLookupText(customer),
                Name = customer.Name,
                Rank = 0,
                Street = customer.Street,
                Symbol = customer.Symbol,
            };
        }
        return null;
    }

    /// <summary>
    /// Shows the customer list dialog as a modal picker, passing Common when it is set. Returns the
    /// chosen customer's id only on OK; any other dialog result returns null.
    /// </summary>
    public override int? OpenFormList()
    {
        using Frm_Customers form = Common == null ?
            new(true, false) :
            new(true, Common, false);
            
        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            return form.SelectedObject.Id;
        return null;
    }

    public override void AddColumns()
    {
        AddColumn("Kontrahent", e => e.Description);
    }

    public override PropertyInfo GetIdProperty()
    {
        return GetProperty<ClE_CustomerLookUp, int>(x => x.Id);
    }

    public override PropertyInfo GetDisplayProperty()
    {
        return GetProperty<ClE_CustomerLookUp, string>(x => x.Description);
    }
    
    private string GetLookupText(ClE_Customer vrpCustomer)
    {
        // Example: Name "A", Symbol "B", Street "C", HouseNumber 1, FlatNumber 2, PostCode
        // "00-001", City "D" and NIP "E" give "A (B), C 1/2, 00-001 D, E". Empty or null parts
        // still leave their separators in place.
        return $"{vrpCustomer.Name} ({vrpCustomer.Symbol}), {vrpCustomer.Street} {vrpCustomer.HouseNumber}/{vrpCustomer.FlatNumber}, {vrpCustomer.PostCode} {vrpCustomer.City}, {vrpCustomer.NIP}";
    }
}
