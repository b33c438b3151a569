/*
 * Tracks how long the program has been in use and whether that exceeds AppInfo.TestDays. Init must
 * run first: it takes the earliest of three recorded start times, from the data folder's creation
 * time, an 8-byte temp file and an encoded value in the settings. It then writes the chosen start
 * and the current time back, and sets IsCrack when a stored value fails its checks or the last
 * saved time is an hour or more ahead of now. ElapsedMinutes measures up to the moment of Init,
 * not the current time.
 */
namespace BELLERO {
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;

	internal class PeriodManager {
		public static PeriodManager singleton = new PeriodManager();
		public static PeriodManager Get { get { return singleton; } }

		protected bool init;
		protected bool crack;
		public bool IsCrack { get { return this.crack; } }

		/// <summary>
		/// Both times default to MinValue, so ElapsedMinutes is 0 until Init runs.
		/// </summary>
		protected DateTime startTime = DateTime.MinValue;
		protected DateTime initTime;

		public bool IsElapsed {
			get {
				// Any failed check counts as elapsed, whatever the stored times say.
				if(this.crack) {
					return true;
				}
				int days = AppInfo.TestDays;
				// The limit is in minutes: 30 days gives 43200.
				double eleBorder = ((double)days * 24.0 * 60.0);
				double ele = this.ElapsedMinutes;
				return (ele > eleBorder);
			}
		}

		public double ElapsedMinutes {
			get {
				// A start at or after initTime, such as one in the future, counts as no time used
				// instead of a negative amount.
				if(startTime >= initTime) {
					return 0; 
				}

				return (initTime - startTime).TotalMinutes;
			}
		}

		public string CalcRemainText() {
			int days = AppInfo.TestDays;
			double eleBorder = ((double)days * 24.0 * 60.0);
			double ele = this.ElapsedMinutes;
			if(ele > eleBorder) {
				// Null means the period is already over.
				return null;
			}

			// The remaining minutes are truncated and split into parts. For example, 3000 gives 2
			// days (2880), then 120 minutes, which is 2 hours and 0 minutes.
			int srest = (int)(eleBorder - ele);

			int remDays = srest / (24 * 60);
			srest -= remDays * 60 * 24;

			int remHours = srest / 60;

			int remMinutes = srest % 60;

			StringBuilder sb = new StringBuilder();
			// Day and hour parts that are zero are left out, but the minutes part is always
			// written.
			if(remDays > 0) {
				sb.Append(remDays);
				sb.Append(Properties.Resources.StringRemainDays);
			}

			if(remHours > 0) {
				sb.Append(remHours);
				sb.Append(Properties.Resources.StringRemainHours);
			}

			sb.Append(remMinutes);
			sb.Append(Properties.Resources.StringRemainMinutes);

			return sb.ToString();
		}

		public void Init(IPeriodSetting setting) {
			this.init = true;
			this.initTime = DateTime.UtcNow;
			DateTime de = FromDirectory(AppInfo.DataPath);
			DateTime dt = LoadFromTemp();
			// M0 and M1 hold the recorded start and its hash; M2 and M3 hold the time of the last
			// save. A pair that fails its checks sets crack through the ref and gives MinValue.
			DateTime s01 = FromSetting(ref this.crack, setting.M0, setting.M1);
			DateTime s23 = FromSetting(ref this.crack, setting.M2, setting.M3);
			// A last saved time 60 minutes or more later than now sets crack. Smaller differences
			// are tolerated.
			if(this.initTime < s23) {
				if((s23 - this.initTime).TotalMinutes >= 60.0) {
					this.crack = true;
				}
			}

			// Starting from MaxValue lets the first source that is present win the Min chain.
			// MinValue entries mark missing or rejected sources and are skipped.
			this.startTime = DateTime.MaxValue;

			if(de != DateTime.MinValue) {
				this.startTime = DateTimeUtil.Min(this.startTime, de);
			}

			if(s01 != DateTime.MinValue) {
				this.startTime = DateTimeUtil.Min(this.startTime, s01);
			}

			if(dt != DateTime.MinValue) {
				this.startTime = DateTimeUtil.Min(this.startTime, dt);
			}

			// When no source gave a time, this run becomes the start.
			if(this.startTime == DateTime.MaxValue) {
				this.startTime = DateTime.UtcNow;
			}


			// Both pairs are rewritten on every Init: the chosen start is re-encoded, and the end
			// gets the current time for the next Init to compare against.
			this.SetSettingStart(setting);

			this.SetSettingEnd(setting);

			// The temp file is written whenever its value differs from the chosen start, which
			// includes when it was missing.
			if(this.startTime != dt) {
				SaveToTemp(this.startTime);
			}
		}

