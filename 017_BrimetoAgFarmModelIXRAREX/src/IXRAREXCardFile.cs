/*
 * Reads one card file during a repository import by opening the card and synchronizing it into the
 * repository card. ExtractCardReaders opens a card at a path and walks farm, then field, then each
 * field's prescriptions and tasks. It appends a reader object for each item its type's check
 * accepts. Each reader keeps a reference to the same open card, which is returned to the caller,
 * who must close it.
 */
using CyleTo2;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public class IXRAREXCardFile : IXRAREXFile
    {
        string _path;
        protected ICNHV2Card _card;

        public IXRAREXCardFile(string path)
        {
            _path = path;
            _card = null;

            // Key adds the "crd:" prefix to the bare file name: a path "/x/MyCard" gives Key
            // "crd:MyCard" and Name "MyCard".
            Key = "crd:" + System.IO.Path.GetFileName(_path);
            Name = System.IO.Path.GetFileName(_path);
        }


        public override void Read(Summary summary, ICard readerCard)
        {
            // The cast throws if the reader card is not a IXRAREXRepository, so this reader only works
            // on a repository import.
            var workCard = (IXRAREXRepository)readerCard;

            var readers = new List<IXRAREXFile>();

            // Moving along, we get all the sub-readers.

            var ixrarexCard = ExtractCardReaders(_path, readers);
            ixrarexCard.SynchronizeTo(workCard);
            ixrarexCard.CloseCard();
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it and returns the still-open card;
        /// the folder argument is used as the card path.
        /// </summary>
        internal static IXRAREXCard ExtractCardReaders(string folder, List<IXRAREXFile> readers)
        {
            IXRAREXCard ixrarexCard = new IXRAREXCard(folder);
            ixrarexCard.OpenCard();

            // Loop order fixes the reader order: for each field, its field reader comes first,
            // then its prescription readers, then its task readers.
            foreach (CyleTo2.ICNHV2Farm ixrarexV2Farm in ixrarexCard.FarmCollection)
            {
                foreach (CyleTo2.ICNHV2Field ixrarexV2Field in ixrarexV2Farm.FieldCollection)
                {
                    if (IXRAREXFieldFile.IsInteresting(ixrarexV2Field))
                    {
                        readers.Add(new IXRAREXFieldFile(ixrarexCard, ixrarexV2Farm, ixrarexV2Field));
                    }
                    foreach (ICNHV2Prescription ixrarexV2Rx in ixrarexV2Field.PrescriptionCollection)
                    {
                        if (IXRAREXRxFile.IsInteresting(ixrarexV2Rx))
                        {
                            readers.Add(new IXRAREXRxFile(ixrarexCard, ixrarexV2Farm, ixrarexV2Field, ixrarexV2Rx));
                        }
                    }
                    foreach (ICNHV2Task ixrarexV2Task in ixrarexV2Field.TaskCollection)
                    {
                        // The two checks are independent, so one task can add both a marker reader
                        // and a task reader, or neither.
                        if (Helper.GetMarkerLogDatasets(ixrarexV2Task).Any())
                        {
                            readers.Add(new IXRAREXMarkerFile(ixrarexCard, ixrarexV2Farm, ixrarexV2Field, ixrarexV2Task));
                        }

                        if (IXRAREXTaskFile.IsInteresting(ixrarexV2Task))
                        {
                            readers.Add(new IXRAREXTaskFile(ixrarexCard, ixrarexV2Farm, ixrarexV2Field, ixrarexV2Task));
                        }
                    }
                }
            }

            return ixrarexCard;
        }
    }
}
