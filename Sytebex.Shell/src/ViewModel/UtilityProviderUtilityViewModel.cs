 /*
  * Edits one link between a utility provider and a utility, on behalf of a parent
  * UtilityProviderViewModel. ReadData either adopts an existing entity or builds a new one for the
  * parent's provider, then caches that entity's provider and utility. After loading, any property
  * change marks this link dirty and also the parent through its SetDataDirty. Save copies the
  * cached values back into the entity and sends one save/update job to the server, but only when
  * something changed.
  */
 using System.Collections.Generic;
 using System.ComponentModel;
 using Sytebex.Data.Jobs;
 using Sytebex.Data.Model;
 using Sytebex.Shell.ViewModel.EditorBase;
 
 namespace Sytebex.Shell.ViewModel
 {
     public class UtilityProviderUtilityViewModel : BaseViewModel
     {
         #region Fields
         private long _utilityProviderUtilityId;
         private UtilityProviderViewModel _parentViewModel;
         private Data.Model.UtilityProviderUtility _utilityProviderUtility;
         private Data.Model.UtilityProvider _utilityProvider;
         private Data.Model.Utility _utility;
         /// <summary>
         /// Set by property changes and by loading a new record; while it is false, Save does
         /// nothing.
         /// </summary>
         private bool _isDirty;
         #endregion Fields
 
         #region Constructor
         public UtilityProviderUtilityViewModel(UtilityProviderViewModel parentViewModel)
         {
             _parentViewModel = parentViewModel;
             // Any property change raised through Set counts as an edit.
             PropertyChanged += Record_PropertyChanged;
         }
         #endregion Constructor
 
         #region Properties
         public Data.Model.UtilityProviderUtility UtilityProviderUtility
         {
             get { return _utilityProviderUtility; }
         }
 
         public Data.Model.UtilityProvider UtilityProvider
         {
             get { return _utilityProvider; }
             set { Set("UtilityProvider", ref _utilityProvider, value); }
         }
 
         public Utility Utility
         {
             get { return _utility; }
             set { Set("Utility", ref _utility, value); }
         }

         #endregion Properties
 
         #region SetDataDirty
         public void SetDataDirty()
         {
             _isDirty = true;
             _parentViewModel.SetDataDirty();
         }
         #endregion
 
         #region Public functions
         public void ReadData(long utilityProviderUtilityId, UtilityProviderUtility utilityProviderUtility = null, Utility utility=null)
         {
             // The handler is detached while loading and reattached at the end, so loading never
             // counts as an edit.
             PropertyChanged -= Record_PropertyChanged;
             _utilityProviderUtilityId = utilityProviderUtilityId;
             if (utilityProviderUtility != null)
             {
                 _utilityProviderUtility = utilityProviderUtility;
             }
             
             else
             {
                 // With no entity given, a new one is built from the parent's provider and the
                 // given utility.
                 CreateNewProviderUtility(utility);

             }
             // These values go straight into the fields rather than through the setters, so
             // loading raises no change notification.
             _utilityProvider = _utilityProviderUtility.UtilityProvider;
             _utility = _utilityProviderUtility.Utility;

             // An id of 0 means a new, unsaved link, so it starts dirty and also flags the parent.
             // Existing links start clean.
             if (_utilityProviderUtilityId == 0)
                 SetDataDirty();
             else
                 _isDirty = false;
             PropertyChanged += Record_PropertyChanged;
         }
 
 
         /// <summary>
         /// A new entity is built only when the parent already holds a provider.
         /// </summary>
         private void CreateNewProviderUtility(Utility utility)
         {
             if (_parentViewModel.UtilityProvider != null)
             {
                 _utilityProviderUtility = new UtilityProviderUtility
                 {
                     UtilityProvider = _parentViewModel.UtilityProvider,
                     Utility=utility
                 };
             }
         }
 
 
         /// <summary>
         /// Writes the edited provider and utility back into the entity just before it is sent.
         /// </summary>
         private void CollectRateValues()
         {
             if (_utilityProviderUtility != null)
             {
                 _utilityProviderUtility.UtilityProvider = UtilityProvider;
                 _utilityProviderUtility.Utility = Utility;
             }
         }
 
 
         public void Save()
         {
             // Nothing is sent when no entity is loaded or when it is unchanged.
             if (_utilityProviderUtility == null || !_isDirty)
                 return;

             CollectRateValues();

             // The link is sent as a single-job batch, separate from the parent's own batch.
             var saveJob = new SaveUpdateJob(_utilityProviderUtility);
             var jobs = new List<IJob> { saveJob };
             Application.DataEditor.SendJobsToServer(jobs);            
         }
         #endregion Public functions
 
         #region Eventhandlers
         private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
         {
             SetDataDirty();
         }
         #endregion
     }
 }
