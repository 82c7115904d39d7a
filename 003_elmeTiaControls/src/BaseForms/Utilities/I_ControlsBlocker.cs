using System.Windows.Forms;

namespace elmeTia.Controls.BaseForms.Utilities
{
    public interface I_ControlsBlocker
    {
        void BlockControl(Control vrpControl, bool vrpBlock);

        void BlockControls(Control.ControlCollection vrpControls, bool vrpBlock);

        void BlockControls(Control.ControlCollection vrpControls);

        void UnblockControls(Control.ControlCollection vrpControls);
    }
}
