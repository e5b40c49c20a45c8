/*
 * Describes one guidance profile by its Guid and settable profile path, with mutable collections
 * for its circle tracks, AB lines, AB curves, boundaries and curved tracked lines.
 */
using System.Collections.Generic;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public interface IGuidanceModel
    {
        Guid Id { get; }
        string ProfilePath { get; set; }
        ICollection<CircleTrack> CircleTracks { get; }
        ICollection<ABLine> AbLines { get; }
        ICollection<ABCurve> AbCurves { get; }
        ICollection<Boundary> Boundaries { get; }
        ICollection<CurvedTrackedLine> CurvedTrackedLines { get; }
    }
}
