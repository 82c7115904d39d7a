/*
 * Checks a candidate decimal against the view's optional MinValue and MaxValue, each check failing
 * only when its bound is set and crossed; the view calls both before accepting an edit.
 */
using elmeTia.Controls.CalcEditMinMax.Interface;

namespace elmeTia.Controls.CalcEditMinMax.Presenter
{
    public class ClP_CalcEditMinMax
    {
        private I_CalcEditMinMax vrcView;

        public ClP_CalcEditMinMax(I_CalcEditMinMax vrpView)
        {
            vrcView = vrpView;
        }

        public bool CheckMinValue(decimal vrpNewValue)
        {
            bool vrlOk = true;

            // With MinValue 5, a value of 3 fails; a null MinValue makes the lifted comparison
            // false, so the value passes.
            if (vrpNewValue < View.MinValue && View.MinValue != null)
            {
                vrlOk = false;
            }
            return vrlOk;
        }

        public bool CheckMaxValue(decimal vrpNewValue)
        {
            bool vrlOk = true;

            if (vrpNewValue > View.MaxValue && View.MaxValue != null)
            {
                vrlOk = false;
            }

            return vrlOk;
        }

        public I_CalcEditMinMax View
        {
            get { return vrcView; }
            private set
            {
                if (value != null)
                {
                    vrcView = value;
                }
            }
        }
    }
}
