using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using watermarkit.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace watermarkit.Tests
{
    /// <summary>
    /// Runs stubs/licence_server.py on the port of the LicenceServerAddress setting and keeps the
    /// requests it logs.
    /// </summary>
    internal sealed class LicenceServer : IDisposable
    {
        private readonly Process _Process;
        private readonly StringBuilder _Requests = new StringBuilder();

        public LicenceServer(string strVersion = "1.0.0")
        {
            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(strRoot, "stubs")))
                strRoot = Path.GetDirectoryName(strRoot.TrimEnd('/'));
            string strArguments = string.Format("\"{0}\" --port {1} --version {2}", Path.Combine(strRoot, "stubs", "licence_server.py"), new Uri(Settings.Default.LicenceServerAddress).Port, strVersion);
            _Process = Process.Start(new ProcessStartInfo("python3", strArguments) { UseShellExecute = false, RedirectStandardOutput = true });
            ManualResetEvent objListening = new ManualResetEvent(false);
            _Process.OutputDataReceived += (s, e) =>
            {
                lock (_Requests)
                    _Requests.AppendLine(e.Data);
                // the stand-in's first line says where it listens, once it does
                objListening.Set();
            };
            _Process.BeginOutputReadLine();
            if (!objListening.WaitOne(TimeSpan.FromSeconds(30)) || _Process.WaitForExit(100))
            {
                Dispose();
                throw new InvalidOperationException("the licence server stand-in did not start");
            }
        }

        public string Requests
        {
            get { lock (_Requests) return _Requests.ToString(); }
        }

        public void Dispose()
        {
            if (!_Process.HasExited)
                _Process.Kill();
            _Process.WaitForExit();
        }
    }

    internal static class Log
    {
        /// <summary>
        /// Runs the action and returns what it added to the program's log.
        /// </summary>
        public static string Added(Action action)
        {
            string strLog = AppDomain.CurrentDomain.BaseDirectory + "ErrorLog.txt";
            string strBefore = File.Exists(strLog) ? File.ReadAllText(strLog) : "";
            action();
            return (File.Exists(strLog) ? File.ReadAllText(strLog) : "").Substring(strBefore.Length);
        }
    }

    /// <summary>
    /// Drives a window the way a user does: the window runs its own message loop on an STA thread,
    /// the test clicks and types from its own thread, through Invoke or xdotool.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the form in Application.Run, hands it to the steps once shown, then waits for the
        /// loop to end, closing the form when the steps left it open. Each message box that opens
        /// meanwhile is closed at once and its text put in messages.
        /// </summary>
        public static void Drive<T>(Func<T> create, Action<T> steps, List<string> messages = null) where T : Form
        {
            T objForm = null;
            Exception objError = null;
            ManualResetEvent objShown = new ManualResetEvent(false);
            Thread objThread = new Thread(() =>
            {
                try
                {
                    objForm = create();
                    // Idle comes once the form is shown, also inside a dialog that it opens then
                    Application.Idle += (s, e) => { if (objForm.Visible) objShown.Set(); };
                    using (CatchMessageBoxes(messages ?? new List<string>()))
                        Application.Run(objForm);
                }
                catch (Exception ex)
                {
                    objError = ex;
                }
                objShown.Set();
            });
            objThread.SetApartmentState(ApartmentState.STA);
            objThread.Start();
            objShown.WaitOne(TimeSpan.FromSeconds(30));
            try
            {
                if (objError == null)
                    steps(objForm);
            }
            catch (Exception ex)
            {
                objError = ex;
            }
            // a form that the steps closed ends its loop by itself
            if (!objThread.Join(TimeSpan.FromSeconds(1)))
                objForm.BeginInvoke(new Action(objForm.Close));
            bool blnEnded = objThread.Join(TimeSpan.FromSeconds(30));
            if (objError != null)
                ExceptionDispatchInfo.Capture(objError).Throw();
            Assert.True(blnEnded, "message loop did not end");
        }

        public static void OnUi(Control control, Action action)
        {
            control.Invoke(action);
        }

        public static TResult OnUi<TResult>(Control control, Func<TResult> function)
        {
            return (TResult)control.Invoke(function);
        }

        private static System.Windows.Forms.Timer CatchMessageBoxes(List<string> messages)
        {
            System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer { Interval = 50 };
            objTimer.Tick += (s, e) =>
            {
                foreach (Form objForm in new List<Form>(Application.OpenForms.OfType<Form>()))
                {
                    if (objForm.GetType().Name != "MessageBoxForm")
                        continue;
                    lock (messages)
                        messages.Add(Field<string>(objForm, "msgbox_text"));
                    objForm.Close();
                }
            };
            objTimer.Start();
            return objTimer;
        }

        public static T Field<T>(object owner, string strName)
        {
            return (T)owner.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks the named button of the form; returns once its handler has run.
        /// </summary>
        public static void Click(Form form, string strButton)
        {
            OnUi(form, () => Field<Button>(form, strButton).PerformClick());
        }

        /// <summary>
        /// Runs xdotool, clicking the control first when one is named.
        /// </summary>
        public static void Xdotool(Control control, string strArguments)
        {
            if (control != null)
            {
                System.Drawing.Point objCentre = OnUi(control, () => control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2)));
                strArguments = string.Format("mousemove {0} {1} click 1 sleep 0.3 {2}", objCentre.X, objCentre.Y, strArguments);
            }
            Process.Start(new ProcessStartInfo("xdotool", strArguments) { UseShellExecute = false }).WaitForExit();
            Thread.Sleep(500);
        }

        /// <summary>
        /// Puts the text on the X clipboard through xclip, another process, as a user's copy does.
        /// </summary>
        public static void SetClipboard(string strText)
        {
            Process objXclip = Process.Start(new ProcessStartInfo("xclip", "-selection clipboard") { UseShellExecute = false, RedirectStandardInput = true });
            objXclip.StandardInput.Write(strText);
            objXclip.StandardInput.Close();
            objXclip.WaitForExit();
        }
    }
}
