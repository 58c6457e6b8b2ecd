/*
 * Pairs a short UserTypeId (range −32768 to 32767) with a required name.
 */
namespace MELTAFEN.Models;

public partial class UserTypes
{
    public short UserTypeId { get; set; }

    public string UserTypeName { get; set; } = null!;
}
