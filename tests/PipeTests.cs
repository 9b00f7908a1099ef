using System;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// PipeClient with no configuration service listening; the site tests send through it to the
    /// stand-in.
    /// </summary>
    public sealed class PipeTests
    {
        [Fact]
        public void Constructor_Throws_WhenNoServiceListens()
        {
            Assert.Throws<TimeoutException>(() => new PipeClient());
        }
    }
}
