// Stands in for Quartz.NET 2.x's IJob (synchronous Execute); the served Quartz (3.0.7 and later)
// returns a Task. The jobs that implement it are never scheduled by the program.
namespace Quartz
{
    public interface IJob
    {
        void Execute(IJobExecutionContext context);
    }
}