		public void SetSettingStart(IPeriodSetting setting) {
			string m0;
			// EncodeSetting returns the encoded date and passes the hash out. Because the locals
			// are named the other way round, M0 gets the date and M1 the hash, matching
			// FromSetting's argument order.
			string m1 = EncodeSetting(out m0, this.startTime);
			setting.M0 = m1;
			setting.M1 = m0;
		}

		public void SetSettingEnd(IPeriodSetting setting) {
			string m2;
			string m3 = EncodeSetting(out m2, DateTime.UtcNow);
			setting.M2 = m3;
			setting.M3 = m2;
		}

		/// <summary>
		/// XORs fixed positions in place, so running it twice restores the input and the same
		/// routine both encodes and decodes. The array needs at least 8 bytes.
		/// </summary>
		static void EncodeDecode(byte[] bytes) {
			bytes[0] ^= 56;
			bytes[1] ^= 73;
			bytes[3] ^= 242;
			bytes[7] ^= 17;
		}

		/// <summary>
		/// The MD5 hash is taken over the plain ToBinary bytes before the XOR, and the result is
		/// written by BitConverter as dash-separated hex.
		/// </summary>
		static string EncodeSetting(out string hash, DateTime dt) {
			byte[] bytes = BitConverter.GetBytes(dt.ToBinary());

			using(MD5 mh = MD5.Create()) {
				byte[] mhb = mh.ComputeHash(bytes);
				hash = Convert.ToBase64String(mhb);
			}

			EncodeDecode(bytes);
			return BitConverter.ToString(bytes);
		}

		/// <summary>
		/// Reverses EncodeSetting. Empty text means no record and isn't flagged, but text that
		/// BitUtil.FromString rejects, a length other than 8, or a hash mismatch all set crack.
		/// </summary>
		static DateTime FromSetting(ref bool crack, string dateEnc, string hash) {
			if(String.IsNullOrEmpty(dateEnc)) {
				return DateTime.MinValue;
			}

			byte[] dbin;
			try {
				dbin = BitUtil.FromString(dateEnc);
				if(dbin.Length != 8) {
					crack = true;
					return DateTime.MinValue;
				}
			}catch {
				crack = true;
				return DateTime.MinValue;
			}

			EncodeDecode(dbin);

			using(MD5 mh = MD5.Create()) {
				byte[] mhb = mh.ComputeHash(dbin);
				string mhs = Convert.ToBase64String(mhb);
				if(hash != mhs) {
					crack = true;
					return DateTime.MinValue;
				}
			}

			long dl = BitConverter.ToInt64(dbin, 0);
			return DateTime.FromBinary(dl);
		}

		DateTime FromDirectory(string path) {
			try {
				DirectoryInfo di = new DirectoryInfo(path);
				return di.CreationTimeUtc;
			}catch {
				// Any exception gives MinValue, which Init treats as no record.
				return DateTime.MinValue;
			}
		}

		static string CalcTempPath() {
			string tmpDir = Path.GetTempPath();
			if(String.IsNullOrEmpty(tmpDir)) {
				return null;
			}

			// The name depends only on AppInfo.UniqueText, so every run reads and writes the same
			// file.
			string tmpFile = "_tmp_" + AppInfo.UniqueText;
			return PathUtil.Append(tmpDir, tmpFile);
		}

		static void SaveToTemp(DateTime dt) {
			try {
				string path = CalcTempPath();
				if(path == null) {
					return;
				}

				// Stored as the raw 8 ToBinary bytes, with none of the XOR or hash used for the
				// settings.
				byte[] bytes = BitConverter.GetBytes(dt.ToBinary());
				File.WriteAllBytes(path, bytes);
			}catch {
			}
		}

		static DateTime LoadFromTemp() {
			try {
				string path = CalcTempPath();
				if(path == null) {
					return DateTime.MinValue;
				}

				if(!File.Exists(path)) {
					return DateTime.MinValue;
				}

				FileInfo fi = new FileInfo(path);
				// Any length other than 8 bytes is ignored instead of setting crack.
				if(fi.Length != 8) {
					return DateTime.MinValue;
				}

				byte[] bytes = File.ReadAllBytes(path);
				long dl = BitConverter.ToInt64(bytes, 0);
				return DateTime.FromBinary(dl);
			}catch {
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Calls, including evaluation of their arguments, are removed unless PERIOD_LOG is
		/// defined.
		/// </summary>
		[Conditional("PERIOD_LOG")]
		protected void PeriodPuts(string str) {
			Log.Puts(str);
		}
	}
}
