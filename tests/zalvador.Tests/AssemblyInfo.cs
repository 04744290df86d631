using Xunit;

// The tests share the launcher's static settings, the registry and the stand-ins.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
