namespace HDMaster
{
    /// <summary>
    /// Index of one of the three HDG8+ update periods inside a ScheduleSet list.
    /// </summary>
    public enum UpdatePeriodIndexEnum
    {
        Period1 = 0,
        Period2 = 1,
        Period3 = 2,
    }

    /// <summary>
    /// Index of one of the three pre-HDG8 tasks inside a ScheduleSet list.
    /// </summary>
    public enum ScheduleSetType
    {
        one = 0,
        two = 1,
        three = 2,
    }

    /// <summary>
    /// Weekday bits of the seminar reset (tResetSeminarStrk.Weekday): bit 0 is Sunday, bit 6
    /// Saturday; all seven bits mean daily (as HDMasterMainForm.Main.cs writes them).
    /// </summary>
    public enum DayOfWeekFlag : byte
    {
        Sunday = 0x01,
        Monday = 0x02,
        Tuesday = 0x04,
        Wednesday = 0x08,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
        Daily = 0x7F,
    }

    /// <summary>
    /// Action codes of the software-distribution jobs in the action queue
    /// (HDMaster_ActionQueue_Form.GetActionText).
    /// </summary>
    public enum Tasknumber : byte
    {
        SoftwareClientInSoftwareDistribution = 71,
        SoftwareDistributionRefreshOpenTasks = 72,
        SoftwareDistributionTaskAddingEnd = 74,
        SoftwareDistributionTaskDeletingEnd = 75,
        SoftwareDistributionRequestHistoryItem = 76,
        SoftwareDistributionRequestProgressItem = 77,
    }

    /// <summary>
    /// Action codes the action queue takes as a byte.
    /// </summary>
    public static class ActionData
    {
        public static class eType
        {
            public const byte BRD_GetSoftwareDistributionOpenTasks = 72;
            public const byte BRD_GetSoftwareDistributionCompletedTasks = 73;
        }
    }

    /// <summary>
    /// How the main window shows its action-queue icon.
    /// </summary>
    public enum ActionIconShowType
    {
        Grayed,
        Blink,
    }
}
