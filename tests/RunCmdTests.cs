/*
 * RunCmd is expected to return the echoed text of the shell command.
 */
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class RunCmdTests
    {
        [Fact]
        public void RunCmdReturnsTheCommandsOutput()
        {
            Assert.Contains("hello from cmd", PrintUsExcelPub.RunCmd("echo hello from cmd"));
        }
    }
}
