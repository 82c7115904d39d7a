/*
 * Repository item that makes the accounting period editor a DevExpress lookup editor. The
 * UserRepositoryItem attribute names Register as its registration method. Register adds the editor
 * class, this properties class, LookUpEditViewInfo and a ButtonEditPainter to DevExpress's default
 * registry under vrcEditorTypeName. The constructor sets the lookup to take Id as its value and
 * show Description, with placeholder text when nothing is chosen.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using elmeTia.Controls.PeriodEdit.View;
using System;

namespace elmeTia.Controls.PeriodEdit.Utilities
{
    [UserRepositoryItem("Register")]
    class Cl_PeriodEditAccountingProperties : RepositoryItemLookUpEdit
    {
        #region Pola statyczne

        internal const String vrcEditorTypeName = "PeriodEditAccountingProperties";

        #endregion

        #region Konstruktor

        public Cl_PeriodEditAccountingProperties()
        {
            // The lookup keys on ClE_PeriodType.Id and shows Description in the edit box; Name
            // appears only in the drop-down column built by CreateColumns.
            this.DisplayMember = "Description";
            this.ValueMember = "Id";
            this.NullText = "Wybierz typ okresu";
        }

        #endregion


        #region Metody statyczne 

        /// <summary>
        /// Maps the editor type name to the editor, properties, view-info and painter classes, so
        /// DevExpress can build the editor from that name.
        /// </summary>
        static public void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(vrcEditorTypeName, typeof(Cl_PeriodEditAccounting), typeof(Cl_PeriodEditAccountingProperties),
                typeof(LookUpEditViewInfo), new ButtonEditPainter(), true));
        }

        #endregion


        #region Metody przesłonięte

        /// <summary>
        /// Yields a single column bound to Name, captioned Okres, 50 wide and left-aligned.
        /// </summary>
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


        #region Właściwości

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the column set comes
        /// from CreateColumns and not from form code.
        /// </summary>
        [System.ComponentModel.Localizable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        System.ComponentModel.Browsable(false)]
        new public LookUpColumnInfoCollection Columns { get { return base.Columns; } }

        /// <summary>
        /// The DefaultValue attributes equal the constructor's values, so the designer leaves them
        /// out of form code. DisplayMember and ValueMember override only the getter.
        /// </summary>
        [System.ComponentModel.DefaultValue("Description")]
        public override string DisplayMember { get { return base.DisplayMember; } }

        [System.ComponentModel.DefaultValue("Id")]
        public override string ValueMember { get { return base.ValueMember; } }

        [System.ComponentModel.DefaultValue("Wybierz typ okresu")]
        public override string NullText { get { return base.NullText; } set { base.NullText = value; } }

        #endregion
    }
}
