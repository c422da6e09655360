/*
 * Expects GetDownloadsPath to equal HOME joined with "Downloads"; Path.Combine throws when HOME is
 * unset.
 */
using System;
using System.IO;
using Xunit;

namespace HipaaCustomControls.Tests
{
    public class DownloadPathTests
    {
        [Fact]
        public void DownloadsFolderIsUnderHome()
        {
            Assert.Equal(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Downloads"), DownloadPath.GetDownloadsPath());
        }
    }
}
