using Xunit;

// Windows Forms under Mono is not safe across threads, and several parts share process-wide state
// (Log, PhoneSystem.Root), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
