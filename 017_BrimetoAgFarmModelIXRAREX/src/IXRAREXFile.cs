using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// An import file for a IXRAREX card.
  /// </summary>
  /// <seealso cref="IFile" />
  public abstract class IXRAREXFile: IFile
  {
    /// <summary>
    /// Card entries have no file on disk, so the path members below always return empty strings and
    /// Cartesian is always false.
    /// </summary>
    public abstract void Read(Summary summary, ICard card);

    public IXRAREXFile()
    {
      Properties = new Dictionary<string, object>();
    }
    public bool Cartesian
    {
      get { return false; }
    }
    public string Extension
    {
      get { return string.Empty; }
    }
    public string Folder
    {
      get { return string.Empty; }
    }
    public string FullPath
    {
      get { return string.Empty; }
    }
    public string Key { get; set; }
    public string Name { get; set; }
    public object Tag { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether this file is selected for import.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
    /// </value>
    public bool IsSelected { get; set; }
    /// <summary>
    /// Keys in Properties must be unique: Dictionary.Add throws on a duplicate key.
    /// </summary>
    public IDictionary<string, object> Properties { get; set; }
  }
}
