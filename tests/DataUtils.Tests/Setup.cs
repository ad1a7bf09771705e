using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Azure.Data.Tables;
using Azure.Data.Tables.Sas;
using DataUtils;
using Xunit;

namespace DataUtils.Tests
{
    /// <summary>
    /// Files and paths on disk for the library, as the app's AppDelegate.Initialize assigns them, and
    /// the settings of the services the tests use (scripts/env.sh).
    /// </summary>
    class Setup : IFileIOProvider, IPath
    {
        [ModuleInitializer]
        internal static void Init()
        {
            FileIOProviderProxy.fileIOProviderImpl = new Setup();
            PathProxy.pathImpl = new Setup();
        }

        public Stream ReadFileStream(string file) => File.OpenRead(file);
        public Stream SaveFileStream(string file) => File.Create(file);
        public Stream AppendFileStream(string file) => new FileStream(file, FileMode.Append);
        public string Combine(string s1, string s2) => Path.Combine(s1, s2);

        public static string Env(string name) => Environment.GetEnvironmentVariable(name)
            ?? throw new InvalidOperationException(name + " is not set: start scripts/services.sh and source scripts/env.sh");

        static TableSharedKeyCredential Key => new TableSharedKeyCredential("lordariastorage", Env("LORDARIA_STORAGE_KEY"));
        public static TableServiceClient Tables => new TableServiceClient(new Uri(Env("LORDARIA_TABLE_URL")), Key);

        /// <summary>A read token for one table, as the key service issues it (no leading '?').</summary>
        public static string Sas(string table) => new TableSasBuilder(table, TableSasPermissions.Read, DateTimeOffset.UtcNow.AddHours(1)).Sign(Key);

        public static void Until(Func<bool> done, int seconds = 60)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
