/*
 * Holds one fixed host identifier as a shared read-only Guid.
 */
namespace Brimeto.Ag.FarmModel.RallaRia
{
    using System;

    public class EICParameters
    {
        public static readonly Guid HostId = new Guid("0015D02E-FAAD-4FF7-A50B-F04F0048F678");
    }
}
