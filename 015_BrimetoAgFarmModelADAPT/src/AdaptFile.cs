/*
 * Abstract base for named, selectable files whose subclasses implement Read to fill a logged-data
 * Summary.
 */
using System.Collections.Generic;

using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

namespace Brimeto.Ag.FarmModel.ADAPT
{
  public abstract class AdaptFile : IFile
  {
    public abstract void Read(Summary summary);

    public string Name { get; set; }
    public bool IsSelected { get; set; }
    public IDictionary<string, object> Properties { get; set; }

    /// <summary>
    /// A new file starts selected, with an empty Properties dictionary rather than null.
    /// </summary>
    public AdaptFile()
    {
      IsSelected = true;
      Properties = new Dictionary<string, object>();
    }
  }
}
