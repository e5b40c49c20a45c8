using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw
{
    /// <summary>
    /// One node of a card's raw content tree (a log file, a stream, a session...).
    /// </summary>
    public class CardModelItem
    {
        public string Type { get; set; }

        public string Name { get; set; }

        public string Id { get; set; }

        public string Path { get; set; }

        public List<CardModelItem> Children { get; set; }
    }
}
