using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace elmeTia.Controls.BaseForms.Interface
{
    /// <summary>
    /// Widok listy obiektów T (lista, lookup), którym sterują ClP_BaseListGeneric i ClP_BaseLookUp.
    /// </summary>
    public interface I_BaseList<T>
    {
        ICollection<T> DataSource { get; set; }

        object GetCurrentObject();

        object GetCurrentObjectFromMasterDetail();

        void SetCurrentObject<T0, TValue>(T0 vrpObject, Expression<Func<T0, TValue>> selector);

        void RefreshDataSource();

        /// <summary>
        /// True w trakcie wczytywania danych.
        /// </summary>
        bool LoadDataSource { get; }
    }
}
