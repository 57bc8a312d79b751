using System.ComponentModel;

namespace Telmebex.Most.Background
{
	/// <summary>
	/// Progress of a download: how much is done, and whether the work is held up (an error or a
	/// wait that the user must see).
	/// </summary>
	public class Model : INotifyPropertyChanged
	{
		private double progress;
		private bool isProlonged;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Percent, from 0 to 100.
		/// </summary>
		public double Progress
		{
			get { return progress; }
			set { Set(ref progress, value, nameof(Progress)); }
		}

		public bool IsProlonged
		{
			get { return isProlonged; }
			set { Set(ref isProlonged, value, nameof(IsProlonged)); }
		}

		private void Set<T>(ref T field, T value, string name)
		{
			if (!Equals(field, value))
			{
				field = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
