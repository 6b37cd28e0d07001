/*
 * View model that exposes a bindable list of tree items plus level and caption settings, and
 * raises PropertyChanged when they change. Replacing Items hooks the new list's ListChanged event,
 * so edits inside the list are also reported as an "Items" change.
 */
using CyriRel.UI.Controls;
using System.ComponentModel;

namespace CyriRel.UI.ViewModel
{
	public class ItemSelectorViewModel : INotifyPropertyChanged
	{
		private BindingList<ITreeListItem> mItems;
		private string[] mCaptions;
		private int mSelectedItemsLevel = 2;
		private int mMaxLevels = 3;

		public ItemSelectorViewModel()
		{
			Items = new BindingList<ITreeListItem>();
		}

		public int MaxCheckedItems { get; set; }
		public bool AutoCheckNewItems { get; set; }
		public event PropertyChangedEventHandler PropertyChanged;
		public virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null) { handler(this, new PropertyChangedEventArgs(propertyName)); }
		}

		private void Items_ListChanged(object sender, ListChangedEventArgs e)
		{
			OnPropertyChanged("Items");
		}
		/// <summary>
		/// Returns an empty string when Captions is null or too short; for example, two captions
		/// make Caption3 return "".
		/// </summary>
		private string GetCaption(int xIndex)
		{
			if (Captions == null || Captions.Length <= xIndex) { return ""; }
			return Captions[xIndex];
		}

		public BindingList<ITreeListItem> Items
		{
			get { return this.mItems; }
			set
			{
				if (this.mItems != value)
				{
					this.mItems = null;
					this.mItems = value;
					// The assigned list must be non-null, since its ListChanged event is
					// subscribed right away.
					this.mItems.ListChanged += Items_ListChanged;
					this.OnPropertyChanged("Items");
				}
			}
		}

		public int SelectedItemsLevel
		{
			get { return mSelectedItemsLevel; }
			set
			{
				// Values outside 0–4, and the current value, are ignored without a notification.
				if (value >= 0 && value <= 4 && mSelectedItemsLevel != value)
				{
					mSelectedItemsLevel = value;
					this.OnPropertyChanged("SelectedItemsLevel");
				}
			}
		}
		public int MaxLevels
		{
			get { return mMaxLevels; }
			set
			{
				// Accepts 1–4; unlike SelectedItemsLevel, it notifies even when the value is
				// unchanged.
				if (value >= 1 && value <= 4)
				{
					mMaxLevels = value;
					this.OnPropertyChanged("MaxLevels");
				}
			}

		}
		public string[] Captions
		{
			get { return mCaptions; }
			set
			{
				mCaptions = value;
				this.OnPropertyChanged("ListTitles");
			}
		}
		public string Caption1 { get { return GetCaption(0); } }
		public string Caption2 { get { return GetCaption(1); } }
		public string Caption3 { get { return GetCaption(2); } }
		public string Caption4 { get { return GetCaption(3); } }

	}
}
