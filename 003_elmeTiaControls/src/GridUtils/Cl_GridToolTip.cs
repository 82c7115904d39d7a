using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using System.Drawing;


namespace elmeTia.Controls.GridUtils
{
    /// <summary>
    /// Klasa do wyświetlania podpowiedzi w widoku GridView
    /// </summary>
    /// <typeparam name="T">Typ wiersza dla którego ma wyświetlać będą podpowiedzi.</typeparam>
    public class Cl_GridToolTip<T> where T : class
    {
        #region Variables
        /// <summary>
        /// Obiekt GridView dla którego dodane będą zdarzenia i wyświetlane będzie podpowiedź.
        /// </summary>
        private GridView vrcGridView;
        /// <summary>
        /// Kontroler do zarządzania podpowiedzmi.
        /// </summary>
        private ToolTipController vrcToolTipController;
        /// <summary>
        /// Funckja, która pobierz T wiersza i generuje podpowiedź.
        /// </summary>
        private Func<T, String> vrcAction;
        #endregion

        #region Public methods
        /// <summary>
        /// Konstruktor klasy Cl_GridToolTip
        /// </summary>
        /// <param name="vrpGridView">Obiekt DevExpress.XtraGrid.Views.Grid.GridView dla którego dodane będą zdarzenia.</param>
        /// <param name="vrpAction">Funkcja, która będzie realizować</param>
        public Cl_GridToolTip(GridView vrpGridView, Func<T, String> vrpAction)
        {
            vrcGridView = vrpGridView;
            // The hint stays up for 50000 ms and appears 50 ms after the cursor stops on a row.
            // HTML markup in the returned text is rendered.
            vrcToolTipController = new ToolTipController
            {
                AutoPopDelay = 50000,
                AllowHtmlText = true,
                InitialDelay = 50
            };
            vrcGridView.MouseMove += vrcGridView_MouseMove;
            vrcGridView.MouseLeave += vrcGridView_MouseLeave;
            // The controller is owned by this instance and is disposed together with the view.
            vrcGridView.Disposed += vrcGridView_Disposed;
            // Built-in cell hints are turned off so they do not show on top of the row hint.
            vrcGridView.OptionsHint.ShowCellHints = false;
            vrcAction = vrpAction;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Metoda służąca jako zdarzenie do obsługi zniszczenia obiektu.
        /// </summary>
        /// <param name="sender">Obiekt, który wysyła zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void vrcGridView_Disposed(object sender, EventArgs e)
        {
            if (vrcToolTipController != null)
            {
                vrcToolTipController.Dispose();
                vrcToolTipController = null;
            }
        }

        /// <summary>
        /// Pokazanie podpowiedzi dla wiersza.
        /// </summary>
        /// <param name="vrpRowHandle">Int32 reprezentujcy uchwyt wiersza.</param>
        private void ShowToolTipMessage(Int32 vrpRowHandle)
        {
            var llcRow = vrcGridView.GetRow(vrpRowHandle);
            if (llcRow != null)
            {
                // A non-null row that is not a T is a wrong use of the class. It raises
                // ArgumentException instead of showing nothing.
                T llcObject = vrcGridView.GetRow(vrpRowHandle) as T;
                if (llcObject != null)
                {
                    // The hint is placed at the cursor's screen position, not at the view-relative
                    // point used for hit testing.
                    vrcToolTipController.ShowHint(vrcAction.Invoke(llcObject), Control.MousePosition);
                }
                else
                {
                    throw new ArgumentException("Typ wybranego obiektu nie zgadza się z typem podanym w konstruktorze klasy.");
                }
            }
            else
            {
                vrcToolTipController.HideHint();
            }
        }

        /// <summary>
        /// Pokazanie podpowiedzi
        /// </summary>
        /// <param name="vrpLocation">Punkt, w którym jest kursor myszy podczas wyświetlania podpowiedzi.</param>
        private void ShowToopTip(Point vrpLocation)
        {
            if (vrcGridView != null)
            {
                // The point is in view client coordinates, as delivered by MouseMove.
                var llcInfo = vrcGridView.CalcHitInfo(vrpLocation);
                // Negative handles, such as group rows, get no hint.
                if (llcInfo.RowHandle >= 0)
                {
                    // Hovering over a row handle outside the row area, for example its indicator,
                    // hides the hint.
                    if (llcInfo.InRow)
                    {
                        ShowToolTipMessage(llcInfo.RowHandle);
                    }
                    else
                    {
                        vrcToolTipController.HideHint();
                    }
                }
                else
                {
                    vrcToolTipController.HideHint();
                }
            }
            else
            {
                vrcToolTipController.HideHint();
            }
        }

        /// <summary>
        /// Metoda służąca jako zdarzenie dla poruszania kursorem myszy.
        /// </summary>
        /// <param name="sender">Obiekt, który wysyła zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void vrcGridView_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToopTip(e.Location);
        }

        /// <summary>
        /// Metoda służąca jako zdarzenie dla opuszczenia kursorem widoku.
        /// </summary>
        /// <param name="sender">Obiekt, który wysyła zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void vrcGridView_MouseLeave(object sender, EventArgs e)
        {
            vrcToolTipController.HideHint();
        }
        #endregion
    }
}
