/*
 * Holds one note: the object and program it belongs to, its text, an Actual flag, and who inserted
 * and last updated it and when.
 */
using System;

namespace elmeTia.Controls.BaseNotes.Entity
{
    /// <summary>
    /// Notatka do obiektu (id, typ) programu (ClM_Notes).
    /// </summary>
    public class ClE_Note
    {
        public ClE_Note()
        {
            // sp_not_NoteSave/NoteUpdate wymagają @no_note; null nie zostałby wysłany.
            Note = string.Empty;
        }

        public int Id { get; set; }
        public int ObjectId { get; set; }
        public int ObjectType { get; set; }
        public int ProgramId { get; set; }
        /// <summary>
        /// The constructor gives it an empty value, but a later assignment can still set null.
        /// </summary>
        public string Note { get; set; }
        public bool Actual { get; set; }
        public int UserIdInsert { get; set; }
        public string UserNameInsert { get; set; }
        public DateTime InsertDate { get; set; }
        public int UserIdUpdate { get; set; }
        public string UserNameUpdate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
