using System;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    /// <summary>
    /// Result box for an update the device or package doesn't support; it shows the error code
    /// and in auto UI mode closes itself after the timeout.
    /// </summary>
    public class MessageBoxNotSupported : MessageBoxGeneral
    {
        public MessageBoxNotSupported(int errorCode, Boolean isAutoUIMode, int timeout) : base(isAutoUIMode, timeout)
        {
            SetMessage(Properties.Resources.LabelMBNotSupported.Replace("<code>", errorCode.ToString()));
        }
    }
}
