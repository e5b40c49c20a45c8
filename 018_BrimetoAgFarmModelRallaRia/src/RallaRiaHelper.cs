using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using RallaRia.EIC.Models;
using RallaRia.EIC.Models.RCD;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.ADAPT;
using RallaRia.EIC.Models.RCD.Setup;


namespace Brimeto.Ag.FarmModel.RallaRia
{
    /// <summary>
    /// Extension methods
    /// </summary>
    static class JDExtensions
    {
        /// <summary>
        /// The unit is looked up by name in the unit system manager before converting.
        /// </summary>
        public static double ConvertTo(this VariableNumber variable, string units, double factor = 1.0)
        {
            return ConvertTo(variable, UnitSystemManager.Instance.UnitOfMeasures[units], factor);
        }

        public static double ConvertTo(this VariableNumber variable, UnitOfMeasure unit, double factor = 1.0)
        {
            // The factor scales the converted value. For example, 2 converted to 5 in the target
            // unit becomes 5000 with a factor of 1000.
            return variable.SourceUnitOfMeasure.ConvertTo(unit, variable.SourceValue) * factor;
        }

        public static double ConvertTo(this BaseNumber baseNumber, UnitOfMeasure unit, double factor = 1.0)
        {
            return baseNumber.SourceUnitOfMeasure.ConvertTo(unit, baseNumber.SourceValue) * factor;
        }
    }

    public abstract class JDFile : IFile
    {
        public JDFile()
        {
            // New files start selected, so ReadFiles reads them unless they are deselected.
            IsSelected = true;
            Properties = new Dictionary<string, object>();
        }

        public bool IsSelected { get; set; }
        public string Name { get; set; }
        public IDictionary<string, object> Properties { get; set; }

        public abstract void Read(Summary summary);

    }

    /// <summary>
    /// Reads a GS3 folder.
    /// </summary>
    public class JDGS3FolderReader : IFolderReader
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JDGS3FolderReader()
        {
            Files = new List<IFile>();
            CardModels = new List<RcdCardModel>();
        }

        public string Context { get; set; }

        public IList<IFile> Files { get; private set; }

        public string Folder { get; private set; }

        public Settings UserSettings { get; private set; }

        internal IList<RcdCardModel> CardModels { get; set; }

        public bool ReadFiles(Summary summary)
        {
            // Reset previously saved unique sensors
            JDSensorHelper.ResetSensors();

            bool readSomething = false;
            // Only selected files are read. An exception thrown by Read is not caught here, so it
            // stops the remaining files and skips FinalizeSummary.
            foreach (JDFile file in Files)
            {
                if (file.IsSelected)
                {
                    file.Read(summary);
                    readSomething = true;
                }
            }

            // Now add in all the stuff in the resources card
            if (string.Equals(Context, "JaldaVik", StringComparison.InvariantCultureIgnoreCase))
            {
                // Setup resources are loaded only when Context is "JaldaVik", compared ignoring
                // case. Every card model counts as read, even one without a setup stream.
                foreach (var resource in CardModels)
                {
                    //Want to read and create the clients, farms, fields, chemicals, and operators only for the JaldaVik context
                    ReadResources(resource, summary);
                    readSomething = true;
                }
            }
            // Finalize once, after both the files and the setup resources have been added. This
            // runs even when nothing was read.
            summary.FinalizeSummary();

            return readSomething;
        }


        public void ReadResources(RcdCardModel jdModel, Summary fmSummary)
        {
            // A missing model or setup stream is skipped silently and nothing is logged.
            if (jdModel == null) return;
            if (jdModel.SetupStream == null) return;
            try
            {
                // Boundaries are gathered before the setup stream is imported. Each field then
                // looks up its boundary in this table.
                var multiPolygonLookUp = JDHelper.ProcessBoundaries(jdModel);

                jdModel.SetupStream.Import();

                // Clients and farms are created before fields. Fields can still create missing
                // clients and farms themselves.
                foreach (var client in jdModel.SetupStream.Setup.Clients)
                {
                    fmSummary.GetOrCreateClient(client);
                }

                foreach (var farm in jdModel.SetupStream.Setup.Farms)
                {
                    fmSummary.GetOrCreateFarm(farm);
                }

                //Fields - Also creates clients, farms, and adds boundaries.
                foreach (var field in jdModel.SetupStream.Setup.Fields)
                {
                    fmSummary.GetOrCreateField(field, multiPolygonLookUp);
                }

                //Chemicals - are added as Products here
                foreach (var chemical in jdModel.SetupStream.Setup.Chemicals)
                {
                    fmSummary.GetOrCreateChemicalAsProduct(chemical);
                }

                //Fertilizers - are added as Products here
                foreach (var fertilizer in jdModel.SetupStream.Setup.Fertilizers)
                {
                    fmSummary.GetOrCreateFertilizer(fertilizer);
                }

                //Products
                foreach (var prod in jdModel.SetupStream.Setup.Products)
                {
                    fmSummary.GetOrCreateProduct(prod);
                }

                //Product Mixes (Used to be called "Tank Mixes")
                foreach (var tankMix in jdModel.SetupStream.Setup.ProductMixes)
                {
                    fmSummary.GetOrCreateTankMix(tankMix);
                }

                //Operator part of the setup. 
                foreach (var op in jdModel.SetupStream.Setup.Operators)
                {
                    fmSummary.GetOrCreateOperator(op);
                }
            }
            catch (Exception ex)
            {
                fmSummary.AddLogMessage(ex, StatusCode.Error, "Resource File", jdModel.SetupStream.CardPath);
            }
            finally
            {
                // The setup stream is released on every path out of the try, whether it succeeded
                // or failed.
                jdModel.SetupStream.Release();
            }
        }
    }
}
