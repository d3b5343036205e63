/*
 * Checks licence activation and the launchers that start outside programs. Most launcher tests run
 * ExternalProgram.exe from the test output folder, which echoes each argument on a line of its
 * own, so Output shows how each argument was quoted and split.
 */
using System;
using System.IO;
using WTintLib;
using WTintLib.AppProcess;
using Xunit;

namespace Tests.WTintLib
{
    public class ActivateTests
    {
        [Fact]
        public void CheckWithoutLicenceAnswersFalse()
        {
            // Starting from true shows that Check itself sets IsValidated to false when it answers
            // false.
            Activate.IsValidated = true;

            Assert.False(Activate.Check());
            Assert.False(Activate.IsValidated);
        }
    }

    public class LauncherTests
    {
        static readonly string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExternalProgram.exe");

        [Fact]
        public void MakeListPassesTheQuotedListPath()
        {
            var makeList = new MakeListProc(Program, "/lists/tool list 1.tls", "ignored");

            Assert.Equal(ProcessStatus.Finished, makeList.Status);
            // The path is quoted because it contains a space; the expected Args ends in a space,
            // and the third argument does not appear in it.
            Assert.Equal("\"/lists/tool list 1.tls\" ", makeList.Args);
            Assert.Equal("/lists/tool list 1.tls" + Environment.NewLine, makeList.Output);
        }

        [Fact]
        public void CamInterfacePassesTheTypeSwitchAndTheQuotedIdent()
        {
            var cam = new WTCAMInterfaceProc(Program, "M", "Machine 5");

            Assert.Equal(ProcessStatus.Finished, cam.Status);
            // "M" arrives as the switch "/M", and the quoted ident "Machine 5" arrives as one
            // argument.
            Assert.Equal("/M" + Environment.NewLine + "Machine 5" + Environment.NewLine, cam.Output);
        }

        [Fact]
        public void MissingProgramEndsInError()
        {
            var searcher = new SearcherProc(Path.Combine(Path.GetTempPath(), "no-such-program.exe"));

            Assert.Equal(ProcessStatus.Error, searcher.Status);
            Assert.Equal("LanriNor.exe not found check configuration.", searcher.StatusDesc);
            Assert.Null(searcher.Output);
        }

        [Fact]
        public void ProgramExitingNonZeroEndsInExecutionError()
        {
            // These are Unix programs: an exit code of 1 maps to ExecutionError, 0 to Finished.
            Assert.Equal(ProcessStatus.ExecutionError, new SearcherProc("/bin/false").Status);
            Assert.Equal(ProcessStatus.Finished, new SearcherProc("/bin/true").Status);
        }
    }
}
