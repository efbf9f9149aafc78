using Xunit;

// The stand-in assigner is one process-wide registry, as the console's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
