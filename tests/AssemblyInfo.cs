// DB keeps the TechDB path in a static field, and the registry stands for one machine: the tests
// run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
