/*
 * Entity Framework Core context for the ASP.NET Core Identity schema, with CoreIdentityUser as the
 * user type; it adds no sets or mappings of its own.
 */
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using ZendeFen.Models;

namespace ZendeFen.Data
{
    public class ApplicationDbContext : IdentityDbContext<CoreIdentityUser>
    {
        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options)
        {

        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);
        }
    }
}
