/*
 * Collects bales that share a field and crop into a numbered region whose start and stop times
 * span all its bales. AddBale accepts any bale, so the matching rule lives only in IncludeBale,
 * which callers test first. VerifyCrop fills in a name when the crop is missing.
 */
namespace BraviTor
{
    using System;
    using System.Collections.Generic;

    class BaleRegion
    {
        public List<Bale> Bales { get; private set; }
        public string Crop { get; private set; }
        public string Field { get; private set; }
        public int Index { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime StopTime { get; private set; }

        public BaleRegion(Bale bale, int index)
        {
            // Bales without stuffer records still carry MaxValue and MinValue, so they leave this
            // span unchanged.
            this.StartTime = DateTime.MaxValue;
            this.StopTime = DateTime.MinValue;
            this.Bales = new List<Bale>();
            this.Crop = bale.Crop;
            this.Field = bale.Field;
            this.Index = index;

            this.AddBale(bale);
        }

        public void AddBale(Bale bale)
        {
            this.Bales.Add(bale);

            if (bale.StartTime < this.StartTime)
                this.StartTime = bale.StartTime;
            if (bale.StopTime > this.StopTime)
                this.StopTime = bale.StopTime;
        }

        public bool IncludeBale(Bale bale)
        {
            // Uses ordinal string equality, so a null crop matches only another null, and any
            // difference in case or spacing starts a new region.
            return bale.Field == this.Field && bale.Crop == this.Crop;
        }

        public void VerifyCrop()
        {
            // After this replacement, bales whose crop is null or empty no longer match
            // IncludeBale.
            if (String.IsNullOrEmpty(Crop))
                Crop = "Unknown_Crop";
        }
    }
}
