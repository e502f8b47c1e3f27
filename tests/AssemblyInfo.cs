using Xunit;

// Settings, the signature list and STANDIN_DISKS are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
