/*
 * Filterable list presenter that adds nothing; its view must be a UC_FilterableBaseList.
 */
using elmeTia.Controls.BaseForms.Interface;


namespace elmeTia.Controls.BaseForms.Presenter
{
    public abstract class ClP_SimpleFilterableList<T> : ClP_FilterableBaseList<T> where T : class
    {
        public ClP_SimpleFilterableList(I_BaseList<T> vrpView) : base(vrpView)
        {
        }
    }
}
