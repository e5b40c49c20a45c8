// Stand-in for the display maker's setup writer (AgLVSetup): it collects setup objects and field
// files and writes them as an archive of this stand-in (see AgLVArchive) instead of the closed
// .agsetup format.
using System;
using System.Collections.Generic;
using System.Linq;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    public class AgLVSetup
    {
        private readonly AgLVArchive _archive = new AgLVArchive();

        public string OriginatingAgent { get; set; }

        public string OriginatingAgentID { get; set; }

        /// <summary>Adds the object the setup object describes; an object with the same id is replaced.</summary>
        public AgLVObjBase AddObject(AgLVSetupObjMgmtBase setupObject, List<AgLVErrorItem> errors)
        {
            var obj = setupObject.CreateObject();
            _archive.Objects.RemoveAll(o => o.ObjectID == obj.ObjectID);
            _archive.Objects.Add(obj);
            return obj;
        }

        public AgLVObjBase FindObject(Guid objectId)
        {
            return _archive.Objects.FirstOrDefault(o => o.ObjectID == objectId);
        }

        public void AddBoundaryFile(AgLVSetupBoundaryFile boundaryFile, List<AgLVErrorItem> errors)
        {
            _archive.BoundaryFiles.Add(boundaryFile.File);
        }

        /// <summary>Adds the pattern; without pattern data it is listed as an error and null is returned.</summary>
        public AgLVPatternFile AddPatternFile(AgLVSetupPatternFile patternFile, List<AgLVErrorItem> errors)
        {
            if (patternFile.PatternData == null)
            {
                errors?.Add(new AgLVErrorItem(AgLVErrorTypesEnum.kInvalidValue, "Pattern without data."));
                return null;
            }

            var file = patternFile.Fill(new AgLVPatternFile
            {
                GuidanceObjectType = patternFile.PatternData.GuidanceObjectType,
                PatternData = patternFile.PatternData.Data
            });
            _archive.PatternFiles.Add(file);
            return file;
        }

        public void AddPatternGroupFile(AgLVSetupPatternGroupFile patternGroupFile, List<AgLVErrorItem> errors)
        {
            _archive.PatternGroupFiles.Add(patternGroupFile.Fill(new AgLVPatternGroupFile { PatternIDList = patternGroupFile.PatternIds.ToList() }));
        }

        public void AddHeadlandsFile(AgLVSetupHeadlandsFile headlandsFile, List<AgLVErrorItem> errors)
        {
            _archive.HeadlandsFiles.Add(headlandsFile.Fill(new AgLVHeadlandsFile { OuterRegionList = headlandsFile.OuterRegions.ToList() }));
        }

        public void AddPrescriptionFile(AgLVSetupPrescriptionFile prescriptionFile, List<AgLVErrorItem> errors)
        {
            var data = prescriptionFile.Data;
            _archive.PrescriptionFiles.Add(prescriptionFile.Fill(new AgLVPrescriptionFile
            {
                CellHeight = prescriptionFile.CellHeight,
                CellWidth = prescriptionFile.CellWidth,
                ReferenceLocation = prescriptionFile.ReferenceLocation,
                Width = data.Width,
                Height = data.Height,
                ProductID = data.ProductID,
                DefaultTargetRateValue = data.DefaultTargetRateValue,
                DimensionType = data.DimensionType,
                Rates = data.Cells
            }));
        }

        public void AddReferenceFile(AgLVSetupReferenceFile referenceFile, List<AgLVErrorItem> errors)
        {
            var data = referenceFile.Data;
            _archive.ReferenceFiles.Add(referenceFile.Fill(new AgLVReferenceFile
            {
                CellHeight = referenceFile.CellHeight,
                CellWidth = referenceFile.CellWidth,
                ReferenceLocation = referenceFile.ReferenceLocation,
                Width = data.Width,
                Height = data.Height,
                CropType = data.CropType,
                Products = data.Cells
            }));
        }

        public void WriteFile(string path, AgLVMonitorCompatibilityType monitorCompatibility, List<AgLVErrorItem> errors)
        {
            _archive.OriginatingAgent = OriginatingAgent;
            _archive.OriginatingAgentID = OriginatingAgentID;
            _archive.MonitorCompatibility = monitorCompatibility;
            _archive.Save(path);
        }
    }
}
