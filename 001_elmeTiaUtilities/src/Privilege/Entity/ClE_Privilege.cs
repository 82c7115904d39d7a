/*
 * A privilege record made only of settable properties. Id satisfies I_Id, and no property carries
 * logic or validation.
 */
using elmeTia.Utilities.EntityInterfaces;

namespace elmeTia.Utilities.Privilege.Entity
{
    public class ClE_Privilege : I_Id
    {
        public int Id { get; set; }

        public int GroupId { get; set; }

        public string Symbol { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int ProgramId { get; set; }

        public bool Active { get; set; }
    }
}
