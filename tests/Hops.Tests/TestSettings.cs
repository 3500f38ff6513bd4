using Xunit;

// The code keeps process-wide singletons (bridges, serial ports, the FTDI stand-in's bus): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
