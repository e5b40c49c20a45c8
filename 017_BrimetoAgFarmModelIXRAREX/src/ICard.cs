namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// A card that can be opened, closed and synchronized to a repository.
  /// </summary>
  public interface ICard
  {
    /// <summary>
    /// Callers open a card before reading it and close it afterwards.
    /// </summary>
    void OpenCard();
    void CloseCard();
    void SynchronizeTo(IRepository repository);
  }
}
