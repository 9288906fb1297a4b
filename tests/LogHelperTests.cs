/*
 * Each test points the static LogHelper at its own temporary file, named from a new GUID, then
 * sets a destination, calls Write and reads the file back. Dispose sets the destination back to
 * None and deletes the file, so the next test starts with no live destination.
 */
using System;
using System.IO;
using Xunit;
using ZenveLia;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which keeps these tests from
    /// overlapping on LogHelper's static settings.
    /// </summary>
    [Collection("LogHelper")]
    public class LogHelperTests : IDisposable
    {
        private readonly string _Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

        public void Dispose()
        {
            LogHelper.Destination = LogDest.None;
            File.Delete(_Path);
        }

        [Fact]
        public void NoneWritesNothing()
        {
            LogHelper.FilePath = _Path;
            LogHelper.Destination = LogDest.None;
            LogHelper.Write("line {0}", 1);
            Assert.False(File.Exists(_Path));
        }

        [Fact]
        public void FileStartsAnewAndFileAppendKeepsWhatWasThere()
        {
            File.WriteAllText(_Path, "old" + Environment.NewLine);
            LogHelper.FilePath = _Path;
            LogHelper.Destination = LogDest.FileAppend;
            LogHelper.Write("a={0} b={1}", 1, "x");
            string[] lines = File.ReadAllLines(_Path);
            Assert.Equal("old", lines[0]);
            Assert.EndsWith(" a=1 b=x", lines[1]);

            // The file already holds "old" and the a=1 line, yet it ends with exactly two lines,
            // "first" then "second". So File clears the earlier text and the second write appends.
            LogHelper.Destination = LogDest.File;
            LogHelper.Write("first");
            LogHelper.Write("second");
            lines = File.ReadAllLines(_Path);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(" first", lines[0]);
        }

        [Fact]
        public void StrayBracesInAFormatDoNotThrow()
        {
            LogHelper.FilePath = _Path;
            LogHelper.Destination = LogDest.FileAppend;
            // The first format has stray braces and an argument, the second an unclosed
            // placeholder and no arguments; both texts must still reach the file.
            LogHelper.Write("failed: {not a format} }", new object[] { 1 });
            LogHelper.Write("failed: {0", new object[0]);
            string text = File.ReadAllText(_Path);
            Assert.Contains("{not a format} }", text);
            Assert.Contains("failed: {0", text);
        }
    }
}
