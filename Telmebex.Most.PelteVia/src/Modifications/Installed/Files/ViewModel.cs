/*
 * A list of files whose Visible property collapses when the list is empty.
 */
using System.Collections.ObjectModel;
using System.Windows;


namespace Telmebex.Most.PelteVia.Modifications.Installed.Files
{
	public class ViewModel : ObservableCollection<Installed.File.ViewModel>
	{
		public Visibility Visible => Count > 0 ? Visibility.Visible : Visibility.Collapsed;

		/// <summary>
		/// Files added without an expected size get 0, so their Title shows only the actual size.
		/// </summary>
		public void Add(string name, long actualSize)
		{
			Add(name, 0, actualSize);
		}

		public void Add(string name, long expectedSize, long actualSize)
		{
			bool wasEmpty = Count == 0;
			base.Add(new File.ViewModel(name, new File.Size.ViewModel(expectedSize, actualSize)));
			// Visible is notified only on the empty-to-non-empty step here and on the
			// non-empty-to-empty step in ClearItems.
			if (wasEmpty)
			{
				NotifyVisibleChanged();
			}
		}

		protected override void ClearItems()
		{
			bool hadItems = Count > 0;
			base.ClearItems();
			if (hadItems)
			{
				NotifyVisibleChanged();
			}
		}

		protected void NotifyVisibleChanged()
		{
			OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Visible"));
		}
	}
}
