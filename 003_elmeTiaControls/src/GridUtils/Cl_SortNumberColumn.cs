using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace elmeTia.Controls.GridUtils
{
    /// <summary>
    /// Klasa służąca do sortowania kolumn liczbowych.
    /// </summary>
    public class Cl_SortNumberColumn
    {
        #region Variables
        /// <summary>
        /// Maps each registered column to the view it belongs to. The sort handler acts only on
        /// pairs listed here, so one instance can serve several columns.
        /// </summary>
        private readonly Dictionary<GridColumn, GridView> vrcNumberColumns = new Dictionary<GridColumn, GridView>();
        private readonly Char vrcSplitChar = '/';
        #endregion

        #region Public methods
        /// <summary>
        /// Konstruktor klasy Cl_SortNumberColumn.
        /// </summary>
        /// <param name="vrpGridView">Obiekt DevExpress.XtraGrid.Views.Grid.GridView, w którym znajduję się kolumna.</param>
        /// <param name="vrpNumberColumn">Obiekt DevExpress.XtraGrid.Columns.GridColumn, dla którego będzie zmieniane sortowanie.</param>
        public Cl_SortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn)
        {
            CreateSortNumberColumn(vrpGridView, vrpNumberColumn);
        }

        /// <summary>
        /// Konstruktor klasy Cl_SortNumberColumn.
        /// </summary>
        /// <param name="vrpGridView">Obiekt DevExpress.XtraGrid.Views.Grid.GridView, w którym znajduję się kolumna.</param>
        /// <param name="vrpNumberColumn">Obiekt DevExpress.XtraGrid.Columns.GridColumn, dla którego będzie zmieniane sortowanie.</param>
        /// <param name="vrpSplitChar">Char, na podstawie którego będzie odbywało się sortowanie.</param>
        public Cl_SortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn, Char vrpSplitChar)
            : this(vrpGridView, vrpNumberColumn)
        {
            // The handler reads this field at sort time. So this separator applies even though the
            // column was registered before it was set.
            vrcSplitChar = vrpSplitChar;
        }

        /// <summary>
        /// Metoda do tworznia nowej kolumny ze "sztucznym" sortowaniem.
        /// </summary>
        /// <param name="vrpGridView">Obiekt DevExpress.XtraGrid.Views.Grid.GridView, w którym znajduję się kolumna.</param>
        /// <param name="vrpNumberColumn">Obiekt DevExpress.XtraGrid.Columns.GridColumn, dla którego będzie zmieniane sortowanie.</param>
        protected void CreateSortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn)
        {
            // A column is registered only once, so a repeated call does not subscribe the sort
            // handler to the view a second time.
            if (!vrcNumberColumns.ContainsKey(vrpNumberColumn))
            {
                vrpGridView.CustomColumnSort += vrpGridView_CustomColumnSort;
                // Custom sort mode makes the grid raise CustomColumnSort for this column.
                vrpNumberColumn.SortMode = ColumnSortMode.Custom;
                vrcNumberColumns.Add(vrpNumberColumn, vrpGridView);
            }
        }
        #endregion


        #region Private methods

        /// <summary>
        /// Metoda do porównywania dwóch łancuchów według wskazanego chara.
        /// </summary>
        /// <param name="vrpFirstValue">Pierwsza wartość do porównania.</param>
        /// <param name="vrpSecondValue">Druga wartość porównywana z pierwszą.</param>
        /// <param name="vrpSplitChar">Char, na podstawie którego będzie odbywało się sortowanie.</param>
        /// <returns>Zwraca -1, 0, 1</returns>
        protected virtual int CompareRowsBase(String vrpFirstValue, String vrpSecondValue, Char vrpSplitChar)
        {
            // Values are split on the separator and the parts are compared as integers.
            var llstFirstSplitted = vrpFirstValue.Split(vrpSplitChar);
            var llstSecondSplitted = vrpSecondValue.Split(vrpSplitChar);

            int llnResult = 0;
            // Values with a different number of parts are ordered by part count alone, fewer parts
            // first. For example, "5/6" sorts before "1/2/3".
            if (llstFirstSplitted.Length != llstSecondSplitted.Length)
            {
                // Dividing the difference by its absolute value gives -1 or 1.
                llnResult = (llstFirstSplitted.Length - llstSecondSplitted.Length) / Math.Abs(llstFirstSplitted.Length - llstSecondSplitted.Length);
            }
            else
            {
                // Parts are compared from the last to the first, so the last part carries the most
                // weight. For example, "9/2023" sorts before "1/2024".
                for (int i = llstFirstSplitted.Length - 1; i >= 0; i--)
                {
                    int llnFirstNumber = 0;
                    int llnSecondNumber = 0;
                    // A part that does not parse as an integer on either side is skipped, and the
                    // loop moves on to the next part.
                    if (int.TryParse(llstFirstSplitted[i], out llnFirstNumber))
                    {
                        if (int.TryParse(llstSecondSplitted[i], out llnSecondNumber))
                        {
                            if (llnFirstNumber - llnSecondNumber != 0)
                            {
                                llnResult = (llnFirstNumber - llnSecondNumber) / Math.Abs(llnFirstNumber - llnSecondNumber);
                            }

                            if (llnResult != 0 || i==0)
                            {
                                // The first part that differs decides the order. If every compared
                                // part is equal, the result stays 0.
                                break;
                            }
                        }
                    }
                }
            }

            return llnResult;
        }

        /// <summary>
        /// Metoda służąca jako zdarzenie dla zmiany sortowania kolumn.
        /// </summary>
        /// <param name="sender">Obiekt, który wysyła zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void vrpGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            GridView llcGrid = sender as GridView;
            if (llcGrid != null)
            {
                // The handler is attached to the whole view, so other columns and views are
                // filtered out here.
                if (vrcNumberColumns.Where(g => g.Value == llcGrid && g.Key == e.Column).Any())
                {
                    // An empty cell compares as empty text.
                    string llcValue1 = Convert.ToString(e.Value1);
                    string llcValue2 = Convert.ToString(e.Value2);
                    int llnResult = CompareRowsBase(llcValue1, llcValue2, vrcSplitChar);
                    e.Result = llnResult;
                    // Equal values are left unhandled, so the grid's default comparison orders
                    // them.
                    if (llnResult != 0)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion
    }
}
