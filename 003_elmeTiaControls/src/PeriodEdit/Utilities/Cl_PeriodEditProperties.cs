using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using elmeTia.Controls.PeriodEdit.View;
using System;

namespace elmeTia.Controls.PeriodEdit.Utilities
{
    /// <summary>
    /// Repozytorium ogólnej kontrolki wyboru okresu (Cl_PeriodEdit), rejestrowane pod nazwą
    /// "PeriodEditProperties".
    /// </summary>
    [UserRepositoryItem("Register")]
    class Cl_PeriodEditProperties : RepositoryItemLookUpEdit
    {
        #region Pola statyczne

        internal const String vrcEditorTypeName = "PeriodEditProperties";

        #endregion

        #region Konstruktor

        public Cl_PeriodEditProperties()
        {
            this.DisplayMember = "Description";
            this.ValueMember = "Id";
            this.NullText = "Wybierz typ okresu";
        }

        #endregion

        #region Metody statyczne

        static public void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(vrcEditorTypeName, typeof(Cl_PeriodEdit), typeof(Cl_PeriodEditProperties),
                typeof(LookUpEditViewInfo), new ButtonEditPainter(), true));
        }

        #endregion

        #region Metody przesłonięte

        public override string EditorTypeName { get { return vrcEditorTypeName; } }

        protected override LookUpColumnInfoCollection CreateColumns()
        {
            base.CreateColumns();
            LookUpColumnInfoCollection vrlResult = new LookUpColumnInfoCollection();
            vrlResult.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("Name", "Okres", 50, FormatType.None, "", true, HorzAlignment.Near)
            });
            return vrlResult;
        }

        #endregion
    }
}
