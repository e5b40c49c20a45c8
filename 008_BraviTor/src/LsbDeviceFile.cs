/*
 * Loads every DVC element of a device XML file into Device objects and finds them by id. Create is
 * the only way to get an instance, and it returns null when the file cannot be read or parsed, so
 * callers must check for null.
 */
namespace BraviTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    class LsbDeviceFile
    {
        private LsbDeviceFile() { }

        private bool Load(string filename)
        {
            try
            {
                XDocument loaded = Helper.LoadXml(filename);
                // Any exception, including one from a Device constructor, fails the whole load,
                // and the half-filled object is discarded by Create.
                foreach (var dvc in loaded.Root.Descendants("DVC"))
                    _devices.Add(new Device(dvc));
            }
            catch (Exception e)
            {
                string message = e.Message;
                return false;
            }

            return true;
        }

        public Device GetDevice(string deviceId)
        {
            // Returns the first device with that id, or null when none matches.
            return _devices.FirstOrDefault(d => d.DeviceId == deviceId);
        }

        private List<Device> _devices = new List<Device>();

        public static LsbDeviceFile Create(string filename)
        {
            var deviceFile = new LsbDeviceFile();
            
            if(!deviceFile.Load(filename))
                return null;

            return deviceFile;
        }
    }
}
