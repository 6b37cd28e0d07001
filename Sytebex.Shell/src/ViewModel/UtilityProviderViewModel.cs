 /*
  * Edits a utility provider together with its list of linked utilities. ReadData refreshes the
  * selectable utilities from the cache and loads the provider by id, or by name when the id is 0,
  * creating an unsaved one if the name is not found. It then fills the bindable properties and
  * builds one child view model per link. Children report their edits through SetDataDirty, which
  * also flags the project. Save sends the queued deletes and the provider in one batch, saves each
  * child, and then reloads.
  */
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.Linq;
 using Sytebex.Data.Jobs;
 using Sytebex.Data.Model;
 using Sytebex.Shell.ViewModel.EditorBase;
 using Sytebex.UI.Infrastructure.Binding;
 
 namespace Sytebex.Shell.ViewModel
 {
     public class UtilityProviderViewModel : BaseViewModel
     {
         #region Fields
         private long _utilityProviderId;
         private Data.Model.UtilityProvider _utilityProvider;
         /// <summary>
         /// Holds entities taken out of the provider by RemoveUtility; each becomes a DeleteJob on
         /// the next Save.
         /// </summary>
         private IList<UtilityProviderUtility> _utilitiesToBeDeleted;
         private ExtendedBindingList<UtilityProviderUtilityViewModel> _utilities;
         private BindingList<Utility> _allUtilities;
         private string _name;
         private string _description;
         private string _officeAddress;
         private bool _isDirty;
         #endregion fields
 
         #region Constructor
         public UtilityProviderViewModel()
         {
             _allUtilities = new BindingList<Utility>();
             _utilities = new ExtendedBindingList<UtilityProviderUtilityViewModel>();
             _utilitiesToBeDeleted = new List<UtilityProviderUtility>();
             // The selectable list is filled from the cache only when the cache holds utilities;
             // otherwise it stays empty until ReadData.
             if (Shell.Utils.CacheManager.AllUtilities != null)
             {
                 var list = Shell.Utils.CacheManager.AllUtilities.ToList();
                 Shell.Utils.SmallUtils.ResetBinddingListWithOtherList(_allUtilities, list);
             }
         }
         #endregion Constructor
 
         #region Properties
         public Data.Model.UtilityProvider UtilityProvider
         {
             get { return _utilityProvider; }
         }
 
         public ExtendedBindingList<UtilityProviderUtilityViewModel> Utilities
         {
             get { return _utilities; }
         }
 
         public BindingList<Utility> AllUtilities
         {
             get { return _allUtilities; }
         }
 
         public string Name
         {
             get { return _name; }
             set { Set("Name", ref _name, value); }
         }
 
         public string Description
         {
             get { return _description; }
             set { Set("Description", ref _description, value); }
         }
 
         public string OfficeAddress
         {
             get { return _officeAddress; }
             set { Set("OfficeAddress", ref _officeAddress, value); }
         }
         
         #endregion Properties
 
         #region SetDataDirty
         public void SetDataDirty()
         {
             _isDirty = true;
             // Also flags the whole project as having unsaved changes, not just this provider.
             Application.Context.ProjectInfo.IsDirty = true;
         }
         #endregion SetDataDirty
 
         #region Public functions
         public void ReadData(long utilityProviderId, string name = "")
         {
             // Detached because the Name, Description and OfficeAddress assignments below go
             // through Set and would otherwise mark the provider dirty during loading.
             PropertyChanged -= Record_PropertyChanged;
             if (Shell.Utils.CacheManager.AllUtilities != null)
             {
                 var list = Shell.Utils.CacheManager.AllUtilities.ToList();
                 Shell.Utils.SmallUtils.ResetBinddingListWithOtherList(_allUtilities, list);
             }
             _utilityProviderId = utilityProviderId;
             GetUtilityProvider(name);
             Name = _utilityProvider.Name;
             Description = _utilityProvider.Description;
             OfficeAddress = _utilityProvider.OfficeAddress;
             // The child list is rebuilt from scratch. Each child is loaded with its existing
             // entity and nonzero id, so it starts clean.
             _utilities.Clear();
             foreach (var item in _utilityProvider.Utilities)
             {
                 var utilityProviderUtilityViewModel = new UtilityProviderUtilityViewModel(this);
                 utilityProviderUtilityViewModel.ReadData(item.Id, item);
                 _utilities.Add(utilityProviderUtilityViewModel);
             }
             // A provider with id 0 is new, so it starts dirty and will be sent on Save.
             _isDirty = _utilityProviderId == 0;
             PropertyChanged += Record_PropertyChanged;
         }
 
         private void GetUtilityProvider(string name)
         {
             // A nonzero id is looked up directly. With id 0, the name is looked up instead, and
             // if nothing matches, a new provider carrying that name is created in memory only.
             if (_utilityProviderId != 0)
             {
                 _utilityProvider = Application.DataReader.GetUtilityProviderById(_utilityProviderId);
             }
             else
             {
                 _utilityProvider = Application.DataReader.GetUtilityProviderByName(name);
                 if (_utilityProvider == null)
                 {
                     CreateNewUtilityProvider(name);
                 }
             }
         }
 
         private void CreateNewUtilityProvider(string name)
         {
             _utilityProvider = new UtilityProvider { Name = name };
         }
 
         public void AddNewUtility(Utility utility=null)
         {
             // Adds nothing when a child already holds a utility equal to the given one, so the
             // same utility is never listed twice.
             if (_utilities.Where(x => x.Utility.Equals(utility)).FirstOrDefault()!=null)
             {
                 return;
             }
             var utilityViewModel = new UtilityProviderUtilityViewModel(this);
             // Id 0 makes the child build a new entity and mark both itself and this provider
             // dirty.
             utilityViewModel.ReadData(0, null, utility);
             _utilities.Add(utilityViewModel);
         }
 
         public void RemoveUtility(int position)
         {
             // The grid position is mapped to the provider's entity by matching the link's Id.
             var utilityproviderUtilityId = _utilities[position].UtilityProviderUtility.Id;
             var accountUtility = _utilityProvider.Utilities.Where(x => x.Id == utilityproviderUtilityId).FirstOrDefault();
             // The entity is queued for deletion before it is removed from the provider, so the
             // server delete happens on Save.
             _utilitiesToBeDeleted.Add(accountUtility);
             _utilityProvider.Utilities.Remove(accountUtility);
             _utilities.RemoveAt(position);
         }
 
 
         public void Refresh()
         {
             // A new provider has no id to reload by, so it is left as it is.
             if (_utilityProviderId == 0)
                 return;
             ReadData(_utilityProviderId);
         }
 
         public void Save()
         {
             // Child edits reach this flag through SetDataDirty, so a change to a link alone is
             // enough to pass this check.
             if (_utilityProvider == null || !_isDirty)
                 return;
 
             CollectRateValues();
 
             // Delete jobs go into the batch ahead of the provider's save/update job.
             var jobs = new List<IJob>();
             foreach (var sitegroupSiteToBeDeleted in _utilitiesToBeDeleted)
             {
                 jobs.Add(new DeleteJob(sitegroupSiteToBeDeleted));
             }
             jobs.Add(new SaveUpdateJob(_utilityProvider));
             Application.DataEditor.SendJobsToServer(jobs);
 
             if (_utilities != null)
             {
                 // Each child sends its own job after the provider batch and only if that child is
                 // dirty.
                 foreach (var utilityProviderUtilityViewModel in _utilities)
                 {
                     utilityProviderUtilityViewModel.Save();
                 }
             }
             _isDirty = false;
             // Reloads saved providers from the server, which rebuilds the child list with fresh
             // entities.
             Refresh();
         }
 
         /// <summary>
         /// Copies the bindable properties back into the entity before it is sent.
         /// </summary>
         private void CollectRateValues()
         {
             if (_utilityProvider != null)
             {
                 _utilityProvider.Name = Name;
                 _utilityProvider.Description = Description;
                 _utilityProvider.OfficeAddress = OfficeAddress;
             }
         }
         #endregion Public functions
 
         #region Eventhandlers
         private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
         {
             SetDataDirty();
         }
         #endregion Eventhandlers
     }
 }
