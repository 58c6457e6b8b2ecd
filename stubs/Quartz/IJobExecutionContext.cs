// Stands in for Quartz.NET 2.x's IJobExecutionContext: the context handed to IJob.Execute.
// The jobs read nothing from it.
namespace Quartz
{
    public interface IJobExecutionContext
    {
    }
}
