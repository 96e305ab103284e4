/*
 * Checks that CommonUtil sorts file names by extension without regard to case, reports this system
 * as supported and not Windows XP, and fills the ignore list.
 */
using System.Collections.Generic;
using watermarkit.Antivirus.Util;
using Xunit;

namespace watermarkit.Tests
{
    public class CommonUtilTests
    {
        [Fact]
        public void CommonUtil_SortsFilesAndLetsThisSystemRun()
        {
            CommonUtil objUtil = new CommonUtil();
            Assert.True(objUtil.isExecutable(@"C:\Setup.EXE"));
            // .htm files count as executable, not only program files.
            Assert.True(objUtil.isExecutable("page.htm"));
            Assert.False(objUtil.isExecutable("notes.txt"));
            Assert.True(objUtil.isCompressed("backup.ZIP"));
            Assert.False(objUtil.isCompressed("backup.7z"));
            Assert.True(CommonUtil.isSupported());
            Assert.False(CommonUtil.isWindowsXP());
            List<string> lstIgnored = new List<string>();
            // The list is filled in place through ref.
            objUtil.IgnoreFileList(ref lstIgnored);
            Assert.Contains("microsoft.net", lstIgnored);
        }
    }
}
