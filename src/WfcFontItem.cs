using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WowFontChanger
{
	/// <summary>
	/// One row of the font list. Enable and FontPath are also changed in code, so they tell the
	/// binding when they change.
	/// </summary>
	public class WfcFontItem : INotifyPropertyChanged
	{
		private bool _enable;
		private string? _fontPath;

		public string? Name { get; set; }

		public string? FontPath
		{
			get => _fontPath;
			set
			{
				_fontPath = value;
				OnPropertyChanged();
			}
		}

		public bool Enable
		{
			get => _enable;
			set
			{
				_enable = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler? PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
