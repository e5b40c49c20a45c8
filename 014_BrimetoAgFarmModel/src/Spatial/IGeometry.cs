namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// A shape that writes itself into an IPipeline through a sequence of Begin, LineTo and End
    /// calls.
    /// </summary>
    public interface IGeometry
    {
        /// <summary>
        /// Sends the geometry to the iPipele.
        /// </summary>
        /// <param name="pipeline">The Pipeline</param>
        void SendTo(IPipeline pipeline);
    }
}
