// Stand-in for the XNA 4.0 ContentManager (Microsoft.Xna.Framework.Content), which can't be had here:
// there is no compiled content, so it makes only effects, each one an Effect of the stand-in (parameters
// that hold values, passes that do nothing), one per asset name.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content {
	public class ContentManager {
		readonly Dictionary<string, object> assets = new Dictionary<string, object>();

		public ContentManager(IServiceProvider serviceProvider, string rootDirectory) {
			ServiceProvider = serviceProvider;
			RootDirectory = rootDirectory;
		}
		public IServiceProvider ServiceProvider { get; private set; }
		public string RootDirectory { get; set; }

		/// <summary>Loading a name again gives the same object.</summary>
		public virtual T Load<T>(string assetName) {
			if (typeof(T) != typeof(Effect)) {
				throw new NotSupportedException("The XNA stand-in loads effects only: " + assetName);
			}
			object asset;
			if (!assets.TryGetValue(assetName, out asset)) {
				IGraphicsDeviceService service = (IGraphicsDeviceService)ServiceProvider.GetService(typeof(IGraphicsDeviceService));
				if (service == null) {
					throw new InvalidOperationException("No IGraphicsDeviceService is registered.");
				}
				assets[assetName] = asset = new Effect(service.GraphicsDevice);
			}
			return (T)asset;
		}
	}
}
