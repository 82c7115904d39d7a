using System;
using System.Collections.Generic;
using System.Threading;
using elmeTia.Utilities.Session.Entity;
using elmeTia.Utilities.Session.Interface;
using elmeTia.Utilities.Session.Manager;

namespace elmeTia.Utilities.Session
{
    /// <summary>
    /// Sesja zalogowanego użytkownika (tb_sys_Session) i blokady obiektów założone w niej
    /// (tb_sys_Blockade). Sesja i blokady są odświeżane co minutę: GetBlockade uznaje blokadę
    /// starszą niż 7 minut za wygasłą.
    /// </summary>
    public class Cl_Session : I_ObjectBlocker, IDisposable
    {
        private readonly ClM_Session vrcSessionManager = new ClM_Session();
        private readonly ClM_Blockade vrcBlockadeManager = new ClM_Blockade();
        private readonly List<KeyValuePair<int, int>> vrcBlockedObjects = new List<KeyValuePair<int, int>>();
        private readonly Timer vrcHeartbeat;

        /// <summary>
        /// Zapisuje sesję użytkownika Cl_ProgramProperties.User dla programu.
        /// </summary>
        public Cl_Session(int vrpProgramId)
        {
            ProgramId = vrpProgramId;
            Guid = vrcSessionManager.SaveSession(Cl_ProgramProperties.User.Id, Cl_ProgramProperties.User.FullName, ProgramId);
            vrcHeartbeat = new Timer(UpdateTimestamps, null, 60000, 60000);
        }

        public Guid Guid { get; private set; }

        public int ProgramId { get; private set; }

        public void BlockObject(int vrpObjectId, int vrpObjectType)
        {
            ClE_Blockade vrlBlockade = vrcBlockadeManager.GetBlockade(vrpObjectId, vrpObjectType, ProgramId);

            if (vrlBlockade != null && vrlBlockade.UserId != Cl_ProgramProperties.User.Id)
            {
                throw new Cl_ObjectBlockedException(vrlBlockade);
            }

            if (vrlBlockade == null)
            {
                // Wygasła blokada (bez odświeżenia od 7 minut) nie jest już ważna.
                vrcBlockadeManager.Unblock(vrpObjectId, vrpObjectType, ProgramId);
                vrcBlockadeManager.Block(Guid, vrpObjectId, vrpObjectType, ProgramId, Cl_ProgramProperties.User.Id, Cl_ProgramProperties.User.FullName);
            }
            else
            {
                vrcBlockadeManager.UpdateTimestamp(vrpObjectId, vrpObjectType, ProgramId, Cl_ProgramProperties.User.Id);
            }

            lock (vrcBlockedObjects)
            {
                vrcBlockedObjects.Add(new KeyValuePair<int, int>(vrpObjectId, vrpObjectType));
            }
        }

        /// <summary>
        /// Zdejmuje tylko blokadę założoną w tej sesji; cudzej blokady nie rusza.
        /// </summary>
        public void UnblockObject(int vrpObjectId, int vrpObjectType)
        {
            lock (vrcBlockedObjects)
            {
                if (!vrcBlockedObjects.Remove(new KeyValuePair<int, int>(vrpObjectId, vrpObjectType)))
                {
                    return;
                }
            }

            vrcBlockadeManager.Unblock(vrpObjectId, vrpObjectType, ProgramId);
        }

        private void UpdateTimestamps(object vrpState)
        {
            try
            {
                vrcSessionManager.UpdateTimestamp(Guid);

                KeyValuePair<int, int>[] vrlBlocked;
                lock (vrcBlockedObjects)
                {
                    vrlBlocked = vrcBlockedObjects.ToArray();
                }

                foreach (KeyValuePair<int, int> vrlObject in vrlBlocked)
                {
                    vrcBlockadeManager.UpdateTimestamp(vrlObject.Key, vrlObject.Value, ProgramId, Cl_ProgramProperties.User.Id);
                }
            }
            catch
            {
                // Brak połączenia w tej chwili: odświeżenie ponowi następny takt.
            }
        }

        /// <summary>
        /// Kończy sesję: usuwa jej blokady i ją samą.
        /// </summary>
        public void Dispose()
        {
            vrcHeartbeat.Dispose();
            vrcBlockadeManager.Delete(Guid);
            vrcSessionManager.DeleteSessions(Guid);
        }
    }
}
