using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The engine stand-in and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "Tests")]
[assembly: TestCaseOrderer("ByName", "Tests")]

static class TestSetup
{
    /// <summary>Gives the run its own persistentDataPath, holding a Log.txt left by an earlier run.</summary>
    [ModuleInitializer]
    internal static void Init()
    {
        string dir = Path.Combine(Path.GetTempPath(), "kart-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "Log.txt"), "left by an earlier run\n");
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
    }
}

/// <summary>Classes, and the tests of each, run in name order: the same on every checkout (xunit's own order follows the
/// assembly's path). The classes that launch the game (the jobs and the start) come after those of the game's own objects.</summary>
public class ByName : ITestCollectionOrderer, ITestCaseOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName.EndsWith("JobTests") || c.DisplayName.EndsWith("StartTests")).ThenBy(c => c.DisplayName, StringComparer.Ordinal);
    }

    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
    {
        return cases.OrderBy(c => c.TestMethod.Method.Name, StringComparer.Ordinal);
    }
}
