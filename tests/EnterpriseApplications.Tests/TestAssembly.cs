using Xunit;

// The program's accessors (configuration, HttpContext, memory cache) are static, as in the program:
// tests that set them run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
