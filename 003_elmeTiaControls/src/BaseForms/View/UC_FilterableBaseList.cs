/*
 * Extends the base list so that rows bound to MainBindingSource can be filtered by the presenter's
 * Filter without losing the unfiltered rows. A data source set from outside is kept as the
 * original. GetDataSource merges the currently bound rows into that original, applies the filter
 * and binds the result. The DataSourceChanged handler records each outside assignment as the new
 * original; vrcRememberDataSource is switched off around the control's own reassignments so
 * filtered lists never replace it. The presenter has to be a ClP_FilterableBaseList of the same T.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.Utilities;

namespace elmeTia.Controls.BaseForms.View
{
    public class UC_FilterableBaseList : UC_BaseList
    {
        public UC_FilterableBaseList()
        {
            Init();
        }

        public UC_FilterableBaseList(elmeTia.Utilities.I_Common vrpCommon)
            : base(vrpCommon)
        {
            Init();
        }

        private void Init()
        {
            // Outside design mode, the current DataSource is taken as the first original before
            // the handler is attached.
            if (!Cl_Utilities.IsInDesignMode())
            {
                vrcOryginalDataSource = MainBindingSource.DataSource;
                MainBindingSource.DataSourceChanged += new EventHandler(MainBindingSource_DataSourceChanged);
            }
        }

        /// <summary>
        /// Gdy wywołana jest zmiana DataSource nalezy sprawdzic czy bylo to wczesniej wykonane
        /// przez powyzsza metode GetDataSource i jesli tak to nalezy ustawic przetworzona kolekcje
        /// </summary>
        private void MainBindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            // A Type as data source is replaced by the remembered original; a null assignment is
            // not recorded.
            if (MainBindingSource.DataSource is System.Type)
            {
                // ktos ustawil bindingSource na typ - najprawdopodobniej testując podpinanie danych do GridView czy czyms takim
                // ustawiamy spowrotem na pierwotnego dataSource
                MainBindingSource.DataSource = vrcOryginalDataSource; 
            }
            else if (MainBindingSource.DataSource != null && vrcRememberDataSource)
            {
                // jesli dataSource nie jest nullem i vrcRememberDataSource jest true, oznacza to że DataSource był ustawiany 
                // zewnetrznie - nie poprzez GetAndSet - i w takim raize nalezy zapamietac ten stan
                vrcOryginalDataSource = MainBindingSource.DataSource;
            } 
        }

        protected internal void SetDataSource<T>(ICollection<T> vrpDataSource)
            where T : class
        {
            // The list copy is bound first so the handler records it as the new original;
            // GetDataSource then merges, filters and binds the result in its place.
            if (InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                        {
                            MainBindingSource.DataSource = vrpDataSource.ToList();
                            MainBindingSource.DataSource = GetDataSource<T>();
                        }));
            }
            else
            {
                MainBindingSource.DataSource = vrpDataSource.ToList();
                MainBindingSource.DataSource = GetDataSource<T>();
            }
        }

        protected internal ICollection<T> GetDataSource<T>()
            where T : class
        {
            // In design mode nothing is merged and null is returned.
            if (!base.DesignMode)
            {
                ICollection<T> vrlReturnCollection = null;

                if (InvokeRequired)
                {
                    // The merge runs synchronously on the UI thread and writes its result into the
                    // captured local.
                    this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                            {
                                vrlReturnCollection = GetDataSourceAndMerge<T>();
                            }));
                }
                else
                {
                    vrlReturnCollection = GetDataSourceAndMerge<T>();
                }

                return vrlReturnCollection;
            }
            else
            {
                return null;
            }
        }

        private ICollection<T> GetDataSourceAndMerge<T>()
            where T : class
        {
            // sprawdzenie czy to IEnumerable - konieczna zmiana na liste, gdyż taka potrzeba
            if (MainBindingSource.DataSource is IEnumerable<T> && !(MainBindingSource.DataSource is ICollection<T>))
            {
                // A lazy sequence becomes a List so the ICollection casts in GetMergedLists hold;
                // the flag is off so this copy is not taken as the original.
                vrcRememberDataSource = false;
                MainBindingSource.DataSource = (MainBindingSource.DataSource as IEnumerable<T>).ToList();
                vrcRememberDataSource = true;
            }

            // sprawdzenie czy to HashSet - konieczna zmiana na liste, gdyż taka potrzeba
            if (MainBindingSource.DataSource is HashSet<T> && !(MainBindingSource.DataSource is ICollection<T>))
            {
                vrcRememberDataSource = false;
                MainBindingSource.DataSource = (MainBindingSource.DataSource as HashSet<T>).ToList();
                vrcRememberDataSource = true;
            }


            // This check comes after the conversion above, so when it throws, the list copy stays
            // bound.
            if (!(PresenterBase is ClP_FilterableBaseList<T>))
            {
                throw new ArgumentException("Prezenter musi dziedziczyć po ClP_FilterableBaseList");
            }

            ICollection<T> vrlReturnCollection;
            // Example: with original [a, b, c] and a filter matching only b, the new list [b] is
            // bound and returned, while the original keeps all three rows.
            if (((ClP_FilterableBaseList<T>)PresenterBase).Filter != null)
            {

                if (MainBindingSource.DataSource == null)
                {
                    throw new ArgumentException("DataSource jest nullem. Filtruj dane dopiero PO ich wczytaniu/podpięciu");
                }
                
                // zasłanianie DataSource odfiltrowaną listą
                vrlReturnCollection = GetMergedLists<T>()
                    .Where(e => ((ClP_FilterableBaseList<T>)PresenterBase).Filter.Invoke(e))
                    .ToList();
            }
            else
            {
                // Without the filter the full set comes back: the original merged with the
                // current rows. The result is always a new list.
                vrlReturnCollection = GetMergedLists<T>().ToList();
            }

            // nie trzeba ponownie hamować
            vrcRememberDataSource = false;
            {
                // Binding with the flag off keeps the original as the full set, so a later filter
                // change can start from all rows again.
                MainBindingSource.DataSource = vrlReturnCollection;
            }
            vrcRememberDataSource = true;

            return vrlReturnCollection;
        }

        protected internal ICollection<T> GetMergedLists<T>()
            where T : class
        {
            // An original that is not an IEnumerable of T, including null, yields an empty list.
            if (vrcOryginalDataSource is List<T> || vrcOryginalDataSource is IEnumerable<T>)
            {
                ICollection<T> vrlOryginalList;
                IEnumerable<T> vrlToAdd;

                // An ICollection original is extended in place: rows bound now but absent from it,
                // compared with Equals, are appended. Example: original [a, b] and bound [b, c]
                // give original [a, b, c].
                if (vrcOryginalDataSource is ICollection<T>)
                {
                    vrlToAdd = (ICollection<T>)MainBindingSource.DataSource;
                    vrlOryginalList = (ICollection<T>)vrcOryginalDataSource;
                }
                else
                {
                    // Other sequences are copied, so the original itself is left unchanged and the
                    // merged copy is returned.
                    vrlToAdd = ((IEnumerable<T>)MainBindingSource.DataSource).ToList();
                    vrlOryginalList = ((IEnumerable<T>)vrcOryginalDataSource).ToList();
                }

                foreach (var item in vrlToAdd.Where(o => !vrlOryginalList.Contains(o)))
                {
                    vrlOryginalList.Add(item);
                }

                return vrlOryginalList;
            }
            else
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// Disposes the designer container, when present, before the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #region fields

        private object vrcOryginalDataSource = null;  // zawiera oryginalny DataSource
        /// <summary>
        /// True except while the control reassigns DataSource itself.
        /// </summary>
        private bool vrcRememberDataSource = true;

        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
