/*
 * Writes one summary to a folder twice in sequence: first through a JDWriter, then through an
 * AdaptWriter, both given the same application name and version. The settings object is created
 * lazily as AdaptWriterSettings and handed to the ADAPT writer. Prescription export is not
 * supported.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ag.FarmModel.ADAPT;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public class JDGs4Writer : IWriter
    {
        public string Application { get; set; }
        public string ApplicationVersion { get; set; }
        public string Context { get; set; }

        private Settings _userSettings;
        public Settings UserSettings
        {
            get
            {
                // Created on first read, so every later read returns the same instance, and that
                // instance is what the ADAPT writer receives.
                if (_userSettings == null)
                {
                    _userSettings = new AdaptWriterSettings();
                }

                return _userSettings;
            }
        }

        /// <summary>
        /// The cast yields null for any other Settings type, but the lazy getter only ever stores
        /// an AdaptWriterSettings.
        /// </summary>
        private AdaptWriterSettings AdaptUserSettings
        {
            get { return UserSettings as AdaptWriterSettings; }
        }

        public void WriteFiles(Summary summary, string folder)
        {
            var jdWriter = new JDWriter
            {
                Application = Application,
                ApplicationVersion = ApplicationVersion
            };

            // JD output is written before ADAPT output, into the same folder.
            jdWriter.WriteFiles(summary, folder);

            var adaptWriter = new AdaptWriter(AdaptUserSettings)
            {
                Application = Application,
                ApplicationVersion = ApplicationVersion,
                Context = "Welvelia-GS4_4600"
            };

            adaptWriter.WriteFiles(summary, folder);
        }

        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric = true)
        {
            // Every call throws, so callers must not route prescriptions through this writer.
            throw new NotSupportedException();
        }
    }
}
