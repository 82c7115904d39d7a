/*
 * Minimal list-form presenter: it keeps the I_Common passed to its constructor and returns it from
 * GetCommon, which, when not null, enables window-size persistence.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Utilities;



namespace elmeTia.Controls.BaseForms.Presenter
{
    public class ClP_BaseListForm : ClP_BaseForm
    {
        I_Common vrcCommon;

        public ClP_BaseListForm(I_BaseForm vrpView, I_Common vrpCommon) : base(vrpView)
        {
            vrcCommon = vrpCommon;
        }

        public override void LoadDataSources()
        {
        }

        protected override I_Common GetCommon()
        {
            return vrcCommon;
        }
    }
}
