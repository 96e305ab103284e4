/*
 * Drives ActivationForm on its UI thread through the Ui helper. The tests fill the four key boxes,
 * click buttons, paste and type, and collect the texts of the message boxes shown. Together they
 * fix the order of the key checks, the request sent to a LicenceServer, how a pasted key is split
 * across the boxes, how typing moves focus, and that Buy Now needs the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using watermarkit.ApplicationRequirement;
using watermarkit.Classes.Connection;
using watermarkit.Controls;
using watermarkit.Properties;
using Xunit;

namespace watermarkit.Tests
{
    public class ActivationFormTests
    {
        /// <summary>
        /// The form shows this text for a key with a part that is too short, and also for a key the
        /// server refuses.
        /// </summary>
        private const string NotValid = "Sorry, the product key that you have entered is not valid. Please try again.";

        public ActivationFormTests()
        {
            // xUnit builds a new instance for each test, so the tables are set up before every
            // test.
            Program.SQLiteHandling();
        }

        private static void EnterKey(ActivationForm form, params string[] parts)
        {
            // The boxes belong to the form's thread, so their text is set inside OnUi.
            Ui.OnUi(form, () =>
            {
                // parts must hold at least four strings; the boxes are named myTextBox1 to
                // myTextBox4.
                for (int i = 0; i < 4; i++)
                    Ui.Field<MyTextBox>(form, "myTextBox" + (i + 1)).Text = parts[i];
            });
        }

        private static string Boxes(ActivationForm form)
        {
            // The boxes are joined with '|', so a full key reads ABCD|EFGH|IJKL|MNOP and empty
            // boxes read as adjacent bars.
            return Ui.OnUi(form, () => string.Join("|", new[] { 1, 2, 3, 4 }.Select(i => Ui.Field<MyTextBox>(form, "myTextBox" + i).Text)));
        }

        [Fact]
        public void ActivateFull_ChecksTheKeyAndTheServerBeforeAsking()
        {
            List<string> messages = new List<string>();
            // The three clicks show the order of the checks: empty boxes first, then a part with
            // only three letters, then a well-formed key with no server running.
            Ui.Drive(() => new ActivationForm(), form =>
            {
                Ui.Click(form, "activateFull");
                EnterKey(form, "ABCD", "EFG", "IJKL", "MNOP");
                Ui.Click(form, "activateFull");
                EnterKey(form, "ABCD", "EFGH", "IJKL", "MNOP");
                Ui.Click(form, "activateFull");
            }, messages);
            Assert.Equal(new[] { "Please enter a product key and try again.", NotValid, "Please connect to internet and try again." }, messages);
        }

        [Fact]
        public void ActivateFull_SendsTheKeyAndShowsTheServersRefusal()
        {
            // VersionFull is cleared so that the count of 1 below shows the refused activation
            // still wrote exactly one record.
            new DataConnection().DeleteQuery("DELETE FROM VersionFull");
            List<string> messages = new List<string>();
            using (LicenceServer server = new LicenceServer())
            {
                Ui.Drive(() => new ActivationForm(), form =>
                {
                    EnterKey(form, "ABCD", "EFGH", "IJKL", "MNOP");
                    Ui.Click(form, "activateFull");
                }, messages);
                // The key parts are joined with hyphens and sent with this machine's MAC address.
                Assert.Contains("register?key=ABCD-EFGH-IJKL-MNOP&mac=" + new InternetConnectionAndWebRequest().GetMacAddress(), server.Requests);
            }
            Assert.Equal(new[] { NotValid }, messages);
            Assert.Equal(1, new DataConnection().SelectQueryCount(Queries.FullColumnCount));
            // After a refusal the stored expiry lies in the past and the version point is 1.
            Assert.True(Settings.Default.ActExpiryDate < DateTime.Now);
            Assert.Equal(1, Settings.Default.ActVersionPoint);
        }

        [Fact]
        public void PastingAKey_SpreadsItOverTheFourBoxes()
        {
            Ui.Drive(() => new ActivationForm(), form =>
            {
                MyTextBox box3 = Ui.Field<MyTextBox>(form, "myTextBox3");
                // A key pasted into the third box still fills all four boxes, starting from the
                // first.
                Ui.SetClipboard("ABCD-EFGH-IJKL-MNOP");
                Ui.Xdotool(box3, "key ctrl+v");
                Assert.Equal("ABCD|EFGH|IJKL|MNOP", Boxes(form));
                EnterKey(form, "", "", "", "");
                // A key without hyphens is split into four groups of four characters.
                Ui.SetClipboard("QRSTUVWXYZ234567");
                Ui.Xdotool(box3, "key ctrl+v");
                Assert.Equal("QRST|UVWX|YZ23|4567", Boxes(form));
                // A three-character paste is logged by the paste handler and leaves the earlier
                // key in place.
                Ui.SetClipboard("ABC");
                Assert.Contains("ActivationForm-TxtLicense_Pasted", Log.Added(() => Ui.Xdotool(box3, "key ctrl+v")));
                Assert.Equal("QRST|UVWX|YZ23|4567", Boxes(form));
            });
        }

        [Fact]
        public void TypingAKey_UpperCasesItAndMovesBetweenTheBoxes()
        {
            Ui.Drive(() => new ActivationForm(), form =>
            {
                MyTextBox box1 = Ui.Field<MyTextBox>(form, "myTextBox1");
                MyTextBox box2 = Ui.Field<MyTextBox>(form, "myTextBox2");
                // Five letters typed into the first box leave ABCD there in upper case, and the
                // second box stays empty while taking focus.
                Ui.Xdotool(box1, "type --delay 50 abcde");
                Assert.Equal("ABCD||", Boxes(form).Substring(0, 6));
                Assert.True(Ui.OnUi(box2, () => box2.Focused));
                // A null target sends the keys to whatever control has focus.
                Ui.Xdotool(null, "type x");
                Assert.Equal("ABCD|X|", Boxes(form).Substring(0, 7));
                // Backspace empties the second box and moves focus back to the first.
                Ui.Xdotool(null, "key BackSpace");
                Assert.Equal("ABCD||", Boxes(form).Substring(0, 6));
                Assert.True(Ui.OnUi(box1, () => box1.Focused));
            });
        }

        [Fact]
        public void BuyNow_NeedsTheLicenceServer()
        {
            List<string> offline = new List<string>();
            // With no server running, Buy Now shows the connection message; with a LicenceServer
            // running, that message is absent.
            Ui.Drive(() => new ActivationForm(), form => Ui.Click(form, "buyNowBtn"), offline);
            Assert.Equal(new[] { "Please Check your internet connection and try again." }, offline);

            List<string> online = new List<string>();
            using (new LicenceServer())
                Ui.Drive(() => new ActivationForm(), form => Ui.Click(form, "buyNowBtn"), online);
            Assert.DoesNotContain("Please Check your internet connection and try again.", online);
        }
    }
}
