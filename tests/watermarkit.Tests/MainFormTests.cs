/*
 * Opens MainForm with no activation and waits for ActivationForm to appear as a modal dialog owned
 * by it. Closing that dialog must dispose the main window.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace watermarkit.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void UnactivatedProduct_OpensActivationOverTheMainWindowAndClosingItEndsTheProgram()
        {
            MainForm main = null;
            Ui.Drive(() => main = new MainForm(), form =>
            {
                ActivationForm activation = null;
                // The loop polls every 100 ms, for at most 100 tries, or about 10 seconds.
                for (int i = 0; i < 100 && activation == null; i++)
                {
                    Thread.Sleep(100);
                    activation = Ui.OnUi(form, () => Application.OpenForms.OfType<ActivationForm>().FirstOrDefault());
                }
                Assert.NotNull(activation);
                Assert.Same(form, activation._MainForm);
                Assert.True(Ui.OnUi(activation, () => activation.Modal));
                Ui.Click(activation, "activationclose");
            });
            // Closing the activation dialog disposes the main window, not just the dialog.
            Assert.True(main.IsDisposed);
        }
    }
}
