/*
 * Chooses a reader for a card folder. If the path built for JD-Data ends with that name, the work
 * goes to the ADAPT reader. Otherwise a GS3 model factory is opened on the GS3_2630 path and each
 * available profile is selected in turn. For each profile, the card model's boundaries become a
 * field-ID lookup, each log stream is wrapped with that same lookup as a JDLogFile, and the card
 * model is kept on the returned folder reader. Log files therefore see only the boundaries of
 * their own profile.
 */
using System;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;
using RallaRia.EIC.ModelsImpl.Factories;
using RallaRia.EIC.Models;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Log;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public class JDReader : IReader
    {
        public IFolderReader ValidateFolder(string root)
        {
           if(ReaderUtilities.BuildCardPath(root,"JD-Data").EndsWith("JD-Data"))
           {
               var radx3Reader = new Brimeto.Ag.FarmModel.ADAPT.AdaptReader();
               return radx3Reader.ValidateFolder(root);
           }
           var jdGS3Reader = new JDGS3FolderReader();
           var modelFactory = GS3ModelFactory.Create(ReaderUtilities.BuildCardPath(root, "GS3_2630"),EICParameters.HostId);
           foreach (var availableProfile in modelFactory.AvailableProfiles)
           {
               modelFactory.SelectProfile(availableProfile);
               var rcdCardModel = modelFactory.CreateCardModel();
               var boundaryLookUp = JDHelper.ProcessBoundaries(rcdCardModel);


               var logStreams = rcdCardModel.GetStreams(TargetStreamType.LogStream).Cast<ILogStream>();
               foreach (var logStream in logStreams)
               {
                   jdGS3Reader.Files.Add(new JDLogFile(logStream, boundaryLookUp));
               }
               jdGS3Reader.CardModels.Add(rcdCardModel);
           }
           return jdGS3Reader;
        }
    }
}
