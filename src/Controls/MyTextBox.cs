namespace watermarkit.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A TextBox that hands a paste to its Pasted event instead of pasting the text itself.
    /// </summary>
    public class MyTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public event EventHandler<ClipboardEventArgs> Pasted;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                OnPasted();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Ctrl+V is caught here as well: under Mono it never reaches WndProc as WM_PASTE.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V))
            {
                OnPasted();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnPasted()
        {
            if (Pasted != null)
                Pasted(this, new ClipboardEventArgs(Clipboard.GetText()));
        }
    }
}
