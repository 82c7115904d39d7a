/*
 * Declares the repository item for the customer lookup and registers it in the DevExpress editor
 * registry under CustomerLookUpEdit. The registration pairs the editor control with this
 * properties class, popup-container view info and a button-edit painter.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using elmeTia.Customer.CustomerLookUpEdit.View;

namespace elmeTia.Customer.CustomerLookUpEdit.Utilities;

[UserRepositoryItem("Register")]
public class Cl_CustomerLookUpEditProperties : RepositoryItemPopupContainerEdit
{
    internal const string vrcEditorTypeName = "CustomerLookUpEdit";

    public override string EditorTypeName => vrcEditorTypeName;

    public static void Register()
    {
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
            vrcEditorTypeName,
            typeof(Cl_CustomerLookUpEdit),
            typeof(Cl_CustomerLookUpEditProperties),
            typeof(DevExpress.XtraEditors.ViewInfo.PopupContainerEditViewInfo),
            new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
    }
}
