/*
 * Two job states; only Pending jobs may fetch packages or configuration.
 */
namespace TallaVia.Models
{
    public enum JobState
    {
        Pending,
        Done
    }
}
