namespace watermarkit.WindowsOperation
{
    using System.IO;

    /// <summary>
    /// Keeps the program to one running copy: the first copy holds a lock on a file in the temp
    /// folder for the life of its process.
    /// </summary>
    public static class SingleApplication
    {
        private static FileStream _LockFile;

        /// <summary>
        /// Returns true when another copy of the program holds the lock.
        /// </summary>
        public static bool IsAlreadyRunning()
        {
            try
            {
                _LockFile = new FileStream(Path.Combine(Path.GetTempPath(), "watermarkit.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                _LockFile.Lock(0, 1);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
