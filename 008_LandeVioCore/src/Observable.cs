using System.ComponentModel;

namespace LandeVio.Core
{
	/// <summary>
	/// Base class for objects that tell bindings when a property changes.
	/// </summary>
	public abstract class Observable : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
