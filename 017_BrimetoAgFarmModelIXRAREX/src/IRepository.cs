namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// A store that cards can be synchronized into.
  /// </summary>
  public interface IRepository
  {
  }
}
