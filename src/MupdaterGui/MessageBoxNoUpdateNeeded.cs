using System;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    /// <summary>
    /// Result box for a device whose firmware is already up to date; in auto UI mode it closes
    /// itself after the timeout.
    /// </summary>
    public class MessageBoxNoUpdateNeeded : MessageBoxGeneral
    {
        public MessageBoxNoUpdateNeeded(Boolean isAutoUIMode, int timeout) : base(isAutoUIMode, timeout)
        {
            SetMessage(Properties.Resources.LabelMBNoUpdateNeeded);
        }
    }
}
