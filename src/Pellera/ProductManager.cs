using System;
using BELLERO;

namespace Pellera
{
	/// <summary>
	/// The licence gate of the extended features. They are allowed while the product is registered
	/// (RegistManager) or its trial period is still running (PeriodManager; a tampered stamp counts
	/// as elapsed). Nothing else opens them.
	/// </summary>
	class ProductManager
	{
		static ProductManager singleton = new ProductManager();
		public static ProductManager Get { get { return singleton; } }

		// Raised after a registration, so menus and setters can enable the features again.
		public event EventHandler Changed;

		public void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}

		protected bool CanExtended()
		{
			return RegistManager.Get.Registered || !PeriodManager.Get.IsElapsed;
		}

		public bool CanActionPeriod() { return CanExtended(); }
		public bool CanAdvancedLayoutMotion() { return CanExtended(); }
		public bool CanContextMenu() { return CanExtended(); }
		public bool CanDesign() { return CanExtended(); }
		public bool CanMargin() { return CanExtended(); }
		public bool CanMaxHistory() { return CanExtended(); }
		public bool CanOptimize() { return CanExtended(); }

		// The link to the registration dialog stays until the product is registered.
		public bool ShowAd()
		{
			return !RegistManager.Get.Registered;
		}
	}
}
