/*
 * Name describes where the script comes from, read from the USEFILE and FILE settings each time.
 * Refresh raises the change only when one of those two settings changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace _232key_Pro {
	[TypeDescriptionProvider(typeof(ChangedEventsProvider))]
	public class FileBindingDataSource : INotifyPropertyChanged {
		public string Name {
			get {
				if (!Properties.Settings.Default.USEFILE) {
					return "Using the script from the Script tab";
				}
				// FILE matters only while USEFILE is set.
				if (string.IsNullOrEmpty(Properties.Settings.Default.FILE)) {
					return "Choose a script file or edit script";
				}
				// Only the file name is shown, so "/home/u/scale.cs" gives "Script file scale.cs".
				return "Script file " + Path.GetFileName(Properties.Settings.Default.FILE);
			}
		}
		public void Refresh(object sender, EventArgs e) {
			if (new string[] { "USEFILE", "FILE" }.Contains((e as PropertyChangedEventArgs)?.PropertyName)) {
				OnPropertyChanged("Name");
			}
		}
		public event PropertyChangedEventHandler? PropertyChanged;
		private void OnPropertyChanged(string? propertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
