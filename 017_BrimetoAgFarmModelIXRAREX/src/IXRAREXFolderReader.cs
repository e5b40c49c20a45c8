using System.Threading.Tasks;
using System.Runtime;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    /// <summary>
    /// A folder reader implementation for IXRAREX Machine Sync cards.
    /// </summary>
    public class IXRAREXFolderReader : IFolderReader
    {
        public IXRAREXFolderReader()
        {
            Files = new List<IFile>();
            UserSettings = new IXRAREXReaderSettings();
        }

        /// <summary>
        /// Gets or sets the import context: null for normal or 
        /// [Repository|Vault] Import for the special repository processing.
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// Gets or sets the folder path to the MS2 card.
        /// </summary>
        public string Folder { get; set; }

        /// <summary>
        /// Gets or sets the list of file to parse.
        /// </summary>
        public IList<IFile> Files { get; set; }

        /// <summary>
        /// The Card access object for file reads from. 
        /// </summary>
        public ICard Card { get; set; }

        public Settings UserSettings { get; private set; }

        /// <summary>
        /// Returns true only when at least one selected file was read. A cancelled import returns
        /// false, and the shared settings are cleared afterwards.
        /// </summary>
        public bool ReadFiles(Summary summary)
        {
            bool isImported = false;
            ICard readerCard = null;
            try
            {   
                // The settings are set on the static Helper for the length of the read, and the
                // finally block resets them to null.
                Helper.UserSettings = UserSettings;

                // Pre-parsing: check if we are a repository import first.  Then open our part.
                // A repository import is always import.
                if (Context == "Vault Import")
                {
                    IXRAREXRepository repository = new IXRAREXRepository();

                    repository.OpenCard();
                    readerCard = repository;
                }
                else if (Context == "Repository Import")
                {
                    // The card is copied into a fresh repository. The repository is then closed
                    // and reopened before reading, so the reads see the state that was just
                    // synchronised.
                    var ownRepo = new IXRAREXRepository();
                    ownRepo.OpenCard();

                    Card.OpenCard();
                    Card.SynchronizeTo(ownRepo);
                    Card.CloseCard();

                    ownRepo.CloseCard();
                    ownRepo.OpenCard();
                    readerCard = ownRepo;
                }
                else
                {
                    Card.OpenCard();
                    readerCard = Card;
                }

                AddToSummary(summary, readerCard);

                foreach (IXRAREXFile file in Files)
                {
                    if (!file.IsSelected) { continue; }
                    file.Read(summary, readerCard);
                    isImported = true;
                }
                // If a read throws, the finally block closes the reader card instead.
                readerCard.CloseCard();
                readerCard = null;
                summary.FinalizeSummary();
            }
            catch (TaskCanceledException)
            {
                // Selection & cancellation based on user opt-out of import.
                isImported = false;
            }
            finally
            {
                if (readerCard != null)
                {
                    readerCard.CloseCard();
                }
                // Forces a collection once the reads finish, whether they succeeded or not.
                GC.Collect();
                Helper.UserSettings = null;
            }

            return isImported;
        }

        /// <summary>
        /// Special collection history marker and tags on the folder info.
        /// </summary>
        /// <param name="summary">An object to add to.</param>
        private void AddToSummary(Summary summary, ICard readerCard)
        {
            // We can only import items on a repository card.
            var ixrarexCard = (IXRAREXCard)readerCard;
            if (ixrarexCard != null)
            {
                foreach (CyleTo2.ICNHV2Tag ixrarexTag in ixrarexCard.TagCollection)
                {
                    summary.GetOrAddTag(ixrarexTag);
                }

                foreach (CyleTo2.ICNHV2Marker ixrarexMarker in ixrarexCard.MarkerCollection)
                {
                    summary.GetOrAddMarker(ixrarexMarker);
                }
            }
        }
    }
}
