using Xunit;

// The tests create WinForms controls, which Mono's X11 driver does not allow from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
