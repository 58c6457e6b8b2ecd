/*
 * Gives the context one procedures object, created on first use and cached, which the property and
 * GetProcedures both return.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

#nullable disable

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    private IRENLERIXContextProcedures _procedures;

    public virtual IRENLERIXContextProcedures Procedures
    {
        get
        {
            // Built bound to this context on the first read; later reads reuse it.
            if (_procedures == null) _procedures = new RENLERIXContextProcedures(this);
            return _procedures;
        }
        set
        {
            // Setting null makes the next read build a new instance.
            _procedures = value;
        }
    }

    public IRENLERIXContextProcedures GetProcedures()
    {
        return Procedures;
    }
}
