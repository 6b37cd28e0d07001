/*
 * Wraps the shared MVVM Light messenger in typed static channels, so view models can send and
 * receive application messages without holding references to each other. Every channel class pairs
 * one private MessageTypes value, used as the messenger token, with one payload type. Its Send and
 * Register go through the private helpers to Messenger.Default. Delivery needs both the token and
 * the payload type argument to match, so a sender and its receivers must use the same channel
 * class. Request channels that can be vetoed first send a validation message and read
 * CallbackIsAllowed after the synchronous send returns. Only then do they broadcast the request
 * and any follow-up Event such as ProjectClosed or ProjectChanged.
 */
using System;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell
{
	/// <summary>The messages that are available in the Sytebex main project</summary>
	public static class Messages 
	{
		#region SendMessage

		/// <summary>
		/// Single publishing point for every channel; the MessageTypes value becomes the messenger
		/// token, and T is inferred from the argument's compile-time type.
		/// </summary>
		private static void SendMessage<T>(T message, MessageTypes type)
		{
			// MVVM Light runs matching handlers synchronously on the calling thread, so all
			// handlers have seen, and may have changed, the message object by the time this
			// returns. The CallbackIsAllowed checks in the Request channels depend on this.
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(message, type);
		}

		#endregion

		#region RegisterMessage

		/// <summary>
		/// A handler registered here receives only messages sent with the same token and exactly
		/// the same T, so an Action&lt;object&gt; would not receive a string sent on the same
		/// token.
		/// </summary>
		private static void RegisterMessage<T>(object recipient, MessageTypes type, Action<T> action)
		{
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Register(recipient, type, action);
		}

		#endregion

		#region UnregisterMessage

		private static void UnregisterMessage<T>(object recipient, MessageTypes type, Action<T> action)
		{
			// Removes only the registration whose recipient, token and handler match;
			// unregistering from a different channel leaves this one's handler in place.
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(recipient, type, action);
		}

		#endregion

		/// <summary>
		/// All available message types
		/// </summary>
		private enum MessageTypes
		{
			/// <summary>Indicates that project is loaded and set as current</summary>
			LoadCreateProject,
			/// <summary>Indicates that new project is requested</summary>
			CreateNewProject,
			/// <summary>Indicates that an existing project is requested</summary>
			OpenProject,
			/// <summary>Indicates that a project has changed and should be refreshed</summary>
			ProjectChanged,
			/// <summary>Requests an operation (cancel, start, pause, resume) on the async job manager</summary>
			AsyncJobManagerOperationRequest,
			/// <summary>Indicates that data load operation status has changed (started, completed and reset)</summary>
			DataLoadRequest,
			/// <summary>Project file loaded indicates that it does not match to the needed project version</summary>
			ProjectVersionMissmatch,
			/// <summary>Indicates that data on the current project has changed</summary>
			ProjectRefreshed,
			/// <summary>Indicates that project has been closed</summary>
			ProjectClosed,
			/// <summary>Indicates that project should be closed</summary>
			CloseProject,
			/// <summary>Indicates that the current projectmodel should be saved</summary>
			SaveProject,
			/// <summary>Indicates that program should be terminated</summary>
			ExitProgram,
			/// <summary>Indicates that the app navigation area has changed</summary>
			NavigationChange,
			/// <summary>Indicates that the import export navigation area has changed</summary>
			ImpExpNavigationChange,
			/// <summary>Indicates a cancelable navigation change, argument is bool to signal cancel</summary>
			BeforeNavigationChange,
			/// <summary>Indicates that the editor navigation area has changed</summary>
			EditorChange,
			/// <summary>Indicates a cancelable editor change, argument is bool to signal cancel</summary>
			BeforeEditorChange,
			/// <summary>Indicates that the project tree needs to Expand and Collapse.</summary>
			ExpandCollapseProjectTree,
			/// <summary>Indicates that the navigation tree node state has changed</summary>
			TreeNodeStateChange,
			/// <summary>Indicates that the import export wizard is opened and bears the actual navigation State</summary>
			ImpExpWizardOpened,
			/// <summary>Indicates that  CutCopyPasteProjectTreeItem needs to be done.</summary>
			CutCopyPasteProjectTreeItem,
			/// <summary>Indicates that system of measurment (metric or imperial) has changed</summary>
			UnitSystemChanged,
			/// <summary>Indicates that a setting in the settings table has changed</summary>
			SettingsElementChanged,
			/// <summary>
			/// Like the members above, these serve as tokens for the channel classes that name
			/// them.
			/// </summary>
			ProjectTreeChange,
			MeterTouTypesRefreshed,
			/// <summary>
			/// A token separates channels that share a payload type: DataGridRefresh and
			/// DataGridRefreshDataSource both carry DataGridRefreshMessage but reach different
			/// handlers because their tokens differ.
			/// </summary>
			DataGridRefresh,
			DataGridRefreshDataSource,
			UnitOfMeterTouTypeChanged,
			LocaleChanged,
			CreateReport,
			UpdateStatusBar,
			ReadLicense,
			RefreshRate,
			EditorNavigationStateChange,
			AppSettingsChangedMessage,
			NextTabPage,

			/// <summary>
			/// Tokens for the TuningUpdated, WeatherUpdated, ModificationUpdated and MeasureUpdated
			/// event channels.
			/// </summary>
			TuningUpdated,
			WeatherUpdated,
			ModificationUpdated,
			MeasureUpdated,

			ApplicationUpdateIsReady,

			/// <summary>Indecates that the alternative currency should be changed</summary>
			CurrencyChanged
		}

		#region sub classes dealing with messages 

		/// <summary>
		/// Channels whose messages ask a receiver to act. CloseProject, CreateNewProject,
		/// EditorChange, ExitProgram, NavigationChange and OpenProject do extra work in Send
		/// besides forwarding; the others publish the message unchanged.
		/// </summary>
		public static class Request
		{
			#region ClipboardProjectTreeItem
				
			/// <summary>
			/// Its token is CutCopyPasteProjectTreeItem, not a member named after this class.
			/// </summary>
			public static class ClipboardProjectTreeItem
			{
				private const MessageTypes InnerType = MessageTypes.CutCopyPasteProjectTreeItem;

				public static void Send(ClipboardTreeItemMessage msg)
				{
					SendMessage(msg, MessageTypes.CutCopyPasteProjectTreeItem);
				}

				public static void Register(object recipient, Action<ClipboardTreeItemMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.CutCopyPasteProjectTreeItem, action);
				}
			}
			
			#endregion

			#region CloseProject

			public static class CloseProject
			{
				private const MessageTypes InnerType = MessageTypes.CloseProject;

				/// <summary>
				/// There is no separate validation step here: the close handlers themselves receive
				/// the CallbackMessage and can stop the follow-up by leaving CallbackIsAllowed
				/// false.
				/// </summary>
				public static void Send(CallbackMessage msg)
				{
					SendMessage(msg, MessageTypes.CloseProject);
					// ProjectClosed is broadcast with an empty string only when CallbackIsAllowed
					// is true after every close handler has run.
					if (msg.CallbackIsAllowed)
						Event.ProjectClosed.Send("");
				}

				public static void Register(object recipient, Action<CallbackMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.CloseProject, action);
				}
			}
			
			#endregion
			
			#region CreateNewProject

			public static class CreateNewProject
			{
				private const MessageTypes InnerType = MessageTypes.CreateNewProject;

				/// <summary>
				/// Creates new project and sends message
				/// </summary>
				public static void Send(string newFileName)
				{
					// The file name reaches only the LoadCreateProject validators. The
					// CreateNewProject broadcast carries an empty string, so its receivers cannot
					// read the path from the message.
					var msg = new LoadCreateProjectMessage {IsNew = true, FilePath = newFileName};
					// Validators run before this call returns and can set CallbackIsAllowed to
					// false, which suppresses the CreateNewProject broadcast.
					Validation.LoadCreateProject.Send(msg);

					/* validate first */
					if (msg.CallbackIsAllowed)
						SendMessage("", MessageTypes.CreateNewProject);
				}

				/// <summary>
				/// Handlers receive the empty string sent above, not a file name.
				/// </summary>
				public static void Register(object recipient, Action<string> action)
				{
					RegisterMessage(recipient, MessageTypes.CreateNewProject, action);
				}
			}

			#endregion
			
			#region EditorChange

			/// <summary>
			/// Send from viewmodels to change the editor area
			/// </summary>
			public static class EditorChange
			{
				private const MessageTypes InnerType = MessageTypes.EditorChange;

				/// <summary>
				/// Request editor area change 
				/// </summary>
				public static void Send(EditorChangeMessage msg)
				{
					// BeforeEditorChange handlers receive the same EditorChangeMessage instance
					// first. If any of them leaves CallbackIsAllowed false, EditorChange receivers
					// never see the change.
					Validation.BeforeEditorChange.Send(msg);
					if (msg.CallbackIsAllowed)
						SendMessage(msg, MessageTypes.EditorChange);
				}

				public static void Register(object recipient, Action<EditorChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.EditorChange, action);
				}

				/// <summary>
				/// Pass the same recipient and action given to Register. EditorChange and
				/// AsyncJobManagerOperation are the only Request channels offering Unregister.
				/// </summary>
				public static void Unregister(object recipient, Action<EditorChangeMessage> action)
				{
					UnregisterMessage(recipient, MessageTypes.EditorChange, action);
				}
			}

			#endregion

			/// <summary>
			/// Plain forwarding channel: the message is published unchanged on its own token.
			/// </summary>
			public static class NextTabPage
			{
				private const MessageTypes InnerType = MessageTypes.NextTabPage;

				public static void Send(NextTabPageMessage msg)
				{
					SendMessage(msg, MessageTypes.NextTabPage);
				}

				public static void Register(object recipient, Action<NextTabPageMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.NextTabPage, action);
				}
			}

			/// <summary>
			/// Separate from EditorChange, so sending here runs no BeforeEditorChange validation.
			/// </summary>
			public static class EditorNavigationStateChange
			{
				private const MessageTypes InnerType = MessageTypes.EditorNavigationStateChange;

				public static void Send(EditorNavigationStateChangeMessage msg)
				{
					SendMessage(msg, MessageTypes.EditorNavigationStateChange);
				}

				public static void Register(object recipient, Action<EditorNavigationStateChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.EditorNavigationStateChange, action);
				}
			}

			#region ExitProgram

			public static class ExitProgram
			{
				private const MessageTypes InnerType = MessageTypes.ExitProgram;

				/// <summary>
				/// Same pattern as CloseProject: exit handlers can refuse through
				/// CallbackIsAllowed. When allowed, ProjectClosed is also broadcast, so
				/// project-closed listeners react to an exit as well.
				/// </summary>
				public static void Send(CallbackMessage msg)
				{
					SendMessage(msg, MessageTypes.ExitProgram);
					if (msg.CallbackIsAllowed)
						Event.ProjectClosed.Send("");
				}

				public static void Register(object recipient, Action<CallbackMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ExitProgram, action);
				}
			}
			
			#endregion

			#region ImpExpNavigationChange

			public static class ImpExpNavigationChange
			{
				private const MessageTypes InnerType = MessageTypes.ImpExpNavigationChange;

				/// <summary>
				/// Send from viewmodels to change the navigation area
				/// </summary>
				public static void Send(ImpExpNavigationState navigationState)
				{
					// Unlike NavigationChange, this sends the state directly with no before-change
					// validation.
					SendMessage(navigationState, MessageTypes.ImpExpNavigationChange);
				}

				/// <summary>
				/// Receive Navigation changes
				/// </summary>
				public static void Register(object recipient, Action<ImpExpNavigationState> action)
				{
					RegisterMessage(recipient, MessageTypes.ImpExpNavigationChange, action);
				}
			}
			
			#endregion

			#region NavigationChange

			/// <summary>
			/// Send from viewmodels to change the navigation area
			/// </summary>
			public static class NavigationChange
			{
				private const MessageTypes InnerType = MessageTypes.NavigationChange;

				/// <summary>
				/// Request Navigation change 
				/// </summary>
				public static void Send(NavigationChangeMessage msg)
				{
					// Validators get the whole NavigationChangeMessage and can veto through
					// CallbackIsAllowed.
					Validation.BeforeNavigationChange.Send(msg);
					// Only NewNavigationState is broadcast, not the wrapper. The messenger matches
					// on that property's compile-time type, so it must be SectionNavigationState
					// for the handlers registered below to receive it.
					if (msg.CallbackIsAllowed)
						SendMessage(msg.NewNavigationState, MessageTypes.NavigationChange);
				}

				/// <summary>
				/// Receive Navigation changes
				/// </summary>
				public static void Register(object recipient, Action<SectionNavigationState> action)
				{
					// Receivers get the new state itself, while Validation.BeforeNavigationChange
					// handlers get the full NavigationChangeMessage.
					RegisterMessage(recipient, MessageTypes.NavigationChange, action);
				}
			}
			
			#endregion
			
			#region OpenProject

			public static class OpenProject
			{
				private const MessageTypes InnerType = MessageTypes.OpenProject;

				public static void Send(OpenProjectMessage msg)
				{
					// Validators listen for LoadCreateProjectMessage, so the caller's path and
					// in-place flag are copied into a new one. IsNew false distinguishes opening
					// from CreateNewProject.
					var validationMsg = new LoadCreateProjectMessage {IsNew = false, FilePath = msg.PathToFile, IsOpenInPlace = msg.IsOpenInPlace};
					Validation.LoadCreateProject.Send(validationMsg);
					// Copies the verdict back so the caller can read msg.CallbackIsAllowed after
					// Send returns, whether or not the open went ahead.
					msg.CallbackIsAllowed = validationMsg.CallbackIsAllowed;
					if (validationMsg.CallbackIsAllowed)
					{
						// ProjectChanged goes out before the OpenProject request, so its listeners
						// run before the open handlers do.
						Event.ProjectChanged.Send("");
						SendMessage(msg, MessageTypes.OpenProject);
					}
					else
					{
						// On refusal the validators' reason and exception are copied onto the
						// caller's message, and OpenProject handlers are not called.
						msg.CallbackReasonWhyNot = validationMsg.CallbackReasonWhyNot;
						msg.CallbackException = validationMsg.CallbackException;

						// MessageData must be null or a ProjectVersionMissmatchMessage. Null skips
						// the mismatch event, and any other type makes this explicit cast throw
						// InvalidCastException.
						var versionMsg = (ProjectVersionMissmatchMessage)validationMsg.MessageData;
						if (versionMsg != null)
							Event.ProjectVersionMissmatch.Send(versionMsg);
					}
				}

				public static void Register(object recipient, Action<OpenProjectMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.OpenProject, action);
				}
			}
			
			#endregion

			#region SaveProject

			public static class SaveProject
			{
				private const MessageTypes InnerType = MessageTypes.SaveProject;

				public static void Send(SaveProjectMessage msg)
				{
					// Forwarded unchanged; any result a handler wants to report must be written
					// onto the message object.
					SendMessage(msg, MessageTypes.SaveProject);
				}

				public static void Register(object recipient, Action<SaveProjectMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.SaveProject, action);
				}
			}
			
			#endregion

			#region CreateReportRequest

			/// <summary>
			/// Its token is CreateReport.
			/// </summary>
			public static class CreateReportRequest
			{
				private const MessageTypes InnerType = MessageTypes.CreateReport;

				public static void Send(CreateReportMessage msg)
				{
					SendMessage(msg, MessageTypes.CreateReport);
				}

				public static void Register(object recipient, Action<CreateReportMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.CreateReport, action);
				}
			}
			
			#endregion

			#region StatusBar

			/// <summary>
			/// Its token is UpdateStatusBar.
			/// </summary>
			public static class SetStatusBarText
			{
				private const MessageTypes InnerType = MessageTypes.UpdateStatusBar;

				public static void Send(SetStatusBarTextMessage msg)
				{
					SendMessage(msg, MessageTypes.UpdateStatusBar);
				}

				public static void Register(object recipient, Action<SetStatusBarTextMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.UpdateStatusBar, action);
				}
			}
			
			#endregion

			#region Licensing

			/// <summary>
			/// Its token is ReadLicense.
			/// </summary>
			public static class RefreshLicenseToMainForm
			{
				private const MessageTypes InnerType = MessageTypes.ReadLicense;

				public static void Send(RefreshLicenseMessage msg)
				{
					SendMessage(msg, MessageTypes.ReadLicense);
				}

				public static void Register(object recipient, Action<RefreshLicenseMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ReadLicense, action);
				}

			}

			#endregion

			#region AsyncJobManager Operations

			public static class AsyncJobManagerOperation
			{
				/// <summary>
				/// The payload is the bare enum value, so handlers must register with
				/// Action&lt;AsyncJobManagerOperationKind&gt; to receive it.
				/// </summary>
				public enum AsyncJobManagerOperationKind
				{
					Cancel,
					Start,
					Pause,
					Resume
				}

				private const MessageTypes InnerType = MessageTypes.AsyncJobManagerOperationRequest;

				public static void Send(AsyncJobManagerOperationKind parameter)
				{
					SendMessage(parameter, MessageTypes.AsyncJobManagerOperationRequest);
				}

				public static void Register(object recipient, Action<AsyncJobManagerOperationKind> action)
				{
					RegisterMessage(recipient, MessageTypes.AsyncJobManagerOperationRequest, action);
				}

				/// <summary>
				/// Removes a handler added through Register on this channel; pass the same
				/// recipient and action.
				/// </summary>
				public static void Unregister(object recipient, Action<AsyncJobManagerOperationKind> action)
				{
					UnregisterMessage(recipient, MessageTypes.AsyncJobManagerOperationRequest, action);
				}
			}
			
			#endregion
		}

		/// <summary>
		/// Channels announcing that something has happened. Every one forwards its payload
		/// unchanged on its own token, with no validation step.
		/// </summary>
		public static class Event
		{
			#region DataGridRefreshMessage

			public static class DataGridRefresh
			{
				private const MessageTypes InnerType = MessageTypes.DataGridRefresh;

				public static void Send(DataGridRefreshMessage msg)
				{
					SendMessage(msg, MessageTypes.DataGridRefresh);
				}

				public static void Register(object recipient, Action<DataGridRefreshMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.DataGridRefresh, action);
				}
			}
			#endregion

			#region DataGridRefreshMessageDataSource

			/// <summary>
			/// Same payload type as DataGridRefresh but a different token, so a DataGridRefresh
			/// handler does not receive these and vice versa.
			/// </summary>
			public static class DataGridRefreshDataSource
			{
				private const MessageTypes InnerType = MessageTypes.DataGridRefreshDataSource;

				public static void Send(DataGridRefreshMessage msg)
				{
					SendMessage(msg, MessageTypes.DataGridRefreshDataSource);
				}

				public static void Register(object recipient, Action<DataGridRefreshMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.DataGridRefreshDataSource, action);
				}
			}
			#endregion

			#region RefreshRate

			/// <summary>
			/// The class is named RefreshRate but the payload type is RateRefreshMessage.
			/// </summary>
			public static class RefreshRate
			{
				private const MessageTypes InnerType = MessageTypes.RefreshRate;

				public static void Send(RateRefreshMessage msg)
				{
					SendMessage(msg, MessageTypes.RefreshRate);
				}

				public static void Register(object recipient, Action<RateRefreshMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.RefreshRate, action);
				}
			}
			#endregion

			#region DataRequest
			/// <summary>
			/// Its token is DataLoadRequest, and the payload is a DataRequestKind value rather than
			/// a message object.
			/// </summary>
			public static class DataRequest
			{
				public enum DataRequestKind
				{
					Started,
					Completed,
					Reset
				}

				private const MessageTypes InnerType = MessageTypes.DataLoadRequest;

				public static void Send(DataRequestKind parameter)
				{
					SendMessage(parameter, MessageTypes.DataLoadRequest);
				}

				public static void Register(object recipient, Action<DataRequestKind> action)
				{
					RegisterMessage(recipient, MessageTypes.DataLoadRequest, action);
				}

				/// <summary>
				/// Pass the recipient and action used in Register.
				/// </summary>
				public static void Unregister(object recipient, Action<DataRequestKind> action)
				{
					UnregisterMessage(recipient, MessageTypes.DataLoadRequest, action);
				}
			}

			#endregion

			#region ExpandCollapseProjectTree
			public static class ExpandCollapseProjectTree
			{
				private const MessageTypes InnerType = MessageTypes.ExpandCollapseProjectTree;

				public static void Send(ExpandCollpaseTreeMessage msg)
				{
					SendMessage(msg, MessageTypes.ExpandCollapseProjectTree);
				}

				public static void Register(object recipient, Action<ExpandCollpaseTreeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ExpandCollapseProjectTree, action);
				}
			}
			#endregion

			#region Import Export Wizard Opened

			/// <summary>
			/// Carries the same ImpExpNavigationState type as Request.ImpExpNavigationChange, but
			/// on its own token, so the two channels never cross.
			/// </summary>
			public static class ImpExpWizardOpened 
			{
				private const MessageTypes InnerType = MessageTypes.ImpExpWizardOpened;

				/// <summary>
				/// Send from viewmodels to inidcate the import export wizard is opened
				/// </summary>
				public static void Send(ImpExpNavigationState msg)
				{
					SendMessage(msg, MessageTypes.ImpExpWizardOpened);
				}
				/// <summary>
				/// Receive message about the fact the Import Export Wizard Open
				/// </summary>
				public static void Register(object recipient, Action<ImpExpNavigationState> action)
				{
					RegisterMessage(recipient, MessageTypes.ImpExpWizardOpened, action);
				}
			}

			#endregion

			#region MeterTouTypeRefreshed

			/// <summary>
			/// Registration must use exactly GridBindingList&lt;RecordViewModel&gt;; a handler for
			/// a base list type or interface would not match.
			/// </summary>
			public static class MeterTouTypesRefreshed 
			{
				private const MessageTypes InnerType = MessageTypes.MeterTouTypesRefreshed;

				/// <summary>
				/// Send from viewmodels to indicate the meter TOU types were refreshed
				/// </summary>
				public static void Send(GridBindingList<RecordViewModel> meterTouTypes)
				{
					SendMessage(meterTouTypes, MessageTypes.MeterTouTypesRefreshed);
				}
				/// <summary>
				/// Receive message about refreshed meter TOU types
				/// </summary>
				public static void Register(object recipient, Action<GridBindingList<RecordViewModel>> action)
				{
					RegisterMessage(recipient, MessageTypes.MeterTouTypesRefreshed, action);
				}
			}

			#endregion

			#region ProjectChanged
			/// <summary>
			/// Inidicates that project has a new projectmodel and should be refreshed
			/// </summary>
			public static class ProjectChanged
			{
				private const MessageTypes InnerType = MessageTypes.ProjectChanged;

				/// <summary>
				/// The string carries no information on this channel. OpenProject sends an empty
				/// string, and Register takes Action&lt;string&gt; so the types match.
				/// </summary>
				public static void Send(string dummy)
				{
					SendMessage(dummy, MessageTypes.ProjectChanged);
				}

				public static void Register(object recipient, Action<string> action)
				{
					RegisterMessage(recipient, MessageTypes.ProjectChanged, action);
				}
			}

			#endregion

			#region ProjectVersionMissmatch

			/// <summary>
			/// OpenProject sends this when validation refused the open and supplied a
			/// ProjectVersionMissmatchMessage in MessageData.
			/// </summary>
			public static class ProjectVersionMissmatch
			{
				private const MessageTypes InnerType = MessageTypes.ProjectVersionMissmatch;
				
				public static void Send(ProjectVersionMissmatchMessage msg)
				{
					SendMessage(msg, MessageTypes.ProjectVersionMissmatch);
				}

				public static void Register(object recipient, Action<ProjectVersionMissmatchMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ProjectVersionMissmatch, action);
				}
			} 
			#endregion

			#region ProjectClosed

			public static class ProjectClosed
			{
				private const MessageTypes InnerType = MessageTypes.ProjectClosed;

				/// <summary>
				/// Besides direct callers, CloseProject and ExitProgram send this with an empty
				/// string when their handlers allowed the operation.
				/// </summary>
				public static void Send(string dummy)
				{
					SendMessage(dummy, MessageTypes.ProjectClosed);
				}

				public static void Register(object recipient, Action<string> action)
				{
					RegisterMessage(recipient, MessageTypes.ProjectClosed, action);
				}
			}
			
			#endregion

			public static class ProjectTreeChange
			{
				private const MessageTypes InnerType = MessageTypes.ProjectTreeChange;

				public static void Send(ProjectTreeChangeMessage msg)
				{
					SendMessage(msg, MessageTypes.ProjectTreeChange);
				}

				public static void Register(object recipient, Action<ProjectTreeChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ProjectTreeChange, action);
				}

			}

			public static class SettingsElementChanged
			{
				private const MessageTypes InnerType = MessageTypes.SettingsElementChanged;

				public static void Send(SettingsElementChangedMessage msg)
				{
					SendMessage(msg, MessageTypes.SettingsElementChanged);
				}

				public static void Register(object recipient, Action<SettingsElementChangedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.SettingsElementChanged, action);
				}

			}

			/// <summary>
			/// Its token is AppSettingsChangedMessage, which shares its name with the payload type.
			/// </summary>
			public static class AppSettingsChanged
			{
				private const MessageTypes InnerType = MessageTypes.AppSettingsChangedMessage;

				public static void Send(AppSettingsChangedMessage msg)
				{
					SendMessage(msg, MessageTypes.AppSettingsChangedMessage);
				}

				public static void Register(object recipient, Action<AppSettingsChangedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.AppSettingsChangedMessage, action);
				}
			}

			public static class TreeNodeStateChange 
			{
				private const MessageTypes InnerType = MessageTypes.TreeNodeStateChange;

				public static void Send(TreeNodeStateChangeMessage msg)
				{
					SendMessage(msg, MessageTypes.TreeNodeStateChange);
				}

				public static void Register(object recipient, Action<TreeNodeStateChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.TreeNodeStateChange, action);
				}
			}
			public static class TuningUpdated
			{
				private const MessageTypes InnerType = MessageTypes.TuningUpdated;

				public static void Send(TuningUpdatedMessage msg)
				{
					SendMessage(msg, MessageTypes.TuningUpdated);
				}

				public static void Register(object recipient, Action<TuningUpdatedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.TuningUpdated, action);
				}

			}
			public static class WeatherUpdated
			{
				private const MessageTypes InnerType = MessageTypes.WeatherUpdated;

				public static void Send(WeatherUpdatedMessage msg)
				{
					SendMessage(msg, MessageTypes.WeatherUpdated);
				}

				public static void Register(object recipient, Action<WeatherUpdatedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.WeatherUpdated, action);
				}

			}
			public static class ModificationUpdated
			{
				private const MessageTypes InnerType = MessageTypes.ModificationUpdated;

				public static void Send(ModificationUpdatedMessage msg)
				{
					SendMessage(msg, MessageTypes.ModificationUpdated);
				}

				public static void Register(object recipient, Action<ModificationUpdatedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ModificationUpdated, action);
				}

			}
			public static class MeasureUpdated
			{
				private const MessageTypes InnerType = MessageTypes.MeasureUpdated;

				public static void Send(MeasureUpdatedMessage msg)
				{
					SendMessage(msg, MessageTypes.MeasureUpdated);
				}

				public static void Register(object recipient, Action<MeasureUpdatedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.MeasureUpdated, action);
				}

			}
			public static class UnitOfMeterTouTypeChanged
			{
				private const MessageTypes InnerType = MessageTypes.UnitOfMeterTouTypeChanged;

				public static void Send(UnitOfMeterTouTypeChangedMessage msg)
				{
					SendMessage(msg, MessageTypes.UnitOfMeterTouTypeChanged);
				}

				public static void Register(object recipient, Action<UnitOfMeterTouTypeChangedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.UnitOfMeterTouTypeChanged, action);
				}

			}

			#region UnitSystemChanged

			/// <summary>
			/// Plain forwarding channel for UnitSystemChangedMessage payloads.
			/// </summary>
			public static class UnitSystemChanged
			{
				private const MessageTypes InnerType = MessageTypes.UnitSystemChanged;

				public static void Send(UnitSystemChangedMessage msg)
				{
					SendMessage(msg, MessageTypes.UnitSystemChanged);
				}

				public static void Register(object recipient, Action<UnitSystemChangedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.UnitSystemChanged, action);
				}

			}
			#endregion
	

			#region ApplicationUpdateIsReady

			/// <summary>
			/// The payload type is ApplicationUpdateReadyMessage.
			/// </summary>
			public static class ApplicationUpdateIsReady
			{
				private const MessageTypes InnerType = MessageTypes.ApplicationUpdateIsReady;

				public static void Send(ApplicationUpdateReadyMessage msg)
				{
					SendMessage(msg, MessageTypes.ApplicationUpdateIsReady);
				}

				public static void Register(object recipient, Action<ApplicationUpdateReadyMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.ApplicationUpdateIsReady, action);
				}

			}
			#endregion
			
			#region CurrencyChanged

			/// <summary>
			/// Plain forwarding channel for CurrencyChangedMessage payloads.
			/// </summary>
			public static class CurrencyChanged
			{
				private const MessageTypes InnerType = MessageTypes.CurrencyChanged;
				
				public static void Send(CurrencyChangedMessage msg)
				{
					SendMessage(msg, MessageTypes.CurrencyChanged);
				}
				
				public static void Register(object recipient, Action<CurrencyChangedMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.CurrencyChanged, action);
				}
				
			}
			#endregion

		}

		/// <summary>Sub class for BeforeNavigationChange, BeforeEditorChange and LoadCreateProject</summary>
		public static class Validation
		{
			#region BeforeEditorChange

			/// <summary>
			/// Handlers here veto an editor change by leaving CallbackIsAllowed false on the shared
			/// message. Calling this Send directly only consults the validators and never triggers
			/// EditorChange.
			/// </summary>
			public static class BeforeEditorChange
			{
				private const MessageTypes InnerType = MessageTypes.BeforeEditorChange;

				public static void Send(EditorChangeMessage msg)
				{
					SendMessage(msg, MessageTypes.BeforeEditorChange);
				}

				public static void Register(object recipient, Action<EditorChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.BeforeEditorChange, action);
				}

				/// <summary>
				/// Pass the recipient and action given to Register.
				/// </summary>
				public static void Unregister(object recipient, Action<EditorChangeMessage> action)
				{
					UnregisterMessage(recipient, MessageTypes.BeforeEditorChange, action);
				}
			}
			
			#endregion

			#region BeforeNavigationChange

			/// <summary>
			/// Send from viewmodels to change the navigation area
			/// </summary>
			public static class BeforeNavigationChange
			{
				private const MessageTypes InnerType = MessageTypes.BeforeNavigationChange;

				/// <summary>
				/// Request Navigation change 
				/// </summary>
				public static void Send(NavigationChangeMessage msg)
				{
					// Sending here only runs the validators; Request.NavigationChange is the path
					// that also broadcasts the new state.
					SendMessage(msg, MessageTypes.BeforeNavigationChange);
				}

				/// <summary>
				/// Receive Navigation changes
				/// </summary>
				public static void Register(object recipient, Action<NavigationChangeMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.BeforeNavigationChange, action);
				}

				/// <summary>
				/// Pass the recipient and action given to Register.
				/// </summary>
				public static void Unregister(object recipient, Action<NavigationChangeMessage> action)
				{
					UnregisterMessage(recipient, MessageTypes.BeforeNavigationChange, action);
				}
			}
			
			#endregion

			#region LoadProject

			/// <summary>
			/// Used by CreateNewProject and OpenProject. Handlers can set CallbackIsAllowed,
			/// CallbackReasonWhyNot, CallbackException and MessageData, which OpenProject reads
			/// after the send returns. There is no Unregister on this channel.
			/// </summary>
			public static class LoadCreateProject
			{
				private const MessageTypes InnerType = MessageTypes.LoadCreateProject;

				public static void Send(LoadCreateProjectMessage msg)
				{
					SendMessage(msg, MessageTypes.LoadCreateProject);
				}

				public static void Register(object recipient, Action<LoadCreateProjectMessage> action)
				{
					RegisterMessage(recipient, MessageTypes.LoadCreateProject, action);
				}
			} 
			#endregion


		}

		#endregion
	}
}
