using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// PipeClient with no configuration service listening, and its lock with the stand-in; the
    /// site tests send through it to the stand-in.
    /// </summary>
    public sealed class PipeTests
    {
        [Fact]
        public void Constructor_Throws_WhenNoServiceListens()
        {
            Assert.Throws<TimeoutException>(() => new PipeClient());
        }

        /// <summary>
        /// A request made while another one runs is refused, and the lock is free again once that
        /// one has ended.
        /// </summary>
        [Fact]
        public void Lock_RefusesASecondRequest_AndIsFreeAfterTheFirst()
        {
            string batch = Path.Combine(Path.GetTempPath(), "slow-" + Guid.NewGuid().ToString("N") + ".sh");
            File.WriteAllText(batch, "#!/bin/sh\nsleep 2\n");
            Process.Start("chmod", "+x " + batch).WaitForExit();
            string exe = Path.Combine(SiteFixture.RepoRoot, "stubs", "ApplianceService", "bin", "ApplianceService.exe");
            var info = new ProcessStartInfo("mono", exe + " user password 0 " + batch) { UseShellExecute = false, RedirectStandardOutput = true };
            var finish = new ManualResetEventSlim();
            using (Process service = Process.Start(info))
            {
                try
                {
                    service.StandardOutput.ReadLine(); // it prints its first line once it listens
                    uint batchResult = 1, refused = 0;
                    var batchSent = new ManualResetEventSlim();
                    var first = new Thread(() =>
                    {
                        using (var client = new PipeClient()) batchResult = client.SendBatchExecute("0", "0");
                        batchSent.Set();
                        finish.Wait(); // alive while the next request takes the lock
                    });
                    first.Start();
                    Thread.Sleep(500);
                    var second = new Thread(() => { using (var client = new PipeClient()) refused = client.SendAlert(); });
                    second.Start();
                    second.Join();
                    batchSent.Wait();

                    Assert.Equal(2000000006u, refused);
                    Assert.Equal(0u, batchResult);
                    using (var client = new PipeClient()) Assert.Equal(0u, client.SendAlert());
                }
                finally
                {
                    finish.Set();
                    service.Kill();
                    File.Delete(batch);
                }
            }
        }
    }
}
