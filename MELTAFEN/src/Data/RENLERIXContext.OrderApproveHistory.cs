/*
 * Makes the order approve history view queryable through this context.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    public virtual DbSet<vw_OrderApproveHistory> vw_OrderApproveHistory { get; set; }
}
