using elmeTia.Utilities.Session.Interface;

namespace elmeTia.Controls.BaseForms.Presenter.Functionalities
{
    /// <summary>
    /// Prezenter formy, która blokuje edytowany obiekt na czas edycji.
    /// </summary>
    public interface I_Blockable
    {
        int ObjectId { get; }

        int ObjectType { get; }

        I_ObjectBlocker GetSession();
    }
}
