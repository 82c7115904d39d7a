/*
 * Holds one shared program-messages object, which is created with a new program name on first read
 * unless a caller has already assigned one through the setter.
 */
using elmeTia.Document.Utilities;
using elmeTia.SystemInterfaces;
using elmeTia.Utilities;

namespace elmeTia.Document
{
	/// <summary>
	/// Komunikaty programowe.
	/// </summary>
	internal class Cl_Message
	{
		public static Cl_ProgramMessages vrcMessages;

		/// <summary>
		/// Komunikaty programowe.
		/// </summary>
		public static Cl_ProgramMessages Messages
		{
			get
			{
				if (vrcMessages == null)
				{
					vrcMessages = new Cl_ProgramMessages(new Cl_ProgramName());
				}
				return vrcMessages;
			}
			set { vrcMessages = value; }
		}
	}
}
