using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace FODM.Tests
{
    /// <summary>
    /// Writes a small baler card folder (xml/TaskData.xml, TSK1.xml, DVC1.xml) to a temp folder.
    /// </summary>
    internal sealed class Card : IDisposable
    {
        private readonly List<string> _records = new List<string>();
        private double _longitude = -96.7;

        public Card()
        {
            Folder = Path.Combine(Path.GetTempPath(), "fodm-card-" + Guid.NewGuid().ToString("N"));
        }

        public string Folder { get; private set; }

        /// <summary>
        /// The device id the task log's DAN names.
        /// </summary>
        public string DeviceRef { get; set; } = "DVC-1";

        /// <summary>
        /// One TIM record at 2024-07-15 10:00:second, with the bale id and the given DDI (hex) values;
        /// withNames adds the job and crop change designators. A DDI given as null is left out.
        /// </summary>
        public Card Record(int baleId, int second, bool withNames, params object[] ddiValues)
        {
            var values = new Dictionary<string, long?> { { "004E", baleId }, { "E20D", 2024 }, { "E20C", 7 }, { "E20B", 15 }, { "E20A", 10 }, { "E209", 0 }, { "E208", second } };
            for (int i = 0; i < ddiValues.Length; i += 2)
                values[(string)ddiValues[i]] = ddiValues[i + 1] == null ? (long?)null : Convert.ToInt64(ddiValues[i + 1]);
            var tim = new StringBuilder("<TIM><PTN A=\"40.8\" B=\"" + _longitude.ToString(CultureInfo.InvariantCulture) + "\" D=\"1\"/>");
            foreach (var value in values)
                if (value.Value.HasValue)
                    tim.Append("<DLV A=\"" + value.Key + "\" B=\"" + value.Value + "\"/>");
            if (withNames)
                tim.Append("<CHD A=\"3\" D=\"North\"/><CHD A=\"4\" D=\"Hay\"/>");
            _records.Add(tim.Append("</TIM>").ToString());
            _longitude += 0.0001;
            return this;
        }

        public Card Stuffer(int baleId, int second)
        {
            return Record(baleId, second, true, "E207", 30);
        }

        public Card Knotter(int baleId, int second)
        {
            return Record(baleId, second, true, "E211", 2, "E212", 40, "E204", 15000);
        }

        /// <summary>
        /// A drop record: no change designators and no stuffer or knotter value, bale weight in mg.
        /// </summary>
        public Card Drop(int baleId, int second, long weight)
        {
            return Record(baleId, second, false, "004B", weight);
        }

        public string Write()
        {
            string xml = Path.Combine(Folder, "xml");
            Directory.CreateDirectory(xml);
            File.WriteAllText(Path.Combine(xml, "TaskData.xml"), "<ISO11783_TaskData><XFR A=\"TSK1\" B=\"1\"/></ISO11783_TaskData>");
            File.WriteAllText(Path.Combine(xml, "DVC1.xml"), "<ISO11783_TaskData><DVC A=\"DVC-1\" B=\"Baler\" E=\"SN1\">"
                + "<DET A=\"DET-1\" B=\"1\" C=\"1\" D=\"Baler\" F=\"0\"><DOR A=\"10\"/></DET><DET A=\"DET-2\" B=\"2\" C=\"2\" D=\"LSB\" F=\"1\"/>"
                + "<DET A=\"DET-3\" B=\"3\" C=\"2\" D=\"Job\" F=\"1\"><DOR A=\"11\"/></DET><DET A=\"DET-4\" B=\"4\" C=\"2\" D=\"Crop\" F=\"3\"/>"
                + "</DVC></ISO11783_TaskData>");
            File.WriteAllText(Path.Combine(xml, "TSK1.xml"), "<ISO11783_TaskData><DAN A=\"0\" C=\"" + DeviceRef + "\"/>" + string.Concat(_records) + "</ISO11783_TaskData>");
            return Folder;
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
