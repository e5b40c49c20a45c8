/*
 * Exercises a card reader driver and a guidance domain through the host's loader classes and
 * prints what they produce to the console. Main reads the card folder first and then the guidance
 * file, and only the card result sets the exit code. The card path follows a fixed order:
 * initialize the driver descriptions, create the reader, load device properties, validate the
 * folder so the device loader collects its files, then read those files into the summary loader.
 * The summary and regions of the summary loader are printed afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FODM.Guidance;
using FODM.Guidance.Patterns;
using FODM.GuidanceEx;
using FODM.Host;
using MapShots.COM.FODM;

namespace FodmHost
{
    /// <summary>
    /// Plays the FODM host: reads a baler card folder through the BraviTor driver and prints what it
    /// received, then loads a guidance XML file and exports it back.
    /// Usage: FodmHost [cardFolder] [guidance.xml]. Times are local: run with TZ=UTC.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no arguments, both paths default to files beside the program, so it runs from
            // its output folder as is.
            string cardFolder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "card");
            string guidanceFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "guidance.xml");
            bool read = ReadCard(cardFolder);
            ReadGuidance(guidanceFile);
            // Returns 1 when card validation or reading failed and 0 otherwise; the guidance
            // import result does not affect it.
            return read ? 0 : 1;
        }

        private static bool ReadCard(string cardFolder)
        {
            IfoFODDDescriptions2 descriptions = new BraviTor.FODDDescriptions();
            descriptions.Initialize();
            Console.WriteLine("Driver {0} ({1}) {2}", descriptions.Name, descriptions.ProgID, descriptions.Version);
            foreach (IfoFODDDescription2 description in descriptions)
                Console.WriteLine("  {0}: {1} [{2}] {3}", description.Key, description.Name, description.DataFilter, description.ProgID);

            IfoFODD fodd = descriptions.InstantiateFODD("Reader");
            var deviceLoader = new HostDeviceLoader();
            var callback = new HostCallBack();
            fodd.LoadDeviceProperties(deviceLoader);
            // ValidateFolder fills deviceLoader.Device.Files, which the next lines print and which
            // ReadFiles then takes as its input. ReadFiles still runs when validation returned
            // false.
            bool valid = fodd.ValidateFolder(deviceLoader, cardFolder, callback);
            Console.WriteLine("ValidateFolder({0}): {1}, {2} file(s)", cardFolder, valid, deviceLoader.Device.Files.Count);
            foreach (IfoFile file in deviceLoader.Device.Files)
                Console.WriteLine("  {0} {1}", file.Key, file.Name);

            var summaryLoader = new HostSummaryLoader();
            // Reads the files found during validation and fills the device properties, summary and
            // regions of summaryLoader, which are printed below.
            bool read = fodd.ReadFiles(summaryLoader, deviceLoader.Device.Files, callback);
            Console.WriteLine("ReadFiles: {0}", read);
            foreach (IfoProperty property in summaryLoader.DeviceProperties)
                Console.WriteLine("  device {0} = {1}", property.Key, property.Value);
            foreach (HostDomain domain in summaryLoader.Summary.Domains)
                Console.WriteLine("  domain {0} '{1}' {2} parent '{3}' crop '{4}'", domain.Key, domain.Name, domain.Type, domain.ParentKey, domain.CropKey);
            foreach (HostCrop crop in summaryLoader.Summary.Crops)
                Console.WriteLine("  crop {0} commodities {1}", crop.Key, string.Join(",", crop.CommodityKeys));
            foreach (HostMachine machine in summaryLoader.Summary.Machines)
                Console.WriteLine("  machine {0} '{1}': {2} sensor(s) {3}", machine.Key, machine.Name, machine.Sensors.Count, string.Join(" ", machine.Sensors.Select(s => s.PartId)));

            foreach (HostRegionLoader region in summaryLoader.Regions)
            {
                // Extent start and stop are passed to Time, which treats them as seconds since the
                // Unix epoch.
                Console.WriteLine("Region {0} ({1}) {2} .. {3}, {4} site(s)", region.Key, region.Activity,
                    Time(region.Region.Extent.Start), Time(region.Region.Extent.Stop), region.Sites.Count);
                foreach (HostMachineUse machineUse in region.MachineUses)
                    Console.WriteLine("  machine time {0}", machineUse.TimeTotals.Reported);
                foreach (HostContainerProductUse link in region.ContainerProductUses)
                    Console.WriteLine("  {0} in {1}: {2}", link.ProductUse.Product.Key, link.ContainerUse.Container.Id, link.QuantityTotals.Reported);
                foreach (IfoProperty property in region.Region.UserProperties)
                    Console.WriteLine("  {0} = {1}", property.Key, property.Value);
                // The sensor label is the part of each key after its last slash, so a/b/rate
                // prints rate. A key with no slash prints whole, because LastIndexOf returns -1
                // and the substring starts at 0. Values use the invariant culture, so the decimal
                // separator is always a dot.
                foreach (HostSite site in region.Sites)
                    Console.WriteLine("  site {0} {1:F6} {2:F6} spent {3} moved {4}: {5}", Time(site.UTC), site.Longitude, site.Latitude, site.TimeSpent, site.Distance,
                        string.Join(" ", site.SensorValues.Select(v => v.Key.Substring(v.Key.LastIndexOf('/') + 1) + "=" + v.Value.ToString(CultureInfo.InvariantCulture))));
            }
            return valid && read;
        }

        private static void ReadGuidance(string guidanceFile)
        {
            var domain = new fgDomain();
            // ImportXmlFile reports failure by returning false, and the patterns and the export
            // are printed either way.
            bool imported = domain.ImportXmlFile(guidanceFile);
            Console.WriteLine("Guidance {0}: {1}, {2} pattern(s)", guidanceFile, imported, domain.Patterns.Count);
            foreach (IfgPattern pattern in domain.Patterns)
            {
                Console.WriteLine("  {0} {1} '{2}' offset {3} width {4}", pattern.PatternType, pattern.Key, pattern.Name,
                    pattern.Offset.ToString(CultureInfo.InvariantCulture), pattern.Width.ToString(CultureInfo.InvariantCulture));
                foreach (IfoProperty property in pattern.Properties)
                    Console.WriteLine("    {0} = {1}", property.Key, property.Value);
            }
            Console.WriteLine(domain.ExportXml());
        }

        private static string Time(double utc)
        {
            // Adds the seconds to 1970-01-01 00:00:00 UTC, so 86400 prints 1970-01-02 00:00:00.
            // The format has no fraction, so any fractional seconds are not shown.
            return DateTime.UnixEpoch.AddSeconds(utc).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
