/*
 * Serves as the COM driver the host uses to find and read baler task data. ValidateFolder looks
 * for xml/TaskData.xml under the chosen folder and adds an LsbTaskFile to the device for each task
 * file it references. ReadFiles later reads the selected files into the summary loader. Their
 * ProgressTotal values are summed first, and Offset then advances by each file's total, so all
 * per-file progress maps onto one bar. Exceptions, cancellation included, make these methods
 * return false instead of propagating.
 */
namespace BraviTor
{
    using Microsoft.Win32;
    using MapShots.COM.FODM;
    using MapShots.COM.UOM;
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;

    [FODMDescription("Reader", "IXRAREX Large Square Baler Files", "Large Square Baler Data", FODM_DataFilters.FODM_DATAFILTER_TASKDATA | FODM_DataFilters.FODM_DATAFILTER_XML)]
    [ProgId("BraviTor.Reader")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("92EFDAE6-C415-4EA3-A6DC-83434209BB98")]
    public class Reader : IfoFODD
    {
        public bool CanAdvanced
        {
            get { return false; }
        }

        public bool CanSelectProducts
        {
            get { return false; }
        }

        public bool CanSetSensors
        {
            get { return false; }
        }

        public bool CanSummarize
        {
            get { return false; }
        }

        public string Context { get; set; }

        public string Language { get; set; }

        public bool MultiSelect
        {
            get { return true; }
        }

        public string Name
        {
            get { return "IXRAREX Large Square Baler FODD"; }
        }

        public string SyncName
        {
            get { return "BraviTor"; }
        }

        public string Version
        {
            get { return Helper.GetCurrentVersion(); }
        }

        /// <summary>
        /// Turns both totals flags off, declares four string properties, and always returns true.
        /// </summary>
        public bool LoadDeviceProperties(IfoDeviceLoader oDevice)
        {
            oDevice.OverwriteReportedTotals = false;
            oDevice.RefreshTotalsAfterReadFiles = false;

            oDevice.AddDeviceProperty("Task", "Task", "");
            oDevice.AddDeviceProperty("Commodity", "Commodity", "");
            oDevice.AddDeviceProperty("Field", "Field", "");
            oDevice.AddDeviceProperty("SerialNumber", "Serial Number", "");

            return true;
        }

        public bool ValidateFolder(IfoDeviceLoader oDeviceLoader, string sFolderCN1, IfoCallBack oCallBack)
        {
            bool valid = false;

            var callback = new FODMCallback(oCallBack);
            var language = this.Language;

            try
            {
                // A folder without TaskData.xml under xml still validates as true, with no files
                // added.
                var taskFilePath = Path.Combine(sFolderCN1, "xml");
                var tasksFilePath = Path.Combine(taskFilePath, "TaskData.xml");

                if (File.Exists(tasksFilePath))
                {
                    var taskData = Helper.LoadXml(tasksFilePath);

                    // Only XFR elements whose A attribute contains "TSK" count; an XFR with
                    // attributes but no A throws on .Value, which the catch turns into false. The
                    // query is lazy, so Count and the loop each evaluate it.
                    var taskFiles = taskData.Root.Descendants("XFR")
                                .Where(xfr => xfr.HasAttributes && xfr.Attribute("A").Value.Contains("TSK"));

                    callback.StartProgress(FODM_ProgressTypes.FODM_PROGRESS_READVALIDATE, 0, taskFiles.Count()); ;
                    foreach (var taskFile in taskFiles)
                    {
                        // A null result skips the file but still advances progress by one.
                        var lsbTaskFile = LsbTaskFile.Create(taskFilePath, taskFile.Attribute("A").Value);
                        if (lsbTaskFile != null)
                            oDeviceLoader.Device.Files.Add(lsbTaskFile);

                        callback.Increment();
                    }
                }

                valid = true;
            }
            catch (Exception e)
            {
                // The exception is swallowed, so valid stays false while EndProgress below still
                // runs.
                var message = e.Message;
            }

            // Runs on every path, including when StartProgress was never called because
            // TaskData.xml was missing.
            callback.EndProgress();
            return valid;
        }

        public bool ReadFiles(IfoSummaryLoader oSummaryLoader, IfoFiles oFiles, IfoCallBack oCallBack)
        {
            bool success = false;

            try
            {
                var callback = new FODMCallback(oCallBack);
                // A loader without IfoSummaryLoader3 throws InvalidCastException here, which is
                // caught below and returns false.
                var loader = (IfoSummaryLoader3)oSummaryLoader;

                double total = 0;
                foreach (var file in oFiles)
                {
                    // The cast throws for any file that is not an LsbTaskFile, ending the read
                    // with false.
                    var lsbTaskFile = (LsbTaskFile)file;
                    if (lsbTaskFile.Selected)
                        total += lsbTaskFile.ProgressTotal;
                }

                callback.StartProgress(FODM_ProgressTypes.FODM_PROGRESS_READ, 0, total);
                foreach (var file in oFiles)
                {
                    var lsbTaskFile = (LsbTaskFile)file;
                    if (lsbTaskFile.Selected)
                    {
                        // Reports the current Offset before each file starts; with totals of 10
                        // and 30, the second file starts at 10 and runs toward 40.
                        callback.Progress(0);
                        lsbTaskFile.Read(loader, callback);
                        // Offset moves by the file's declared total, not by what it reported, so
                        // the next file starts at the right point.
                        callback.Offset += lsbTaskFile.ProgressTotal;
                    }
                }

                // Reached only without an exception; cancellation or any failure skips EndProgress
                // and returns false.
                callback.EndProgress();
                success = true;
            }
            catch (CanceledException)
            {
                //Ignore user canceled exception
            }
            catch (Exception e)
            {
                var message = e.Message;
            }

            return success;
        }

        public bool ShowAdvanced()
        {
            return false;
        }

        public bool ShowSummary()
        {
            return false;
        }
    }
}
