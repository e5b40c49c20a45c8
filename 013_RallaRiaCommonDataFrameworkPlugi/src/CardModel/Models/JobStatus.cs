/*
 * Lists a job's life stages; values count from 0 in declaration order.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public enum JobStatus
    {
        Planned,
        Started,
        Interrupted,
        Completed,
        Canceled
    }
}
