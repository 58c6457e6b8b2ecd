/*
 * Bundles a User with one UserDocument and one UserPreference. Each property is null at runtime
 * until set, because default! only silences warnings.
 */
using MELTAFEN.Models;

namespace TalviNex.Users
{
    public class UserPaxDetail
    {
        public User user { get; set; } = default!;
        public UserDocument userDocument { get; set; } = default!;
        public UserPreference UserPreference { get; set; } = default!;
    }
}
