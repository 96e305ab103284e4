namespace watermarkit.Controls
{
    using System;

    /// <summary>
    /// The clipboard's text at the time of a paste.
    /// </summary>
    public class ClipboardEventArgs : EventArgs
    {
        public ClipboardEventArgs(string strClipBoardText)
        {
            ClipBoardText = strClipBoardText;
        }

        public string ClipBoardText { get; private set; }
    }
}
