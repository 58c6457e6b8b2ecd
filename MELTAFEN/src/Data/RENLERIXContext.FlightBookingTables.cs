/*
 * Exposes seven entity sets that the flight booking pages query. OnModelCreating gives every one
 * of them a single-column key, so their rows can be tracked, saved and looked up with Find.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

/// <summary>The tables the flight booking pages read.</summary>
public partial class RENLERIXContext : DbContext
{
    public virtual DbSet<QCAttributes> QCAttributes { get; set; }
    public virtual DbSet<MasterMarkup> MasterMarkup { get; set; }
    public virtual DbSet<MasterSuppliers> MasterSuppliers { get; set; }
    public virtual DbSet<Worldwide_Airlines> Worldwide_Airlines { get; set; }
    public virtual DbSet<Master_Airports> Master_Airports { get; set; }
    public virtual DbSet<User_Config> User_Config { get; set; }
    public virtual DbSet<Master_QueueCode> Master_QueueCode { get; set; }
}
