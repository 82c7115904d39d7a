/*
 * Carries one menu entry as it is loaded and saved by the menu manager, plus a small user record
 * with id, identity and name. The presenter sorts these entries by Type then Position. It saves
 * only entries flagged Edit or Delete, and saves the order of every entry not flagged Delete.
 */
using System;

namespace elmeTia.Controls.MenuManager.Entity
{
    public class ClE_Module
    {
        /// <summary>
        /// String fields start empty rather than null. Insert and Avaliable are not set here and
        /// keep their default of false.
        /// </summary>
        public ClE_Module()
        {
            Name = string.Empty;
            Description = string.Empty;
            ControlName = string.Empty;
            SQL = string.Empty;
            Data = string.Empty;
            Edit = false;
            Delete = false;
            Default = false;
            DefaultForModule = false;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The presenter uses this value as the first sort key, before Position.
        /// </summary>
        public Int16 Type { get; set; }
        public int ParentId { get; set; }
        public string ControlName { get; set; }
        public string SQL { get; set; }
        public string Data { get; set; }
        public int Icon { get; set; }
        public int Position { get; set; }
        public int ProgramId { get; set; }
        public int EditingUserId { get; set; }
        public DateTime Timestamp { get; set; }
        public bool Insert { get; set; }
        public bool Edit { get; set; }
        public bool Delete { get; set; }
        public bool Avaliable { get; set; }
        public int OrderObjectId { get; set; }
        public bool Default { get; set; }
        public bool DefaultForModule { get; set; }
        public int VariantUserId { get; set; }
    }

    public class ClE_User
    {
        public int Id { get; set; }
        public string Identity { get; set; }
        public string Name { get; set; }
    }
}
