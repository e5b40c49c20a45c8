/*
 * Parses one TIM element of task data into a typed record holding its position, its DLV variables
 * keyed by DDI, and its CHD change designators. The constructor classifies the record by which
 * DDIs are present. It then resolves crop and job names through the device's element types and
 * builds the timestamp from six DDI values. GetVariableValue is the shared lookup that these steps
 * and Helper.LoadValue use, and IsValid decides which records a caller keeps.
 */
namespace BraviTor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    class BaleRecord
    {
        public int BaleId { get; private set; }
        public Position Location { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public RecordType Type { get; private set; }

        public string Crop { get; private set; }
        public string JobName { get; private set; }

        private List<DataLogVariable> _dataLogVariables = new List<DataLogVariable>();

        /// <summary>
        /// lastBaleId is used only in the bale-drop test: a record with no CHD children and a bale
        /// id from 1 to lastBaleId - 1.
        /// </summary>
        public BaleRecord(XElement tim, Device device, int lastBaleId)
        {
            Location = new Position(tim.Element("PTN"));
            _dataLogVariables = tim.Descendants("DLV").Select(dlv => new DataLogVariable(dlv)).ToList();

            var changeDesignators = tim.Descendants("CHD").Select(chd => new ChangeDesignator(chd)).ToList();
            // Without DDI 78 the default -1 is returned, which later fails IsValid.
            BaleId = GetVariableValue<int>(78);

            var stufferRecord = _dataLogVariables.FirstOrDefault(dlv => dlv.DDI == 57863);
            var knotterRecord = _dataLogVariables.FirstOrDefault(dlv => dlv.DDI == 57873 || dlv.DDI == 57874 || dlv.DDI == 117);
            // The tests run in order, so a record carrying DDI 57863 is a stuffer even if knotter
            // DDIs are present too; the bale-drop and memory-dump tests are reached only when
            // neither of the first two matches.
            if (stufferRecord != null)
                Type = RecordType.RecordType_Stuffer;
            else if (knotterRecord != null)
                Type = RecordType.RecordType_Knotter;
            else if (!changeDesignators.Any() && BaleId > 0 && BaleId < lastBaleId)
                Type = RecordType.RecordType_BaleDrop;
            else if (_dataLogVariables.FirstOrDefault(dlv => dlv.DDI == 57870) != null)
                Type = RecordType.RecordType_MemoryDump;
            else
                Type = RecordType.RecordType_Unknown;

            // Without a device, Crop and JobName stay null; when several CHDs resolve to the same
            // element type, the last one wins.
            if (device != null)
            {
                foreach (var chd in changeDesignators)
                {
                    switch (device.GetElementType(chd.ObjectId))
                    {
                        case ElementType.ElementType_CropType:
                            Crop = chd.Value;
                            break;
                        case ElementType.ElementType_Job:
                            JobName = chd.Value;
                            break;
                    }
                }
            }

            // Missing parts default to 0 here, and DateTime needs a year, month and day of at
            // least 1, so a record lacking DDI 57869, 57868 or 57867 makes the constructor throw
            // ArgumentOutOfRangeException.
            TimeStamp = new DateTime(
                GetVariableValue<int>(57869, 1.0, 0.0),
                GetVariableValue<int>(57868, 1.0, 0.0),
                GetVariableValue<int>(57867, 1.0, 0.0),
                GetVariableValue<int>(57866, 1.0, 0.0),
                GetVariableValue<int>(57865, 1.0, 0.0),
                GetVariableValue<int>(57864, 1.0, 0.0));
        }

        /// <summary>
        /// The first DLV with the DDI is used, and its raw value is multiplied by factor while the
        /// default stays unscaled; converting to int rounds half to even, so a raw 7 with factor
        /// 0.5 gives 3.5, which becomes 4.
        /// </summary>
        public T GetVariableValue<T>(int DDI, double factor = 1.0, double def = -1.0) where T : IConvertible
        {
            var variable = _dataLogVariables.FirstOrDefault(dlv => dlv.DDI == DDI);
            return (T)Convert.ChangeType(variable != null ? variable.Value * factor : def, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A record needs a positive bale id, a PTN element and a stuffer, knotter or bale-drop
        /// type.
        /// </summary>
        public bool IsValid()
        {
            return BaleId > 0 && Location.HasPosition && Type != RecordType.RecordType_Unknown && Type != RecordType.RecordType_MemoryDump;
        }
    }
}
