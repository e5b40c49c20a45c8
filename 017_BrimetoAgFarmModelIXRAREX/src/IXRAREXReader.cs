using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// Picks the card layout from what is in the folder and returns a folder reader holding the
  /// importable entries.
  /// </summary>
  public class IXRAREXReader : IReader
  {
    /// <summary>
    /// Holds the card from the last ValidateFolder call. It is reset to null before each scan.
    /// </summary>
    public ICard _card
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets a value indicating whether this instance can go advanced.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance can go advanced; otherwise, <c>false</c>.
    /// </value>
    public bool CanAdvanced
    {
      get { return true; }
    }
    /// <summary>
    /// Gets a value indicating whether this instance can select products.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance can select products; otherwise, <c>false</c>.
    /// </value>
    public bool CanSelectProducts
    {
      get { return false; }
    }
    /// <summary>
    /// Gets a value indicating whether this instance can set sensors.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance can set sensors; otherwise, <c>false</c>.
    /// </value>
    public bool CanSetSensors
    {
      get { return false; }
    }
    /// <summary>
    /// Gets a value indicating whether this instance can summarize.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance can summarize; otherwise, <c>false</c>.
    /// </value>
    public bool CanSummarize
    {
      get { return false; }
    }
    /// <summary>
    /// Gets or sets the context in which the reader is being used.
    /// </summary>
    /// <value>The context string, or empty string if none.</value>
    public string Context { get; set; }
    public string Language { get; set; }
    public bool MultiSelect
    {
      get { return true; }
    }
    public string Name
    {
      get { return "IXRAREX Voyager 2 FODD"; }
    }
    public string SyncName
    {
      get { return "CNHTAFM"; }
    }

    /// <summary>
    /// Scans the provided directory for the required files.
    /// </summary>
    /// <param name="folder">The directory to validate.</param>
    /// <exception cref="System.InvalidOperationException">Invalid card. Unable to locate a CN1 directory.</exception>
    public IFolderReader ValidateFolder(string folder)
    {
      // Reset before scanning so references left by an earlier card are not reused.
      Helper.ResetDatasetReferences();

      // VB6's extractCard defaults to " One" version of the card.
      var imex = string.Empty;
      // Uses the first "*.cn1" subfolder if one exists. Otherwise the given folder is treated as
      // the card root. FirstOrDefault yields null when there is none, and Directory.Exists(null)
      // returns false.
      imex = Directory.GetDirectories(folder, "*.cn1", SearchOption.TopDirectoryOnly).FirstOrDefault();
      if (!Directory.Exists(imex))
      {
        imex = folder;
      }

      IXRAREXFolderReader reader = new IXRAREXFolderReader();

      try
      {
        _card = null;

        // A vault import goes first and skips the layout checks. Otherwise a "shared" folder marks
        // Voyager 2 and a "farms" folder marks Voyager 1.
        if (Context == "Vault Import")
        {
          ValidateVaultFolder(reader, imex);
        }
        else if (Directory.Exists(Path.Combine(imex, "shared")))
        {
          ValidateVoyager2Folder(reader, imex);
        }
        else if (Directory.Exists(Path.Combine(imex, "farms")))
        {
          ValidateVoyager1Folder(reader, imex);
        }

        if (_card != null)
        {
          // The card is closed once its entries have been listed. The reader is handed the closed
          // card, so it must reopen it before reading.
          _card.CloseCard();
        }
      }
      catch (TaskCanceledException)
      {
      }

      if (_card == null)
      {
        // This is also thrown for Voyager 1 folders, because that branch never sets a card.
        throw new InvalidOperationException("Invalid card. Unable to locate a CN1 directory.");
      }

      reader.Card = _card;
      return reader;
    }
    /// <summary>
    /// Returns the files in the folder whose names match the pattern, ignoring case. It does not
    /// look in subfolders, and a missing folder gives an empty result.
    /// </summary>
    private IEnumerable<string> FindFiles(string path, string filePattern)
    {
      if (!Directory.Exists(path))
      {
        return Enumerable.Empty<string>();
      }

      var fileRegex = new Regex(filePattern, RegexOptions.IgnoreCase);

      // Interesting files are the ones matching the regular expression.
      return (from file in Directory.EnumerateFiles(path)
              let name = Path.GetFileName(file)
              where fileRegex.IsMatch(name)
              select file
              );
    }
    private void ValidateVoyager1Folder(IFolderReader reader, string folder)
    {
      // VB6 version has no decryptor support for voyager 1, so will leave it unsupported for now.
    }
    private void ValidateVoyager2Folder(IFolderReader reader, string folder)
    {
      List<IXRAREXFile> files = new List<IXRAREXFile>();
      _card = IXRAREXCardFile.ExtractCardReaders(folder, files);

      foreach (var file in files) { reader.Files.Add(file); }
    }
    private void ValidateVaultFolder(IFolderReader reader, string folder)
    {
      // In vault mode every "*.cn1" folder at any depth becomes its own entry.
      _card = new IXRAREXRepository();
      foreach (var path in Directory.EnumerateDirectories(folder, "*.cn1", SearchOption.AllDirectories))
      {
        reader.Files.Add(new IXRAREXCardFile(path));
      }
    }

    public string Version
    {
      get { return Helper.GetCurrentVersion(); }
    }
  }
}
