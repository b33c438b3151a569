using System;
using System.Globalization;
using System.Threading;

namespace Pellera
{
	/// <summary>
	/// Gives the main thread and every worker thread the UI language chosen in Settings.Language.
	/// An empty language keeps the language the program started with.
	/// </summary>
	class ThreadManager
	{
		static ThreadManager singleton = new ThreadManager();
		public static ThreadManager Get { get { return singleton; } }

		readonly CultureInfo initialCulture = Thread.CurrentThread.CurrentUICulture;
		CultureInfo culture;

		CultureInfo Culture { get { return culture ?? initialCulture; } }

		// Runs on the main thread at start and after the settings change.
		public void OnChangeSettings()
		{
			string language = Settings.Get.Language;
			culture = string.IsNullOrEmpty(language) ? null : new CultureInfo(language);
			Thread.CurrentThread.CurrentUICulture = Culture;
		}

		// For a thread the program creates itself, before Start; it must not keep the program alive.
		public void Setup(Thread thread)
		{
			thread.CurrentUICulture = Culture;
			thread.IsBackground = true;
		}

		// Raised by the thread pools on their new worker thread.
		public void OnStarted(object sender, EventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = Culture;
		}
	}
}
