using System;
using elmeTia.Utilities.Session.Entity;

namespace elmeTia.Utilities.Session
{
    /// <summary>
    /// Obiekt jest zablokowany przez innego użytkownika.
    /// </summary>
    public class Cl_ObjectBlockedException : Exception
    {
        public Cl_ObjectBlockedException(ClE_Blockade vrpBlockade)
            : base("Obiekt jest zablokowany przez innego użytkownika.")
        {
            Blockade = vrpBlockade;
        }

        public ClE_Blockade Blockade { get; private set; }

        /// <summary>
        /// Komunikat dla użytkownika: kto, na jakim komputerze i od kiedy blokuje obiekt.
        /// </summary>
        public string FormattedMessage
        {
            get
            {
                return string.Format("Obiekt jest edytowany przez użytkownika {0} na komputerze {1} od {2:yyyy-MM-dd HH:mm}.",
                    Blockade.UserName, Blockade.MachineName, Blockade.Date);
            }
        }
    }
}
