using System;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using elmeTia.Controls.Loader.ETA;
using elmeTia.Controls.Loader.Timer;
using elmeTia.Controls.Loader.View;
using elmeTia.Utilities;

namespace elmeTia.Controls.Loader.Utilities
{
    /// <summary>
    /// Wykonuje akcję w osobnym wątku, a w tym czasie pokazuje modalne okno "proszę czekać"
    /// (tytuł, tekst, pasek postępu, pozostały czas). Okno zamyka się samo po końcu akcji; błąd
    /// akcji jest rzucany dalej z Execute.
    /// </summary>
    public class Cl_Loader
    {
        private readonly Action<Cl_Loader> vrcAction;
        private Frm_Loader vrcWindow;
        private I_Timer vrcTimer = new Cl_NullTimer();

        public Cl_Loader(Action<Cl_Loader> vrpAction)
            : this(null, vrpAction)
        {
        }

        public Cl_Loader(Cl_ProgramMessages vrpMessages, Action<Cl_Loader> vrpAction)
        {
            Messages = vrpMessages;
            vrcAction = vrpAction;
        }

        /// <summary>
        /// Komunikaty programu, który uruchomił loader (może być null).
        /// </summary>
        public Cl_ProgramMessages Messages { get; private set; }

        public void Execute(string vrpCaption = null)
        {
            Exception vrlException = null;

            using (vrcWindow = new Frm_Loader(vrpCaption ?? "Proszę czekać..."))
            {
                // Wątek akcji dostaje ustawienia regionalne wątku wywołującego.
                CultureInfo vrlCulture = Thread.CurrentThread.CurrentCulture;
                CultureInfo vrlUICulture = Thread.CurrentThread.CurrentUICulture;

                vrcWindow.Shown += (s, e) =>
                {
                    Thread vrlThread = new Thread(() =>
                    {
                        Thread.CurrentThread.CurrentCulture = vrlCulture;
                        Thread.CurrentThread.CurrentUICulture = vrlUICulture;
                        try
                        {
                            vrcAction(this);
                        }
                        catch (Exception exc)
                        {
                            vrlException = exc;
                        }
                        finally
                        {
                            vrcTimer.Dispose();
                            vrcWindow.BeginInvoke(new MethodInvoker(vrcWindow.CloseWindow));
                        }
                    });
                    vrlThread.IsBackground = true;
                    vrlThread.SetApartmentState(ApartmentState.STA);
                    vrlThread.Start();
                };

                vrcWindow.ShowDialog();
            }

            if (vrlException != null)
            {
                ExceptionDispatchInfo.Capture(vrlException).Throw();
            }
        }

        /// <summary>
        /// Pokazuje pasek postępu w zakresie i uruchamia liczenie pozostałego czasu.
        /// </summary>
        public void CreateProgress(int vrpMinimum, int vrpMaximum)
        {
            vrcTimer.Dispose();
            InvokeOnWindow(() => vrcWindow.ShowProgress(vrpMinimum, vrpMaximum));

            vrcTimer = new Cl_TimerFactory(vrcWindow, new Cl_SimpleETACalculator()).GetTimer();
            vrcTimer.SetBounds(vrpMinimum, vrpMaximum);
            vrcTimer.StartTimer();
        }

        /// <summary>
        /// Przed CreateProgress pasek jest ukryty, a wartość tylko zapamiętana.
        /// </summary>
        public void ReportProgress(int vrpValue)
        {
            vrcTimer.Progress = vrpValue;
            InvokeOnWindow(() => vrcWindow.SetProgress(vrpValue));
        }

        public void SetText(string vrpText)
        {
            InvokeOnWindow(() => vrcWindow.SetText(vrpText));
        }

        private void InvokeOnWindow(Action vrpAction)
        {
            if (vrcWindow.InvokeRequired)
            {
                vrcWindow.Invoke(new MethodInvoker(vrpAction));
            }
            else
            {
                vrpAction();
            }
        }
    }
}
