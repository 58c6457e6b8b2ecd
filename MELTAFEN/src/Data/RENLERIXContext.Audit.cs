/*
 * Extends the EF Core context in two ways: it sets up the connection from an encrypted
 * configuration value, and it audits changes around SaveChanges. When the AppSettings audit flag
 * is on, SaveChanges gathers added, modified and deleted entries and turns each into an AuditEntry
 * through CreateAuditLogV1. It then saves the real changes and fills in keys the save generated,
 * before writing audit rows and a file log. CreateAuditLogV1 uses GetPrimaryKeyString,
 * GetPrimaryKey, GetReadableValue and RenameProperty to label columns and turn lookup IDs into
 * names, and the session helper supplies the user name and client IP. A second flag chooses
 * between per-column AuditLog rows stored in the database and one summary record per entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Models;
using MELTAFEN.Audit;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Text.Json;
using STPSessionHelper;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContext : DbContext
    {
        /// <summary>
        /// SQL Server is configured here only when the caller has not already configured the
        /// options, so options supplied from outside take precedence over the stored connection
        /// string.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                // The stored "OBVATOEntities" connection string is encrypted and must be
                // decrypted before SQL Server can use it.
                string ConnectionString = DecryptConnectionString.Decrypt(STPConfigurationAccessor.Configurations.GetConnectionString("OBVATOEntities"));
                optionsBuilder.UseSqlServer(ConnectionString);
            }
        }
        public virtual DbSet<A2ASearchDetails> A2ASearchDetails { get; set; }
        public virtual DbSet<AddDestination> AddDestination { get; set; }
        public virtual DbSet<Air_Aircraft> Air_Aircraft { get; set; }
        public virtual DbSet<Air_Airlines> Air_Airlines { get; set; }
        public virtual DbSet<Air_Airport> Air_Airport { get; set; }
        public virtual DbSet<Air_DealCode> Air_DealCode { get; set; }
        public virtual DbSet<Air_FareRules> Air_FareRules { get; set; }
        public virtual DbSet<Air_FilterRule> Air_FilterRule { get; set; }
        public virtual DbSet<Air_FilterRuleTypes> Air_FilterRuleTypes { get; set; }
        public virtual DbSet<Air_ServiceRule> Air_ServiceRule { get; set; }
        public virtual DbSet<Air_ServiceRuleTypes> Air_ServiceRuleTypes { get; set; }
        public virtual DbSet<AmendmentStatusMaster> AmendmentStatusMaster { get; set; }
        public virtual DbSet<AmendmentTypeMaster> AmendmentTypeMaster { get; set; }
        public virtual DbSet<Announcement> Announcement { get; set; }
        public virtual DbSet<ApprovalLevel> ApprovalLevel { get; set; }
        public virtual DbSet<ApprovalLevelDetail> ApprovalLevelDetail { get; set; }
        public virtual DbSet<ApprovalProcess> ApprovalProcess { get; set; }
        public virtual DbSet<ApprovalRule> ApprovalRule { get; set; }
        public virtual DbSet<AspNetRoleClaims> AspNetRoleClaims { get; set; }
        public virtual DbSet<AspNetRoles> AspNetRoles { get; set; }
        public virtual DbSet<AspNetUserClaims> AspNetUserClaims { get; set; }
        public virtual DbSet<AspNetUserLogins> AspNetUserLogins { get; set; }
        public virtual DbSet<AspNetUserTokens> AspNetUserTokens { get; set; }
        public virtual DbSet<AspNetUsers> AspNetUsers { get; set; }
        /// <summary>
        /// SaveChanges queues audit rows into this set when IsAuditStoreInDB is on. Because the
        /// change scan skips entities of this type, writing these rows does not start a new round
        /// of auditing.
        /// </summary>
        public virtual DbSet<AuditLog> AuditLog { get; set; }
        public virtual DbSet<B2BRegistration> B2BRegistration { get; set; }
        public virtual DbSet<Backup_PriceDetails> Backup_PriceDetails { get; set; }
        public virtual DbSet<Backup_Product_BenifitDetails> Backup_Product_BenifitDetails { get; set; }
        public virtual DbSet<Baggage> Baggage { get; set; }
        public virtual DbSet<BaggageMaster> BaggageMaster { get; set; }
        public virtual DbSet<BalanceLienAmount> BalanceLienAmount { get; set; }
        public virtual DbSet<BookMaster> BookMaster { get; set; }
        public virtual DbSet<BookPaxDetails> BookPaxDetails { get; set; }
        public virtual DbSet<BookPaxDocumentDetails> BookPaxDocumentDetails { get; set; }
        public virtual DbSet<BookPaxQC> BookPaxQC { get; set; }
        public virtual DbSet<BookTROtherPaxDetails> BookTROtherPaxDetails { get; set; }
        public virtual DbSet<BookingClass> BookingClass { get; set; }
        public virtual DbSet<BookingModificationRequest> BookingModificationRequest { get; set; }
        public virtual DbSet<BookingSegment> BookingSegment { get; set; }
        public virtual DbSet<BranchMaster> BranchMaster { get; set; }

        /// <summary>
        /// Wraps the base save with auditing. Audit records are built before the save, because
        /// original values and states are only available then. The key fields of added rows are
        /// completed after the save.
        /// </summary>
        public override int SaveChanges()
        {
            System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
            bool IsEFCoreAuditEnable = false; bool IsAuditStoreInDB = false;
            // A missing or empty setting leaves the flag false. Any other value must parse as a
            // Boolean, or Convert.ToBoolean throws and no save is attempted.
            if (STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsEFCoreAuditEnable") != null && STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsEFCoreAuditEnable").Value != null)
            {
                IsEFCoreAuditEnable = !string.IsNullOrEmpty(STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsEFCoreAuditEnable").Value.ToString()) &&
                    Convert.ToBoolean(STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsEFCoreAuditEnable").Value.ToString());
            }
            if (STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsAuditStoreInDB") != null && STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsAuditStoreInDB").Value != null)
            {
                IsAuditStoreInDB = !string.IsNullOrEmpty(STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsAuditStoreInDB").Value.ToString()) &&
                    Convert.ToBoolean(STPConfigurationAccessor.Configurations.GetSection("AppSettings:IsAuditStoreInDB").Value.ToString());
            }
            if (IsEFCoreAuditEnable)
            {
                st.Start();
                // Get tracked entities safely
                var entityEntries = ChangeTracker.Entries()
                    .Where(e => e.State == EntityState.Modified || e.State == EntityState.Added || e.State == EntityState.Deleted)
                    .ToList();
                // With nothing to audit, the override behaves exactly like the base save.
                if (entityEntries.Count == 0 || entityEntries.All(e => e.Entity is AuditLog))
                {
                    return base.SaveChanges();
                }

                // This variable is reassigned for each entity, so after the loop it holds the
                // result for the last processed entity. That result may be null if the entity had
                // no real value changes.
                AuditEntry auditEntry = new AuditEntry();
                // Each audit record is kept together with its entry so that keys can be read again
                // once the save has assigned them.
                var entityAudits = new List<(AuditLog Audit, EntityEntry Entry)>();
                // Capture changes before saving
                foreach (var entry in entityEntries)
                {
                    if (!(entry.Entity is AuditLog)) // Audit records themselves are not audited
                    {
                        auditEntry = CreateAuditLogV1(entry, IsAuditStoreInDB);
                        if (auditEntry != null && auditEntry.AuditLogs != null)
                        {
                            foreach (var audit in auditEntry.AuditLogs)
                            {
                                entityAudits.Add((audit, entry));
                            }
                        }
                    }
                }
                // Save actual changes first
                var result = base.SaveChanges();
                foreach (var (audit, entry) in entityAudits)
                {
                    // Before the save, added entities with store-generated keys carry EF Core
                    // temporary key values. After base.SaveChanges the real key is in
                    // CurrentValue, so MainRecord is recomputed here. For example, a new row with
                    // an identity Id gets MainRecord '57' instead of the temporary value.
                    if (audit.ActionPerformed == "Add")
                    {
                        audit.MainRecord = GetPrimaryKeyString(entry);
                        // KeyValues is refreshed only when the record belongs to the AuditEntry
                        // currently held in auditEntry.
                        if (auditEntry != null && auditEntry.AuditLogs != null && auditEntry.AuditLogs.Contains(audit))
                        {
                            auditEntry.KeyValues = GetPrimaryKey(entry);
                        }
                    }
                    if (IsAuditStoreInDB)
                    {
                        // Records are only queued here; they reach the database in the second save
                        // below.
                        AuditLog.Add(audit);

                    }
                }

                if (auditEntry != null)
                {
                    Audit_Logger.Audit("Record", auditEntry); // Save file audit
                }

                // Save configured audit logs
                if (IsAuditStoreInDB && entityAudits.Count > 0)
                {
                    // This calls the base save directly rather than this override, so the AuditLog
                    // rows just added are not audited again.
                    base.SaveChanges();
                }
                st.Stop();

                double resultTime = Math.Ceiling(st.Elapsed.TotalSeconds);

                // The returned count covers only the entity changes, not the audit rows written by
                // the second save.
                return result;
            }
            else
            {
                return base.SaveChanges();
            }
        }
        /// <summary>
        /// Builds one AuditLog per entity, with values serialized as JSON dictionaries, and writes
        /// a file log on every call even when nothing changed. It returns null for a Modified
        /// entity whose modified properties all kept their original values.
        /// </summary>
        private AuditLog CreateAuditLog(EntityEntry entry)
        {
            List<AuditLog> auditEntries = new List<AuditLog>(); // Stores audit entries

            // Without a session user, the name stays 'System'.
            vw_Users objuser = SessionHelper.GetObjectFromJson<vw_Users>("User");
            AuditLog audit = new AuditLog
            {
                Module = entry.Entity.GetType().Name,
                ActionPerformed = entry.State.ToString(),
                ActionDate = DateTime.UtcNow,
                UserName = "System"
            };
            if (objuser != null)
            {
                audit.UserName = objuser.DisplayName;
            }
            var oldValues = new Dictionary<string, object>();
            var newValues = new Dictionary<string, object>();
            var changedColumns = new List<string>();
            // Primary key columns are kept out of the value dictionaries and recorded separately
            // in MainRecord.
            foreach (var property in entry.Properties)
            {
                if (!property.Metadata.IsPrimaryKey())
                {
                    string columnName = property.Metadata.Name;
                    var oldValue = property.OriginalValue;
                    var newValue = property.CurrentValue;

                    switch (entry.State)
                    {
                        case EntityState.Added:
                            audit.ActionPerformed = "Add";
                            if (newValue != null)
                            {
                                newValues[columnName] = newValue;
                            }
                            break;
                        case EntityState.Deleted:
                            audit.ActionPerformed = "Delete";
                            oldValues[columnName] = oldValue;
                            break;

                        case EntityState.Modified:
                            audit.ActionPerformed = "Update";
                            // IsModified alone is not enough, because a property can be marked
                            // modified while holding the same value. For example, 'A' set to 'A'
                            // is not recorded.
                            if (property.IsModified && !Equals(oldValue, newValue))
                            {
                                oldValues[columnName] = oldValue;
                                newValues[columnName] = newValue;
                                changedColumns.Add(columnName);
                            }
                            break;
                    }
                }
            }
            var Entry = entry.State.ToString();

            var UpdatedEntry = new { Entry, oldValues, newValues, changedColumns };
            Audit_Logger.Audit("Record", UpdatedEntry);
            if (changedColumns.Count > 0 || entry.State == EntityState.Added || entry.State == EntityState.Deleted)
            {
                // Added records get no OldValue and Deleted records get no NewValue. For example,
                // Name changed from 'A' to 'B' gives OldValue {"Name":"A"}, NewValue {"Name":"B"}
                // and Fields ["Name"].
                if (changedColumns.Count>0 || entry.State == EntityState.Deleted)
                {
                    audit.OldValue = (oldValues.Count > 0 ? System.Text.Json.JsonSerializer.Serialize(oldValues) : null);
                }
                else
                {
                    audit.OldValue = null;
                }
                if ((changedColumns.Count > 0 && entry.State == EntityState.Modified) || entry.State == EntityState.Added)
                {
                    audit.NewValue = (newValues.Count > 0 ? System.Text.Json.JsonSerializer.Serialize(newValues) : null);
                }
                else
                {
                    audit.NewValue = null;
                }
                // For Add and Delete, no columns are listed, so Fields is the empty JSON array [].
                audit.Fields = (System.Text.Json.JsonSerializer.Serialize(changedColumns));
                // MainRecord is the key dictionary as JSON, for example {"Id":5}.
                audit.MainRecord = (System.Text.Json.JsonSerializer.Serialize(GetPrimaryKey(entry)));
                return audit;
            }
            return null;
        }
        /// <summary>
        /// Produces the AuditEntry that SaveChanges logs to file, with old and new values per
        /// column already turned into readable text. It returns null when a Modified entity has no
        /// real value changes, and SaveChanges skips it.
        /// </summary>
        private AuditEntry CreateAuditLogV1(EntityEntry entry, bool IsAuditStoreInDB)
        {
            // Holds either one AuditLog row per recorded column or the single summary record,
            // depending on IsAuditStoreInDB, and becomes result.AuditLogs.
            List<AuditLog> auditEntries = new List<AuditLog>(); // Stores audit entries
            var newValues = new Dictionary<string, object>();
            AuditEntry result = new AuditEntry();

            vw_Users objuser = SessionHelper.GetObjectFromJson<vw_Users>("User");
            // The user name is empty when there is no session user, unlike the 'System' default in
            // CreateAuditLog.
            string UserName = "";
            if (objuser != null)
            {
                UserName = objuser.DisplayName;
            }
            var oldValues = new Dictionary<string, object>();
            var changedColumns = new List<string>();

            // For added entities with generated keys this is still the temporary value;
            // SaveChanges replaces it after the save.
            string MainRecord = (GetPrimaryKeyString(entry));
            string ModuleName = entry.Entity.GetType().Name;
            // Any state other than Added or Modified maps to 'Delete'. SaveChanges only passes
            // Added, Modified and Deleted entries.
            string ActionPerformed = (entry.State == EntityState.Added) ? "Add" : (entry.State == EntityState.Modified) ? "Update" : "Delete";
            string IPAddress = SessionHelper.GetClientIPAddress();
            // This summary record goes into AuditLogs only when IsAuditStoreInDB is off.
            AuditLog audit = new AuditLog
            {
                Module = ModuleName,
                MainRecord = (MainRecord),
                ActionPerformed = ActionPerformed,
                Source = "Entitiy Framework",
                UserName = UserName,
                IPAddress = IPAddress
            };
            var isFieldEntered = false;
            foreach (var property in entry.Properties)
            {
                if (!property.Metadata.IsPrimaryKey())
                {
                    // The flag is reset for each property, so a row is created only for a column
                    // recorded in this pass.
                    isFieldEntered = false;
                    string columnName = property.Metadata.Name;
                    var oldValue = property.OriginalValue;
                    var newValue = property.CurrentValue;
                    // Lookups run before renaming, because GetReadableValue matches the raw column
                    // names. For lookup columns this can query the database twice per property,
                    // once for the old value and once for the new.
                    string readableOldValue = GetReadableValue(entry.Context, columnName, oldValue);
                    string readableNewValue = GetReadableValue(entry.Context, columnName, newValue);
                    // From here on, the dictionary keys, changedColumns and Fields use the display
                    // name.
                    columnName = RenameProperty(columnName);
                    switch (entry.State)
                    {
                        case EntityState.Added:
                            audit.ActionPerformed = "Add";
                            // Added entities record only non-null values.
                            if (newValue != null)
                            {
                                newValues[columnName] = readableNewValue;
                                isFieldEntered = true;
                            }
                            break;
                        case EntityState.Deleted:
                            audit.ActionPerformed = "Delete";
                            // Deleted entities record every non-key column, including null ones.
                            oldValues[columnName] = readableOldValue;
                            isFieldEntered = true;
                            break;

                        case EntityState.Modified:
                            audit.ActionPerformed = "Update";
                            if (property.IsModified && !Equals(oldValue, newValue))
                            {
                                oldValues[columnName] = readableOldValue;
                                newValues[columnName] = readableNewValue;
                                isFieldEntered = true;
                                changedColumns.Add(columnName);
                            }
                            break;
                    }
                    // In database mode each recorded column becomes its own AuditLog row. For
                    // example, a Modified entity whose CorporateId went from 3 to 7 and Name from
                    // 'A' to 'B' yields two rows. One has Fields 'Corporate' with the two company
                    // names, or '3' and '7' if no name is found; the other has Fields 'Name' with
                    // 'A' and 'B'.
                    if (IsAuditStoreInDB)
                    {
                        if (isFieldEntered && auditEntries != null)
                        {
                            AuditLog log = new AuditLog
                            {
                                Module = ModuleName,
                                MainRecord = MainRecord,
                                Fields = columnName,
                                ActionPerformed = ActionPerformed,
                                Source = "Entitiy Framework",
                                UserName = UserName,
                                IPAddress = IPAddress,
                                ActionDate = DateTime.UtcNow,
                                OldValue = (entry.State == EntityState.Modified || entry.State == EntityState.Deleted) ? readableOldValue : null,
                                NewValue = (entry.State == EntityState.Modified || entry.State == EntityState.Added) ? readableNewValue : null,
                            };
                            auditEntries.Add(log);
                        }
                    }
                }
            }
            // Uses the same filter as CreateAuditLog: a Modified entity with no real value change
            // yields null.
            if (changedColumns.Count > 0 || entry.State == EntityState.Added || entry.State == EntityState.Deleted)
            {
                if(!IsAuditStoreInDB)
                {
                    auditEntries.Add(audit);
                }
                result.TableName = ModuleName;
                result.IpAddress = IPAddress;
                result.UserName = UserName;
                result.OldValues = oldValues;
                result.NewValues = newValues;
                result.ChangedColumns = changedColumns;
                result.AuditLogs = auditEntries;
                result.AuditType = ActionPerformed;
                result.ActionDate = DateTime.UtcNow;
                // These are the key values before the save; SaveChanges may refresh them for added
                // entities.
                result.KeyValues = GetPrimaryKey(entry);

                return result;
            }
            return null;
        }
        /// <summary>
        /// Joins the key values with commas in the order entry.Properties yields them. For example,
        /// keys 10 and 2 give '10,2'. A single key is returned as its string, or null when its
        /// value is null.
        /// </summary>
        string GetPrimaryKeyString(EntityEntry entry)
        {
            string[] stringArray = entry.Properties.Where(p => p.Metadata.IsPrimaryKey())
                                     .Select(p => p.CurrentValue?.ToString())
                                     .ToArray();
            if(stringArray.Length == 1)
            {
                return stringArray[0];
            }
            return string.Join(",", stringArray); // Handle composite keys
        }
        /// <summary>
        /// A batch variant that produces one JSON-based AuditLog per changed entity and writes no
        /// file log. Deleted entries keep ActionPerformed as 'Deleted' from entry.State, while
        /// Added and Modified become 'Add' and 'Update'.
        /// </summary>
        private List<AuditLog> GetAuditEntries(List<EntityEntry> entries)
        {
            var auditEntries = new List<AuditLog>();

            foreach (var entry in entries)
            {
                if (!(entry.Entity is AuditLog))
                {
                    var audit = new AuditLog
                    {
                        Module = entry.Entity.GetType().Name,
                        ActionPerformed = entry.State.ToString(),
                        ActionDate = DateTime.UtcNow,
                        UserName = "System"
                    };

                    var originalValues = new Dictionary<string, object>();
                    var currentValues = new Dictionary<string, object>();
                    var changedColumns = new List<string>();

                    foreach (var property in entry.Properties)
                    {
                        if (!property.Metadata.IsPrimaryKey())  // Exclude primary key from changed values
                        {
                            string columnName = property.Metadata.Name;
                            var oldValue = property.OriginalValue;
                            var newValue = property.CurrentValue;

                            switch (entry.State)
                            {
                                case EntityState.Added:
                                    audit.ActionPerformed = "Add";
                                    if (newValue != null)
                                    {
                                        currentValues[columnName] = newValue;
                                    }
                                    break;
                                case EntityState.Deleted:
                                    originalValues[columnName] = oldValue;
                                    break;

                                case EntityState.Modified:
                                    audit.ActionPerformed = "Update";
                                    if (property.IsModified && !Equals(oldValue, newValue))
                                    {
                                        originalValues[columnName] = oldValue;
                                        currentValues[columnName] = newValue;
                                        changedColumns.Add(columnName);
                                    }
                                    break;
                            }
                        }
                    }

                    if (changedColumns.Count > 0 || entry.State == EntityState.Added || entry.State == EntityState.Deleted)  // Capture if there are changes or it's a new or deleted entity
                    {
                        audit.OldValue = (originalValues.Count > 0 ? System.Text.Json.JsonSerializer.Serialize(originalValues) : null);
                        audit.NewValue = (currentValues.Count > 0 ? System.Text.Json.JsonSerializer.Serialize(currentValues) : null);
                        audit.Fields = (System.Text.Json.JsonSerializer.Serialize(changedColumns));
                        audit.MainRecord = (System.Text.Json.JsonSerializer.Serialize(GetPrimaryKey(entry)));

                        auditEntries.Add(audit);
                    }
                }
            }

            return auditEntries;
        }
        /// <summary>
        /// Maps each key property name to its current value, so a composite key gives one entry per
        /// column.
        /// </summary>
        Dictionary<string, object> GetPrimaryKey(EntityEntry entry)
        {
            var primaryKeys = new Dictionary<string, object>();
            foreach (var property in entry.Properties.Where(p => p.Metadata.IsPrimaryKey()))
            {
                primaryKeys[property.Metadata.Name] = property.CurrentValue;
            }
            return primaryKeys;
        }
        /// <summary>
        /// Turns an ID column into a display name for the audit, matching the raw column name
        /// without regard to case. Unknown columns, non-integer values and IDs with no matching row
        /// fall back to value.ToString(), and a null value returns null.
        /// </summary>
        string GetReadableValue(DbContext context, string columnName, object value)
        {
            if (value == null) return null;

            if (columnName.Equals("CorporateId", StringComparison.OrdinalIgnoreCase))
            {
                // Each lookup runs a query through the context's set. The two language tables are
                // also filtered to LanguageId 1, so only that row's name is used.
                if (int.TryParse(value.ToString(), out int CorporateID))
                {
                    // Query Company name from joined table (if applicable)
                    var CompanyName1 = context.Set<Corporate_Lang>().FirstOrDefault(c => c.CorporateId == CorporateID && c.LanguageId == 1
                                    );
                    return CompanyName1 != null ? CompanyName1.CompanyName : value.ToString();
                }
            }
            else if (columnName.Equals("SubAgencyId", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(value.ToString(), out int SubAgencyID))
                {
                    // Query SubAgency name from joined table (if applicable)
                    var SubAgencyName = context.Set<SubAgency_Lang>().FirstOrDefault(c => c.SubAgencyId == SubAgencyID && c.LanguageId == 1
                                    );
                    return SubAgencyName != null ? SubAgencyName.AgencyName : value.ToString();
                }
            }
            else if (columnName.Equals("UserGroupid", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(value.ToString(), out int UserGroupId))
                {
                    // Query UserGroup name from joined table (if applicable)
                    var UserGroup = context.Set<UserGroup>().FirstOrDefault(c => c.Usergroupid == UserGroupId
                                    );
                    return UserGroup != null ? UserGroup.UserGroupName : value.ToString();
                }
            }
            return value.ToString(); // Default - return ID
        }
        /// <summary>
        /// Adds the value to pairs under a display key and returns the same dictionary. Lookup
        /// columns are stored as names under 'Corporate', 'SubAgency' or 'UserGroup', and other
        /// columns keep their raw object value under their own name. A null value, or a lookup
        /// column whose value is not an integer, leaves pairs unchanged.
        /// </summary>
        Dictionary<string, object> GetReadableValue(DbContext context, string columnName, object value, Dictionary<string, object> pairs)
        {
            if (value == null) return pairs;

            if (columnName.Equals("CorporateId", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(value.ToString(), out int CorporateID))
                {
                    // Query Company name from joined table (if applicable)
                    var CompanyName1 = context.Set<Corporate_Lang>().FirstOrDefault(c => c.CorporateId == CorporateID && c.LanguageId == 1
                                    );
                    pairs["Corporate"] = CompanyName1 != null ? CompanyName1.CompanyName : value.ToString();
                }
            }
            else if (columnName.Equals("SubAgencyId", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(value.ToString(), out int SubAgencyID))
                {
                    // Query SubAgency name from joined table (if applicable)
                    var SubAgencyName = context.Set<SubAgency_Lang>().FirstOrDefault(c => c.SubAgencyId == SubAgencyID && c.LanguageId == 1
                                    );
                    pairs["SubAgency"] = SubAgencyName != null ? SubAgencyName.AgencyName : value.ToString();
                }
            }
            else if (columnName.Equals("UserGroupid", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(value.ToString(), out int UserGroupId))
                {
                    // Query UserGroup name from joined table (if applicable)
                    var UserGroup = context.Set<UserGroup>().FirstOrDefault(c => c.Usergroupid == UserGroupId
                                    );
                    pairs["UserGroup"] = UserGroup != null ? UserGroup.UserGroupName : value.ToString();
                }
            }
            else
            {
                pairs[columnName] = value;
            }
            return pairs;
        }
        /// <summary>
        /// Gives the display name that CreateAuditLogV1 uses as the dictionary key and Fields
        /// value. CorporateId becomes 'Corporate' and UserGroupid becomes 'UserGroup', matched
        /// without regard to case. SubAgencyId is returned as 'SubAgencyId', and every other column
        /// passes through unchanged.
        /// </summary>
        public string RenameProperty(string columnName)
        {
            string result = "";
            if (columnName.Equals("CorporateId", StringComparison.OrdinalIgnoreCase))
            {
                result = "Corporate";
            }
            else if (columnName.Equals("SubAgencyId", StringComparison.OrdinalIgnoreCase))
            {
                result = "SubAgencyId";
            }
            else if (columnName.Equals("UserGroupid", StringComparison.OrdinalIgnoreCase))
            {
                result = "UserGroup";
            }
            else
            {
                result = columnName;
            }
            return result;
        }
    }
}
