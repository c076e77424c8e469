/*
 * Exposes a read-only Name that describes the chosen device and its connection, built from the
 * settings on each read. Refresh raises PropertyChanged("Name") only for the five settings that
 * Name reads. If e is not a PropertyChangedEventArgs, nothing is raised.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DraroNex;

namespace _232key_Pro {
	[TypeDescriptionProvider(typeof(ChangedEventsProvider))]
	public class DeviceBindingDataSource : INotifyPropertyChanged {
		public string Name {
			get {
				// The same words that StartLogging logs when it connects.
				string port = Properties.Settings.Default.USECOM
					? Properties.Settings.Default.COMPORT
					: Properties.Settings.Default.IPADDRESS + ":" + Properties.Settings.Default.IPPORT;
				return Device.ByName(Properties.Settings.Default.DEVICE).Display + " on " + port;
			}
		}
		public void Refresh(object sender, EventArgs e) {
			if (new string[] { "DEVICE", "USECOM", "COMPORT", "IPADDRESS", "IPPORT" }.Contains((e as PropertyChangedEventArgs)?.PropertyName)) {
				OnPropertyChanged("Name");
			}
		}
		public event PropertyChangedEventHandler? PropertyChanged;
		private void OnPropertyChanged(string? propertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
