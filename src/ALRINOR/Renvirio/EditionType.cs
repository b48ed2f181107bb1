/*
 * Edition identifiers for the product; Undetermined is another name for Unknown, value 0.
 */
using System.Runtime.InteropServices;


namespace ALRINOR.Renvirio
{
	[Guid("8BC7918E-1EC0-4162-A950-F941F35DB3AC")]
    public enum EditionType
    {
        Unknown = 0,
        Standard = 1,
        Professional = 2,
        Undetermined = Unknown,
        Field = 3,
        Office = 4,
    }
}
