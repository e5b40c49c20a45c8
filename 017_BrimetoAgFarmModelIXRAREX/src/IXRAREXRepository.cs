using System;
using System.IO;
using CyleTo2;
using Brimeto.Ag.FarmModel;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
  public class IXRAREXRepository: IXRAREXCard, IRepository
  {
    /// <summary>
    /// Defaults to a folder under the machine-wide application data folder, shared by all users.
    /// </summary>
    public static string _RepositoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IXRAREX Voyager2 Repository");
    private ICNHV2Repository _repository;

    /// <summary>
    /// Gets or Sets the Path to the folder where the repository is stored.
    /// </summary>
    public static string RepositoryPath
    {
      get { return _RepositoryPath; }
      set { _RepositoryPath = value; }
    }

    public IXRAREXRepository() : this(RepositoryPath)
    {
    }
    public IXRAREXRepository(string path) : base(path)
    { 
    }
    /// <summary>
    /// Opens the repository.
    /// </summary>
    /// <exception cref="System.IO.DirectoryNotFoundException">The specified path is invalid, such as being on an unmapped drive.</exception>
    public override void OpenCard()
    {
      // The repository folder is created on first open, so a missing path is not an error here
      // unless it cannot be created.
      var folder = new DirectoryInfo(_path);
      if (!folder.Exists)
      {
        folder.Create();
      }
      
      // The repository object comes from the licensed factory, into the same _card field the base
      // class uses. It is then cast to the repository interface.
      CNHV2ClassFactory.CreateInstanceLic("VOYAGER2-LICENSE-KEY-PLACEHOLDER", ref _card);

      _repository = (ICNHV2Repository)_card;
      _repository.OpenRepository(_path);
    }
    public override void CloseCard()
    {
      // The base is closed first, then the repository reference is dropped. After this,
      // Synchronize fails until OpenCard is called again.
      base.CloseCard();
      _repository = null;
    }
    public override void SynchronizeTo(IRepository repository)
    {
      // Cannot sync one IXRAREXRepository to another IXRAREXRepository.
    }
    internal void Synchronize(ICNHV2Card card)
    {
      _repository.Synchronize(card);
    }
    internal void Synchronize(ICNHV2SetupCard card)
    {
      _repository.SynchronizeSetup(card);
    }
  }
}
