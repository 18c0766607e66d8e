using System;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    /// <summary>
    /// Result box for a failed update; it shows the error code and the log file name, and in
    /// auto UI mode closes itself after the timeout.
    /// </summary>
    public class MessageBoxUpdateFailed : MessageBoxGeneral
    {
        public MessageBoxUpdateFailed(int errorCode, string logFilePathName, Boolean isAutoUIMode, int timeout) : base(isAutoUIMode, timeout)
        {
            SetMessage(Properties.Resources.LabelMBUpdateFailed.Replace("<code>", errorCode.ToString()).Replace("<log>", logFilePathName));
        }
    }
}
