/*
 * Describes one computer in the profile: name, host, port, uplink name, processor count and screen
 * set. A new instance starts from the local machine. When a config is loaded, it then takes the
 * uplink name and incoming port from that config's "Remote" set. GenerateInnerSpaceSettings turns
 * the values into a settings set, filling blanks with defaults. The OnImported overloads add an
 * imported computer to the profile and show a conflict dialog on each name clash until it is
 * settled.
 */
using System;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
	public class Computer : INamed,IImportable
	{
		public Computer()
		{
			Name = System.Environment.MachineName;
			Port = 10101; //Same as default InnerSpace port
			ProcessorCount = System.Environment.ProcessorCount;
			ScreenSet = new UserScreenSet(System.Windows.Forms.Screen.AllScreens);
			
			
			if (Program.InnerSpaceConfig != null) { //Attempt to import the ISUpdater detected local settings
				Set remote = Program.InnerSpaceConfig.FindSet("Remote");
				if (remote != null) {
					Setting setting = remote.FindSetting("Name");
					if (setting != null) {
						UplinkName = setting.Value;
					}
					setting = remote.FindSetting("Incoming Port");
					
					ushort result = 0;
					// A missing or unparsable value, including one above 65535, keeps the port at
					// 10101.
					if (setting != null && ushort.TryParse(setting.Value, out result)) {
						Port = result;
					}
				}
			}
		}

		public Computer(Computer copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(Computer copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			Name = copyfrom.Name;
			Host = copyfrom.Host;
			Port = copyfrom.Port;
			UplinkName = copyfrom.UplinkName;
			ProcessorCount = copyfrom.ProcessorCount;
			ScreenSet = new UserScreenSet(copyfrom.ScreenSet);
		}

		public string Name { get; set; }

		public string Host { get; set; }

		public ushort Port { get; set; }

		public string UplinkName { get; set; }
		
		public int ProcessorCount { get; set; }
		
		public UserScreenSet ScreenSet { get; set; }
		
		public bool IsLocal {
			get {
				// The comparison ignores case, so "PC1" matches a machine named "pc1"; Host plays
				// no part.
				if (System.Environment.MachineName.Equals(Name, StringComparison.InvariantCultureIgnoreCase)) {
					return true;
				}
				return false;
			}
		}

		
		
		/// <summary>
		/// Blank values get defaults: an empty Host or UplinkName falls back to Name, and Port 0
		/// becomes 10101. For example, Name PC1 with no Host or UplinkName gives Host PC1 and
		/// Uplink Name PC1.
		/// </summary>
		public Set GenerateInnerSpaceSettings()
		{
			Set remote = new Set(Name);
			
			if (string.IsNullOrEmpty(Host)) {
				remote.Add(new Setting("Host", Name));
			} else {
				remote.Add(new Setting("Host", Host));
			}
			
			if (Port == 0) {
				remote.Add(new Setting("Port", 10101));
			} else {
				remote.Add(new Setting("Port", Port));
			}
			
			if (string.IsNullOrEmpty(UplinkName)) {
				remote.Add(new Setting("Uplink Name", Name));
			} else {
				remote.Add(new Setting("Uplink Name", UplinkName));
			}
			
			return remote;
		}
		
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Returns the computer that ends up in the profile: this object when added, the existing
		/// one when replaced, or null when skipped or stopped. stop is set only for Stop. Rename
		/// loops back to check the new name for another clash.
		/// </summary>
		public Computer OnImported(out bool stop)
		{
			stop = false;
			
			// Stop mechanism is to avoid infinite loop if
			// forms are being cancelled more than once
			// for the same Name (shouldn't happen)
			while (true) {
				Computer conflict = Program.ToolkitProfile.FindComputer(Name);
				if (conflict == null) {
					// No name conflict. just add us to the profile and move on
					Program.ToolkitProfile.Computers.Add(this);
					return this;
				} else {
					using (ISBoxer_Toolkit.Forms.ImportConflict f = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.Computer,Name)) {
					f.ShowDialog();
					switch (f.Resolution) {
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
							Name = f.NewName;
							break;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
							// Replace overwrites the existing entry in place, so anything holding
							// that object sees the imported values; this instance itself is not
							// added.
							conflict.Copy(this);
							return conflict;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
							return null;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
							stop = true;
							return null;
					}
					}
				}
			}
			
		}

		/// <summary>
		/// Same flow as the overload above, but it only reports whether importing should go on; it
		/// returns false only for Stop.
		/// </summary>
		public bool OnImported()
		{
			// Stop mechanism is to avoid infinite loop if
			// forms are being cancelled more than once
			// for the same Name (shouldn't happen)
			while (true) {
				Computer conflict = Program.ToolkitProfile.FindComputer(Name);
				if (conflict == null) {
					// No name conflict. just add us to the profile and move on
					Program.ToolkitProfile.Computers.Add(this);
					return true;
				} else {
					using (ISBoxer_Toolkit.Forms.ImportConflict f = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.Computer,Name)) {
					f.ShowDialog();
					switch (f.Resolution) {
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
							Name = f.NewName;
							break;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
							conflict.Copy(this);
							return true;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
							return true;
						case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
							return false;
					}
					}
				}
			}
		}
	}
}
