/*
 * Checks ApplicationActivation and InternetConnectionAndWebRequest with a LicenceServer running
 * and again after it has stopped. The tests cover remaining days, version answers, the internet
 * check, fallbacks when no server answers, and the private update check in Program, invoked by
 * reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using watermarkit.Antivirus;
using watermarkit.ApplicationRequirement;
using watermarkit.Classes.Connection;
using watermarkit.Connection;
using Xunit;

namespace watermarkit.Tests
{
    public class ServerTests
    {
        private readonly ApplicationActivation _Activation = new ApplicationActivation();

        [Fact]
        public void RemainingDays_ComeFromTheServerElseFromTheLocalTrialRecord()
        {
            // A fresh local trial record is written so the fallback below has 7 days to return.
            Program.SQLiteHandling();
            new DataConnection().DeleteQuery("DELETE FROM VersionTrial");
            new SQLiteProcess().InsertIntoTrial();
            string strMac = new InternetConnectionAndWebRequest().GetMacAddress();
            using (new LicenceServer())
            {
                // The trial URL filled with this machine's MAC gets 0 from the server. The bare
                // domain gives no day count, so the result comes from the local record.
                Assert.Equal(0, _Activation.GetRemainingDays(string.Format(ExternalUrls.TrialDaysReamining, strMac, " ")));
                Assert.Equal(7, _Activation.GetRemainingDays(ExternalUrls.Domain));
            }
        }

        [Fact]
        public void ServerAnswers_AreReadAndAMissingServerIsNoticed()
        {
            // The server is started serving 2.5 as its version.
            using (new LicenceServer("2.5"))
            {
                Assert.True(ApplicationActivation.RemoteFileExists(ExternalUrls.Domain));
                Assert.True(new InternetConnectionAndWebRequest().CheckInternet());
                Assert.Contains("<version>2.5</version>", ApplicationActivation.GetResponse(ExternalUrls.Version));
                Assert.Equal("2.5", _Activation.Getversion(ExternalUrls.Version));
            }
            // Once the server is disposed, the internet check fails and GetResponse returns an
            // empty string.
            Assert.False(new InternetConnectionAndWebRequest().CheckInternet());
            Assert.Equal("", ApplicationActivation.GetResponse(ExternalUrls.Version));
            // This runs in a task with a 10-second wait so that a hang fails the test instead of
            // blocking it. With no server, the version falls back to 1.0.
            Task<string> version = Task.Run(() => _Activation.Getversion(ExternalUrls.Version));
            Assert.True(version.Wait(10000) && version.Result == "1.0");
            Assert.Contains("Activation-ReturnResponseText", Log.Added(() => Assert.Empty(_Activation.ReturnResponseText("no answer"))));
        }

        /// <summary>
        /// The private method is invoked on a throwaway form's thread so that its message boxes are
        /// captured in messages.
        /// </summary>
        private static List<string> CheckForUpdates(string strLatestVersion)
        {
            List<string> messages = new List<string>();
            using (new LicenceServer(strLatestVersion))
                Ui.Drive(() => new Form(), form => Ui.OnUi(form, () => typeof(Program).GetMethod("CheckForUpdates", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)), messages);
            return messages;
        }

        [Fact]
        public void UpdateCheck_TellsOnlyOfANewerVersion()
        {
            Assert.Equal(new[] { "A new version 9.0 is available." }, CheckForUpdates("9.0"));
            // No message appears when the served version is 1.0.0.
            Assert.Empty(CheckForUpdates("1.0.0"));
        }
    }
}
