using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// PipeClient against the configuration service stand-in (stubs/ApplianceService, expected built),
    /// started as a process per test. The pipe name is a constant, so the tests run one at a time.
    /// </summary>
    public sealed class PipeTests
    {
        [Fact]
        public void Login_AcceptsTheAccount_RefusesAWrongPassword()
        {
            using (new Service())
            using (PipeClient client = new PipeClient())
            {
                string domain;
                Assert.Equal(0u, client.SendLogin("admin", "pw", out domain));
                Assert.NotEqual("", domain);
                Assert.Equal(1326u, client.SendLogin("admin", "wrong", out domain));
            }
        }

        [Fact]
        public void SettingsRequest_ArrivesWithItsFields()
        {
            using (Service service = new Service())
            {
                using (PipeClient client = new PipeClient())
                {
                    Assert.Equal(0u, client.SendHostDomainSetting("host01", PipeClient.ModeDomainState.Leave, "corp.example", "domadmin", "secret", "oldhost"));
                }
                Assert.Equal("ChangeHostDomainSetting HostName=host01 Mode=1 Domain=corp.example UserName=domadmin Password=[password] OldHostName=oldhost -> 0", service.NextLine());
            }
        }

        [Fact]
        public void InvalidAddress_IsRefusedWithItsCode()
        {
            using (new Service())
            using (PipeClient client = new PipeClient())
            {
                Assert.Equal((uint)ResultCode.BKA_NIC_ERROR_INVALID_SUBNET_MASK, client.SendNetworkSetting("192.168.10.5", "255.255.0.256", 1, "", PipeClient.ModeNetworkState.Add));
                Assert.Equal((uint)ResultCode.ERROR_INVALID_IP, client.SendDNSSetting("Auto,8.8.8", "", "", ""));
            }
        }

        [Fact]
        public void Constructor_Throws_WhenNoServiceListens()
        {
            Assert.Throws<TimeoutException>(() => new PipeClient());
        }

        /// <summary>The stand-in with the account admin / pw, and the lines it prints.</summary>
        private sealed class Service : IDisposable
        {
            private readonly BlockingCollection<string> _lines = new BlockingCollection<string>();
            private readonly Process _process;

            public Service()
            {
                string exe = Path.Combine(SiteFixture.RepoRoot, "stubs", "ApplianceService", "bin", "ApplianceService.exe");
                _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" admin pw") { UseShellExecute = false, RedirectStandardOutput = true });
                _process.OutputDataReceived += (s, e) => { if (e.Data != null) _lines.Add(e.Data); };
                _process.BeginOutputReadLine();
                NextLine();     // it listens
            }

            public string NextLine()
            {
                string line;
                Assert.True(_lines.TryTake(out line, 10000), "the stand-in printed no line");
                return line;
            }

            public void Dispose()
            {
                _process.Kill();
                _process.WaitForExit();
            }
        }
    }
}
