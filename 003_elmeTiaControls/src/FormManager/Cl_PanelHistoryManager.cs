using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.FormManager.View;
using System.Windows.Forms;

namespace elmeTia.Controls.FormManager
{
    /// <summary>
    /// Klasa do zarządzania paskiem pozycji pól wyboru.
    /// </summary>
    internal class Cl_PanelHistoryManager
    {
        #region Fields
        /// <summary>
        /// Panels in the order they were opened; the oldest is at index 0.
        /// </summary>
        private List<UC_Panel> vrcPanelList;
        private int vrcMaxPanelsCount;
        /// <summary>
        /// One-based position of the current panel. The current panel is vrcPanelList[vrcPosition -
        /// 1], and 0 means nothing has been saved yet.
        /// </summary>
        private int vrcPosition;
        #endregion

        #region Constructors
        /// <summary>
        /// Konstruktor klasy Cl_PanelHistoryManager.
        /// </summary>
        /// <param name="vrpPositionsCount">Liczba możliwych pozycji.</param>
        public Cl_PanelHistoryManager(int vrpPositionsCount)
        {
            vrcPanelList = new List<UC_Panel>();
            vrcMaxPanelsCount = vrpPositionsCount;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Metoda do sprawdzania czy pole wyboru było już używane.
        /// </summary>
        /// <param name="vrpModuleId">Identyfikator modułu dla pola wyboru.</param>
        /// <returns>True jeżeli pole wyboru było użyte, false w przeciwnym wypadku.</returns>
        public Boolean IsControlInHistory(int vrpModuleId)
        {
            if (vrcPanelList.Where(vrlPanel => vrlPanel.Module.Id == vrpModuleId).ToList().Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Metoda do pobierania wskazanego Pola wyboru.
        /// </summary>
        /// <param name="vrpPanelId">Identyfikator modułu, którego dane chemy pobrać dla pola wyboru.</param>
        /// <returns>Obiekt UC_Panel, który odpowiada podanemu identyfikatorowi modułu.</returns>
        public UC_Panel GetPanel(int vrpPanelId)
        {
            // First throws InvalidOperationException when no panel has this module id, so check
            // IsControlInHistory beforehand.
            return vrcPanelList.Where(vrlPanel => vrlPanel.Module.Id == vrpPanelId).First();
        }

        /// <summary>
        /// Metoda do zapisywania w historii pola wyboru.
        /// </summary>
        /// <param name="vrpControl">Pole wyboru do dodania.</param>
        public void SaveInHistory(UC_Panel vrpControl)
        {
            // At the end of the history the new panel is appended. Once the limit is reached, the
            // oldest panel is dropped. For example, with a limit of 3, saving D into [A,B,C] gives
            // [B,C,D].
            if(vrcPosition >= vrcPanelList.Count)
            {
                if (vrcPanelList.Count >= vrcMaxPanelsCount)
                {
                    vrcPanelList.RemoveAt(0);
                    vrcPanelList.Add(vrpControl);
                }
                else
                {
                    vrcPanelList.Add(vrpControl);
                }
            }
            else
            {
                // After going back, the panels ahead of the current one are discarded. For
                // example, [A,B,C] at position 2 plus D gives [A,B,D].
                vrcPanelList.RemoveRange( vrcPosition, vrcPanelList.Count - vrcPosition);
                vrcPanelList.Add(vrpControl);
            }
            
            // The newly saved panel becomes the current one.
            vrcPosition = vrcPanelList.Count;
        }

        /// <summary>
        /// Metoda do pobierania następnego pola wyboru z historii.
        /// </summary>
        /// <returns>Zwraca obiekt UC_Panel jako następny element z listy. null jeżeli nie ma następnego elementu.</returns>
        public UC_Panel GetNextPanel()
        {
            // Moves one step forward and returns the panel at the new position. Returns null when
            // already at the last panel.
            if (vrcPosition < vrcPanelList.Count)
            {
                vrcPosition++;
                return vrcPanelList[vrcPosition-1];
            }
            return null;
        }

        /// <summary>
        /// Metoda do pobierania poprzedniego pola wyboru z historii.
        /// </summary>
        /// <returns>Zwraca obiekt UC_Panel jako poprzedni element z listy. null jeżeli nie ma poprzedniego elementu.</returns>
        public UC_Panel GetPreviousPanel()
        {
            // Position 1 is the first panel, so there is nothing before it.
            if (vrcPosition > 1)
            {
                vrcPosition--;
                return vrcPanelList[vrcPosition - 1];
            }
            return null;
        }

        /// <summary>
        /// Metoda do sprawdzenia możliwych pozycji na liście.
        /// </summary>
        public E_PositionInHistory GetPositionInHistory()
        {
            if(vrcPosition == 1 && vrcPanelList.Count == 1)
            {
                return E_PositionInHistory.SinglePosition;
            }
            else if(vrcPosition == 1 && vrcPanelList.Count > 1)
            {
                return E_PositionInHistory.First;
            }
            else if(vrcPosition > 1 && vrcPanelList.Count > vrcPosition)
            {
                return E_PositionInHistory.Middle;
            }
            else if(vrcPosition > 1 && vrcPanelList.Count == vrcPosition)
            {
                return E_PositionInHistory.Last;
            }
            else
            {
                // Reached when the history is empty and the position is 0.
                return E_PositionInHistory.Unknown;
            }
        }
        #endregion

        #region Properties
        public List<UC_Panel> PanelList 
        { 
            get 
            { 
                return vrcPanelList; 
            }
            set
            {
                vrcPanelList = value;
            }
        }
        #endregion
    }
}
