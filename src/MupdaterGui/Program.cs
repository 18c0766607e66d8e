using System;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    static class Program
    {
        /// <summary>
        /// Options: -setresultfile, -silent, -autoui and -timeout &lt;seconds&gt;. The exit code is
        /// the Result value that the update returns.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool printResultFile = false;
            bool isSilentMode = false;
            bool isAutoUserInterface = false;
            int autoUITimeout = 0;

            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "-setresultfile":
                        printResultFile = true;
                        break;
                    case "-silent":
                        isSilentMode = true;
                        break;
                    case "-autoui":
                        isAutoUserInterface = true;
                        break;
                    case "-timeout":
                        // A missing or unreadable value leaves 0, which UpdateController turns into
                        // its default.
                        if (i + 1 < args.Length)
                        {
                            Int32.TryParse(args[++i], out autoUITimeout);
                        }
                        break;
                }
            }

            UpdateController updateController = new UpdateController(printResultFile, isSilentMode, isAutoUserInterface, autoUITimeout);
            // The update window runs on a thread of its own that would keep the process alive, so
            // the process is ended here, the way CancelUpdate ends it.
            Environment.Exit(updateController.PerformUpdate());
        }
    }
}
