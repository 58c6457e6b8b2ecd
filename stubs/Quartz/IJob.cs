// Stands in for Quartz.NET 2.x's IJob (synchronous Execute); the served Quartz (3.0.7 and later)
// returns a Task. HangfireJobIntializer schedules the birthday and document-expiry jobs on Hangfire
// (Execute(null)); the other jobs' work has Hangfire jobs of its own there.
namespace Quartz
{
    public interface IJob
    {
        void Execute(IJobExecutionContext context);
    }
}
