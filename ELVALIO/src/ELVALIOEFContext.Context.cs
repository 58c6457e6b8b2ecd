/*
 * Exposes the database's stored procedures as methods on a partial Entity Framework 6 DbContext.
 * Every method goes through the underlying ObjectContext's ExecuteFunction, naming the function
 * import, and returns an ObjectResult of a scalar or row type. The rows are read only when the
 * result is enumerated, and it can be enumerated only once, so callers that need two passes should
 * copy it with ToList first. Five procedures take a BatchVersionNo argument, and each passes an
 * int-typed parameter even when the argument is null.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace ELVALIO
{
    public partial class ELVALIOEFEntities : DbContext
    {
        /// <summary>
        /// The name= form requires a connection string with this name in the application config; EF
        /// throws rather than falling back to a database chosen by convention.
        /// </summary>
        public ELVALIOEFEntities() : base("name=ELVALIOEFEntities") { }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // OnModelCreating runs only when EF builds the model by convention, so throwing here
            // makes any code-first use fail when the model is first built; the model must come
            // from the mapping metadata in the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual ObjectResult<Nullable<System.DateTime>> spGetAgencyActiveSinceDate()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<System.DateTime>>("spGetAgencyActiveSinceDate");
        }

        public virtual ObjectResult<string> spGetAgencyPCC()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("spGetAgencyPCC");
        }

        public virtual ObjectResult<spGetQuote_Result> spGetQuote(Nullable<int> batchVersionNo)
        {
            // With no value the parameter still carries its int type, so the procedure receives
            // NULL for BatchVersionNo; for example, spGetQuote(null) and spGetQuote(3) send the
            // same parameter name and differ only in its value.
            var batchVersionNoParameter = batchVersionNo.HasValue ?
                new ObjectParameter("BatchVersionNo", batchVersionNo) :
                new ObjectParameter("BatchVersionNo", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetQuote_Result>("spGetQuote", batchVersionNoParameter);
        }

        public virtual ObjectResult<spGetRegisteredCompanies_Result> spGetRegisteredCompanies(Nullable<int> batchVersionNo)
        {
            var batchVersionNoParameter = batchVersionNo.HasValue ?
                new ObjectParameter("BatchVersionNo", batchVersionNo) :
                new ObjectParameter("BatchVersionNo", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetRegisteredCompanies_Result>("spGetRegisteredCompanies", batchVersionNoParameter);
        }

        public virtual ObjectResult<spGetRegisteredUsers_Result> spGetRegisteredUsers(Nullable<int> batchVersionNo)
        {
            var batchVersionNoParameter = batchVersionNo.HasValue ?
                new ObjectParameter("BatchVersionNo", batchVersionNo) :
                new ObjectParameter("BatchVersionNo", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetRegisteredUsers_Result>("spGetRegisteredUsers", batchVersionNoParameter);
        }

        public virtual ObjectResult<spGetSearchByService_Result> spGetSearchByService()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetSearchByService_Result>("spGetSearchByService");
        }

        public virtual ObjectResult<spGetWebServiceUsage_Result> spGetWebServiceUsage(Nullable<int> batchVersionNo)
        {
            var batchVersionNoParameter = batchVersionNo.HasValue ?
                new ObjectParameter("BatchVersionNo", batchVersionNo) :
                new ObjectParameter("BatchVersionNo", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetWebServiceUsage_Result>("spGetWebServiceUsage", batchVersionNoParameter);
        }

        public virtual ObjectResult<spGetWSUsage_Result> spGetWSUsage()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetWSUsage_Result>("spGetWSUsage");
        }

        public virtual ObjectResult<spGetServices_Result> spGetServices(Nullable<int> batchVersionNo)
        {
            var batchVersionNoParameter = batchVersionNo.HasValue ?
                new ObjectParameter("BatchVersionNo", batchVersionNo) :
                new ObjectParameter("BatchVersionNo", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGetServices_Result>("spGetServices", batchVersionNoParameter);
        }
    }
}
