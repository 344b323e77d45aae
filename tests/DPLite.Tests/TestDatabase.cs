using System;
using System.IO;
using DPLiteDataLayer.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DPLite.Tests
{
    /// <summary>
    /// Points the DPContext connection string at an empty SQLite file in a new folder and runs
    /// DPContext's initializer on it.
    /// </summary>
    internal static class TestDatabase
    {
        public static void Use()
        {
            var folder = Path.Combine(Path.GetTempPath(), "dplite-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (var db = new DPContext())
                db.Database.Initialize(true);
        }
    }
}
