using System;
using System.ComponentModel;
using System.Linq;

namespace _232key_Pro {
	[TypeDescriptionProvider(typeof(ChangedEventsProvider))]
	public class PollingBindingDataSource : INotifyPropertyChanged {
		public string Name {
			get {
				// The hotkey text appears only when polling is enabled, a command is set and the
				// timer is used.
				if (Properties.Settings.Default.POLLINGENABLED && Properties.Settings.Default.COMMAND != null && Properties.Settings.Default.POLLINGUSETIMER) {
					return "Polling with " + CSRegisterHotkey.HotKeyRegister.KeydataToString(Properties.Settings.Default.HOTKEY);
				}
				return "Configure polling with hotkey";
			}
		}
		public void Refresh(object sender, EventArgs e) {
			// Only changes of the settings that Name reads re-raise it; event args that are not
			// PropertyChangedEventArgs give a null name and are ignored.
			if (new string[] { "POLLINGENABLED", "COMMAND", "POLLINGUSETIMER", "HOTKEY" }.Contains((e as PropertyChangedEventArgs)?.PropertyName)) {
				OnPropertyChanged("Name");
			}
		}
		public event PropertyChangedEventHandler? PropertyChanged;
		private void OnPropertyChanged(string? propertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
