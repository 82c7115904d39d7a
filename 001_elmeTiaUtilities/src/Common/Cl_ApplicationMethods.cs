using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Ponowne uruchomienie programu.
    /// </summary>
    public class Cl_ApplicationMethods
    {
        /// <summary>
        /// Zamyka program i uruchamia go ponownie.
        /// </summary>
        public void RestartProgram()
        {
            Application.Restart();
        }

        /// <summary>
        /// Gdy program nie działa z uprawnieniami administratora, uruchamia go ponownie jako
        /// administrator (z tymi samymi argumentami) i zwraca true; wtedy ten proces ma się zamknąć.
        /// Zwraca false, gdy program ma już te uprawnienia albo użytkownik nie zgodził się na nie.
        /// </summary>
        public bool RerunAsAdministrator()
        {
            if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                return false;
            }

            ProcessStartInfo vrlStartInfo = new ProcessStartInfo(Application.ExecutablePath);
            vrlStartInfo.Arguments = String.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\""));
            vrlStartInfo.UseShellExecute = true;
            vrlStartInfo.Verb = "runas";

            try
            {
                Process.Start(vrlStartInfo);
            }
            catch (Win32Exception)
            {
                return false;
            }

            return true;
        }
    }
}
