/*
 * One queued action: its text plus the UTC tick count taken when it was created.
 * GateBundle.ScheduleAction creates these, and sendAction forwards the text.
 */
using System;

namespace BelreVel
{
    public class GateAction
    {
        public Int64 TimeStamp;
        public string ActionString;

        public GateAction(string ActionString)
        {
            this.TimeStamp = DateTime.UtcNow.Ticks;
            this.ActionString = ActionString;
        }

    }
}
