// Stand-in for System.Management (WMI), which Mono leaves unimplemented: only the members SystemInfo
// calls. The one class it knows is Win32_OperatingSystem, with TotalVisibleMemorySize (KiB) read from
// /proc/meminfo's MemTotal.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management {
	public class ManagementClass : IDisposable {
		readonly string path;

		public ManagementClass(string path) {
			this.path = path;
		}

		public ManagementObjectCollection GetInstances() {
			if (path != "Win32_OperatingSystem") {
				throw new NotSupportedException("The System.Management stand-in has no class " + path);
			}
			ManagementObject os = new ManagementObject();
			os.Properties["TotalVisibleMemorySize"] = MemTotal();
			return new ManagementObjectCollection(new[] { os });
		}

		/// <summary>The "MemTotal: N kB" line of /proc/meminfo.</summary>
		static ulong MemTotal() {
			string line = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
			return ulong.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
		}

		public void Dispose() {
		}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable {
		readonly IEnumerable<ManagementObject> objects;

		internal ManagementObjectCollection(IEnumerable<ManagementObject> objects) {
			this.objects = objects;
		}
		public IEnumerator GetEnumerator() {
			return objects.GetEnumerator();
		}
		public void Dispose() {
		}
	}

	public class ManagementObject : IDisposable {
		internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

		internal ManagementObject() {
		}
		public object this[string propertyName] {
			get { return Properties[propertyName]; }
		}
		public void Dispose() {
		}
	}
}
