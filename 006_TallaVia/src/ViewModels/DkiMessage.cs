namespace TallaVia.ViewModels
{
    /// <summary>
    /// Kinds of messages the client agent reports while it runs a job.
    /// </summary>
    public enum DkiMessage
    {
        None = 0,
        ACTION_STATUS = 1,
        ACTION_TERMINATE = 2
    }
}
