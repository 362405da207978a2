// The programs under test use the process's working directory: test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
