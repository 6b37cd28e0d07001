/*
 * Edits a rate group in a view whose layout and controls come from the designer partial: a name
 * box, utility and utility-provider drop-downs, and read-only grids of rates and variable charges.
 * The constructor creates a RateGroupViewModel and binds controls to it; EditorChangeTask then
 * loads a group by id and refreshes the columns, check box and provider prompt that depend on the
 * loaded data. Adding, editing or cloning rows first saves the view model and then asks other
 * parts of the shell, through the Event and Request channels, to open or select the child entity.
 * Changing the utility sends delete jobs for rate items the new utility does not allow, and
 * editing the provider box can open a dialog that creates or updates a provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using static Sytebex.Shell.Messages;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Data;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
    public partial class RateGroupView : BaseView
    {
        /// <summary>
        /// The order matters: the grids and editors must exist before BindToViewModel, and
        /// ViewModel must be created before binding reads its lists and properties.
        /// </summary>
        public RateGroupView()
        {
            EditorType = EditorNavigationState.RateGroup;
            InitializeComponent();

            ViewModel = new RateGroupViewModel();

            BindToViewModel();

            // The settings handler is registered for later changes and also called once with null,
            // which it ignores, so the current mouse-wheel setting applies at once.
            Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            AppSettingsChangedTask(null);

            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        /// <summary>
        /// Re-applies the admin-only editing state whenever the user's access level changes.
        /// </summary>
        void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            _utility.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _utilityProvider.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        /// <summary>
        /// The consumption and demand columns appear only if at least one rate has a non-empty
        /// value for them; the two effective-date columns appear only when the project baseline
        /// method is PreRetrofit.
        /// </summary>
        void SetRateColumnsVisibility()
        {
            _consumtionRate.Visible = ViewModel.Rates.Any(x => !String.IsNullOrEmpty(x.ConsumptionRate));
            _demandRate.Visible = ViewModel.Rates.Any(x => !String.IsNullOrEmpty(x.DemandRate));

            _effectiveDateCol.Visible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;
            _effectiveToCol.Visible = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;
        } // SetRateColumnsVisibility

        /// <summary>
        /// A group with any variable charges forces the box on and locks it, so the charges panel
        /// cannot be hidden while charges exist; with none, the box is unchecked and the user may
        /// turn it on.
        /// </summary>
        void SetHasVarChargesCheckBox()
        {
            bool hasVarCharges = ViewModel.VariableCharges.Count > 0;

            varChargesCheckBox.Checked = hasVarCharges;
            varChargesCheckBox.Enabled = (!hasVarCharges);
        }

        /// <summary>
        /// Messages for other entity types are ignored. Data is read before the provider prompt,
        /// column visibility and check box are refreshed, because each of those reads the loaded
        /// lists.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if(msg.EntityType != typeof(RateGroup)) return;

            SetEditingEnabled();

            ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);

            SetProviderPromptControl();
            SetRateColumnsVisibility();
            SetHasVarChargesCheckBox();

            // For a newly created group the project tree is told to add a node under the given
            // parent, labelled like the header label.
            if(msg.IsCreateNew)
            {
                Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(
                    ViewModel.RateGroup.Id,
                    typeof(RateGroup),
                    Strings.RateGroup + ": " + ViewModel.Name,
                    msg.ParentEntityId,
                    msg.ParentEntityType,
                    this));
            }

            Request.SetStatusBarText.Send(new SetStatusBarTextMessage { StatusText = String.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Measure, ViewModel.RateGroup.Name, msg.ElapsedSeconds) });
        } // EditorChangeTask

        /// <summary>
        /// Only administrators can change the name, utility and provider, or add, edit, clone and
        /// remove rates and variable charges; all other users get read-only editors and disabled
        /// buttons.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool isAdmin = AuthContext.IsAdministrator;

            _name.ReadOnly = !isAdmin;
            _utility.ReadOnly = !isAdmin;
            _utilityProvider.ReadOnly = !isAdmin;

            _addRate.Enabled = isAdmin;
            _editRate.Enabled = isAdmin;
            _buttonCloneRate.Enabled = isAdmin;
            _removeRate.Enabled = isAdmin;

            _addVarCharge.Enabled = isAdmin;
            _editVarCharge.Enabled = isAdmin;
            _removeVarCharge.Enabled = isAdmin;
        } /// SetEditingEnabled

        public RateGroupViewModel ViewModel { get; private set; }

        /// <summary>
        /// The name binding updates on each property change, so every keystroke reaches the view
        /// model and fires PropertyChanged.
        /// </summary>
        void BindToViewModel()
        {
            _name.DataBindings.Add("EditValue", ViewModel, "Name",
                false, DataSourceUpdateMode.OnPropertyChanged);

            _utilityProvider.BindComboBox(ViewModel, ViewModel.UtilityProviders, "UtilityProvider");

            _utility.BindComboBox(ViewModel, ViewModel.AllUtilities, "Utility");

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            _ratesGrid.DataSource = ViewModel.Rates;
            _varChargesGrid.DataSource = ViewModel.VariableCharges;
        } // BindToViewModel

        /// <summary>
        /// Any property change marks the view model dirty; a Name change also rewrites the header
        /// label and renames the group's node in the project tree.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("Name"))
            {
                _labelName.Text = Strings.RateGroup + ": " + ViewModel.Name;

                Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(
                ViewModel.RateGroup.Id,
                typeof(RateGroup),
                Strings.RateGroup + ": " + ViewModel.Name,
                this));
            }

            ViewModel.SetDataDirty();
        } // ViewModel_PropertyChanged

        /// <summary>
        /// Pending group edits are saved before the new-rate editor is requested with this group as
        /// parent.
        /// </summary>
        void _addRate_Click(object sender, EventArgs e)
        {
            ViewModel.Save();

            Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(Rate),
                IsCreateNew = true,
                ParentEntityId = ViewModel.RateGroup.Id,
                ParentEntityType = typeof(RateGroup)
            });
        }

        /// <summary>
        /// Only the first selected row is used, and its row handle is used as an index into
        /// ViewModel.Rates. After removal the optional rate columns are recomputed, since the
        /// removed rate may have been the only one with a consumption or demand value.
        /// </summary>
        void _removeRate_Click(object sender, EventArgs e)
        {
            if(_ratesGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = this._ratesGridView.GetSelectedRows();

                if(XtraMessageBox.Show(Strings.ResourceManager.GetString("ConfirmToDelete") + " " + Strings.ResourceManager.GetString("Rate") + " '" + ViewModel.Rates[selectedRows[0]].Name + "'?",
                                       Strings.ResourceManager.GetString("Dialog_ConfirmDelete"),
                                       MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ViewModel.RemoveRate(selectedRows[0]);
                    SetRateColumnsVisibility();
                    _ratesGrid.Refresh();
                }
            }
        }

        void _editRate_Click(object sender, EventArgs e)
        {
            EditRate();
        }

        /// <summary>
        /// Editing is done by saving the group and then selecting the rate's node in the project
        /// tree, leaving it to the tree to open the rate editor; with no selection nothing is saved
        /// or sent.
        /// </summary>
        void EditRate()
        {
            if(_ratesGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = this._ratesGridView.GetSelectedRows();

                // Save changes to RateGroup
                ViewModel.Save();

                Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(ViewModel.Rates[selectedRows[0]].Id, typeof(Rate), this));
            }
        }

        void _ratesGridView_DoubleClick(object sender, EventArgs e)
        {
            EditRate();
        }

        /// <summary>
        /// Same flow as adding a rate, but opens the editor for a new VariableCharge.
        /// </summary>
        void _addVarCharge_Click(object sender, EventArgs e)
        {
            ViewModel.Save();

            Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = typeof(VariableCharge),
                IsCreateNew = true,
                ParentEntityId = ViewModel.RateGroup.Id,
                ParentEntityType = typeof(RateGroup)
            });
        }

        void _editVarCharge_Click(object sender, EventArgs e)
        {
            EditVarCharge();
        }

        void _varChargesGridView_DoubleClick(object sender, EventArgs e)
        {
            EditVarCharge();
        }

        /// <summary>
        /// Mirrors EditRate for variable charges, using the first selected row as an index into
        /// ViewModel.VariableCharges.
        /// </summary>
        void EditVarCharge()
        {
            if(_varChargesGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = this._varChargesGridView.GetSelectedRows();

                // Save changes to RateGroup
                ViewModel.Save();

                Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(ViewModel.VariableCharges[selectedRows[0]].Id, typeof(VariableCharge), this));
            }
        }

        /// <summary>
        /// The check box is refreshed even when nothing was removed or the user answered No;
        /// removing the last charge unlocks and unchecks it, which hides the charges panel through
        /// CheckedChanged.
        /// </summary>
        void _removeVarCharge_Click(object sender, EventArgs e)
        {
            if(_varChargesGridView.SelectedRowsCount > 0)
            {
                int[] selectedRows = this._varChargesGridView.GetSelectedRows();

                if(XtraMessageBox.Show(Strings.ResourceManager.GetString("ConfirmToDelete")  + " " + Strings.ResourceManager.GetString("VariableCharge") + " '" + ViewModel.VariableCharges[selectedRows[0]].Name + "'?",
                                       Strings.ResourceManager.GetString("Dialog_ConfirmDelete"),
                                       MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ViewModel.RemoveVariableCharge(selectedRows[0]);
                    _varChargesGrid.Refresh();
                }
            }

            SetHasVarChargesCheckBox();
        }

        /// <summary>
        /// Toggling the box reuses the resize handler to show or hide the variable-charges tab and
        /// resize the rates tab.
        /// </summary>
        void varChargesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            panelDetails_Resize(sender, e);
        }

        /// <summary>
        /// When checked, the panel is split in two with a two-pixel gap: for a height of 401,
        /// newHeight is 200, the rates tab gets height 199, and the charges tab starts at 201 with
        /// height 199. When unchecked, the rates tab takes the full height.
        /// </summary>
        void panelDetails_Resize(object sender, EventArgs e)
        {
            if(varChargesCheckBox.Checked)
            {
                int newHeight = panelDetails.Height/2;

                xtraTabRates.Height = newHeight - 1;
                xtraTabVarCharges.Top = newHeight + 1;
                xtraTabVarCharges.Height = newHeight - 1;
                xtraTabVarCharges.Visible = true;
            }
            else
            {
                xtraTabVarCharges.Visible = false;
                xtraTabRates.Height = panelDetails.Height;
            }
        } // panelDetails_Resize

        /// <summary>
        /// The drop-down shows between 1 and 15 rows: 0 utilities gives 1 row, 7 gives 7, and 40
        /// gives 15.
        /// </summary>
        void _utility_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            _utility.Properties.DropDownRows = Math.Max(1, Math.Min(ViewModel.AllUtilities.Count, 15));
        } // _utility_ListChanged

        /// <summary>
        /// Uses the same 1 to 15 row clamp, and refreshes the prompt because an empty provider list
        /// changes its text.
        /// </summary>
        void _utilityProvider_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            _utilityProvider.Properties.DropDownRows = Math.Max(1, Math.Min(ViewModel.UtilityProviders.Count, 15));

            SetProviderPromptControl();
        }

        /// <summary>
        /// Returns null for an empty name without showing a dialog. The existing provider's id goes
        /// to the dialog only when the current value is a provider whose Id is not -1 and whose
        /// name equals the typed text; otherwise id 0 is passed. On OK the provider list is
        /// reloaded and the saved provider is looked up by id; on any other result the current edit
        /// value is returned if it is a provider, else null.
        /// </summary>
        UtilityProvider CreateOrUpdteUtilityProvider(string providerName)
        {
            if(providerName == String.Empty)
            {
                return null;
            }

            Utility utility = (Utility) _utility.EditValue;
            UtilityProvider utilityProvider = null;
            long utilityProviderId = 0;

            if(_utilityProvider.EditValue.GetType() == typeof(UtilityProvider))
            {
                utilityProvider = (UtilityProvider) _utilityProvider.EditValue;
            }

            if(utilityProvider != null && utilityProvider.Id != -1 && providerName == utilityProvider.Name)
            {
                utilityProviderId = utilityProvider.Id;
            }

            UtilityProviderForm providerForm = new UtilityProviderForm(utilityProviderId, providerName, utility);
            var winFormsMainForm = Application.WinFormsContainer.MainForm;

            providerForm.SetDesktopLocation(winFormsMainForm.Location.X, winFormsMainForm.Location.Y);
            providerForm.StartPosition = FormStartPosition.CenterParent;

            if(providerForm.ShowDialog(winFormsMainForm) == DialogResult.OK)
            {
                ViewModel.RefreshUtilityProviders();
                utilityProviderId = providerForm.ViewModel.UtilityProvider.Id;
                utilityProvider = ViewModel.UtilityProviders.Where(x => x.Id == utilityProviderId).FirstOrDefault();
            }

            return utilityProvider;
        } // CreateOrUpdteuUtilityProvider

        /// <summary>
        /// A typed name that is not in the list goes through the provider dialog. Only a result
        /// with a positive Id marks the value as handled, with the display text set to that
        /// provider's name; otherwise the editor's default handling applies.
        /// </summary>
        void _utilityProvider_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            string utilityProviderName = e.DisplayValue.ToString();

            if(utilityProviderName == string.Empty) return;

            UtilityProvider utilityProvider = CreateOrUpdteUtilityProvider(utilityProviderName);

            if(utilityProvider != null && utilityProvider.Id > 0)
            {
                e.DisplayValue = utilityProvider.Name;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clicking the prompt moves focus into the provider box, which hides the prompt through
        /// the Enter handler.
        /// </summary>
        void labelNewProviderPrompt_Click(object sender, EventArgs e)
        {
            ActiveControl = _utilityProvider;
        }

        void _utilityProvider_Enter(object sender, EventArgs e)
        {
            labelNewProviderPrompt.Visible = false;
        }

        /// <summary>
        /// Nothing is done until the view model has a dummy provider. Clearing the text selects the
        /// dummy provider; text that differs from the current provider's name opens the dialog, and
        /// the box then shows the result's name or is cleared when the result's Id is not positive.
        /// </summary>
        void _utilityProvider_Leave(object sender, EventArgs e)
        {
            if(ViewModel?.DummyUtilityProvider == null) return;

            string oldUtilityProviderName = String.Empty;

            if(_utilityProvider.EditValue.GetType() == typeof(UtilityProvider))
            {
                oldUtilityProviderName = (_utilityProvider.EditValue as UtilityProvider).Name;
            }

            if(_utilityProvider.Text == string.Empty)
            {
                _utilityProvider.EditValue = ViewModel.DummyUtilityProvider;
            }
            else
            if(_utilityProvider.Text != oldUtilityProviderName)
            {
                UtilityProvider utilityProvider = CreateOrUpdteUtilityProvider(_utilityProvider.Text);

                if(utilityProvider != null)
                {
                    _utilityProvider.EditValue = utilityProvider;

                    if(utilityProvider.Id > 0)
                    {
                        _utilityProvider.Text = utilityProvider.Name;
                    }
                    else
                    {
                        _utilityProvider.Text = string.Empty;
                    }
                }
            }

            SetProviderPromptControl();
        }

        /// <summary>
        /// When there are no providers the prompt asks for a new name; otherwise, when the box is
        /// empty, it asks to select one. It is hidden only when providers exist and the box has
        /// text.
        /// </summary>
        void SetProviderPromptControl()
        {
            bool showUtilityProviderPrompt = ((ViewModel.UtilityProviders.Count == 0) || (_utilityProvider.Text == string.Empty));

            if(showUtilityProviderPrompt && ViewModel.UtilityProviders.Count == 0)
            {
                labelNewProviderPrompt.Text = Strings.EnterUtilityProviderName;
                labelNewProviderPrompt.ToolTip  = Strings.EnterUtilityProviderNameTip;
            }
            else
            if(showUtilityProviderPrompt && _utilityProvider.Text == string.Empty)
            {
                labelNewProviderPrompt.Text = Strings.SelectUtilityProvider;
                labelNewProviderPrompt.ToolTip  = Strings.SelectUtilityProviderTip;
            }

            labelNewProviderPrompt.Visible = (showUtilityProviderPrompt);
        }



        /// <summary>
        /// For each demand item of each rate in the group, a high-priority delete job is sent, the
        /// tree node is removed under the rate, and the project is marked dirty.
        /// </summary>
        void DeleteRateDemandItems()
        {
            foreach(Rate rate in ViewModel.RateGroup.Rates)
            {
                foreach(RateDemandItem item in rate.RateDemandItems)
                {
                    long id = item.Id;

                    Application.DataEditor.SendJobsToServer(new List<IJob> { new DeleteJob(item, PriorityType.High) });

                    Event.ProjectTreeChange.Send(
                        ProjectTreeChangeMessage.MakeDeleteNodeMessage(id,
                                                                       typeof(RateDemandItem),
                                                                       rate));

                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Same deletion pattern as demand items, but the project is marked dirty once per rate
        /// after its inner loop, including rates with no items.
        /// </summary>
        void DeleteRateMaxMinMonthlyItems()
        {
            foreach(Rate rate in ViewModel.RateGroup.Rates)
            {
                foreach(RateMaxMinMonthlyItem item in rate.RateMaxMinMonthlyItems)
                {
                    long id = item.Id;

                    Application.DataEditor.SendJobsToServer(new List<IJob> { new DeleteJob(item, PriorityType.High) });

                    // One tree delete message is sent per max/min monthly item, after its delete
                    // job is queued. It uses the item's own id.
                    Event.ProjectTreeChange.Send(
                        ProjectTreeChangeMessage.MakeDeleteNodeMessage(id,
                                                                       typeof(RateMaxMinMonthlyItem),
                                                                       rate));
                }

                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        /// <summary>
        /// Each rate has at most one power-factor item; rates without one are skipped.
        /// </summary>
        void DeleteRatePFItems()
        {
            foreach(Rate rate in ViewModel.RateGroup.Rates)
            {
                if(rate.RatePowerFactorItem != null)
                {
                    long id = rate.RatePowerFactorItem.Id;

                    Application.DataEditor.SendJobsToServer(new List<IJob> { new DeleteJob(rate.RatePowerFactorItem, PriorityType.High) });

                    Event.ProjectTreeChange.Send(
                        ProjectTreeChangeMessage.MakeDeleteNodeMessage(id,
                                                                       typeof(RatePowerFactorItem),
                                                                       rate));

                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Each item kind is deleted when the utility disallows complicated rates or the specific
        /// feature. For example, a utility with AllowComplicated true, AllowDemand false and the
        /// other two true deletes only demand items.
        /// </summary>
        void ApplyUtilityOptions()
        {
            if(!ViewModel.Utility.AllowComplicated || !ViewModel.Utility.AllowDemand)
            {
                DeleteRateDemandItems();
            }

            if(!ViewModel.Utility.AllowComplicated || !ViewModel.Utility.AllowMaxMinMonthly)
            {
                DeleteRateMaxMinMonthlyItems();
            }

            if(!ViewModel.Utility.AllowComplicated || !ViewModel.Utility.AllowPowerFactor)
            {
                DeleteRatePFItems();
            }
        } // ApplyUtilityOptions

        /// <summary>
        /// Returns early until the view model has a dummy provider, and ignores edit values that
        /// are not a Utility. The new utility is stored and disallowed rate items are deleted
        /// before providers are reloaded for it.
        /// </summary>
        void _utility_EditValueChanged(object sender, EventArgs e)
        {
            if(ViewModel?.DummyUtilityProvider == null) return;

            if(_utility.EditValue.GetType() == typeof(Utility))
            {
                ViewModel.Utility = _utility.EditValue as Utility;
                ApplyUtilityOptions();
            }
            else
            {
                return;
            }

            // Force grid to display Utility Provider "None", if the current provider is not valid for the Utility
            ViewModel.RefreshUtilityProviders();

            // A provider that is not in the reloaded list, or a value that is not a provider, is
            // replaced by the dummy provider.
            if(_utilityProvider.EditValue.GetType() == typeof(UtilityProvider))
            {
                UtilityProvider utilityProvider = _utilityProvider.EditValue as UtilityProvider;

                if(ViewModel.UtilityProviders.IndexOf(utilityProvider) < 0)
                {
                    ViewModel.UtilityProvider = ViewModel.DummyUtilityProvider;
                }
            }
            else
            {
                ViewModel.UtilityProvider = ViewModel.DummyUtilityProvider;
            }

            SetProviderPromptControl();
        } // _utility_EditValueChanged

        /// <summary>
        /// Confirmation is asked only when both old and new values are Utility objects and differ,
        /// so the first selection while loading does not prompt; answering anything but Yes cancels
        /// the change, and the deletions in ApplyUtilityOptions do not run.
        /// </summary>
        private void _utility_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if(!(e.OldValue?.GetType() == typeof(Utility) && e.NewValue?.GetType() == typeof(Utility))) return;

            if(e.NewValue.Equals(e.OldValue)) return;

            if(XtraMessageBox.Show(Strings.UtilityChangeWarning,
                                   "Warning",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        } // _utility_EditValueChanging

        /// <summary>
        /// The group is saved even when no row is selected; the first selected rate is cloned by
        /// its Id through the view model.
        /// </summary>
        private void _buttonCloneRate_Click(object sender, EventArgs e)
        {
            ViewModel.Save();

            if(_ratesGridView.SelectedRowsCount > 0)
            {
                var selectedRows = _ratesGridView.GetSelectedRows();

                ViewModel.CloneRate(ViewModel.Rates[selectedRows[0]].Id);
            }
        }
    }
}
