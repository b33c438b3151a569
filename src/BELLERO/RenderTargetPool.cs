/*
 * Keeps reusable XNA render targets, indexed by caller-chosen ids, in one shared pool. Prepare
 * returns the cached target for an id while it still matches the device's back buffer; otherwise
 * it disposes the target and stores a freshly cloned one.
 */
namespace BELLERO {
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public class RenderTargetPool {
	private static RenderTargetPool singleton = new RenderTargetPool();

	protected System.Collections.Generic.List<RenderTarget2D> targets;

	public static RenderTargetPool Get { get { return singleton; } }

	public RenderTargetPool() {
		targets = new System.Collections.Generic.List<RenderTarget2D>();
	}

	public RenderTarget2D Prepare(GraphicsDevice gd, int id) {
		// Pads the list with nulls so the requested id can be indexed.
		while (id >= targets.Count) {
			targets.Add(null);
		}
		if (targets[id] != null) {
			PresentationParameters pp = gd.PresentationParameters;
			// Reuse requires intact content and matching size, display format, depth-stencil
			// format and multisample count; any mismatch, e.g. after the back buffer is resized,
			// forces recreation.
			if (targets[id].IsContentLost == false &&
				targets[id].Width == pp.BackBufferWidth &&
				targets[id].Height == pp.BackBufferHeight &&
				targets[id].Format == gd.DisplayMode.Format &&
				targets[id].DepthStencilFormat == pp.DepthStencilFormat &&
				targets[id].MultiSampleCount == pp.MultiSampleCount) {
				return targets[id];
			} else {
				targets[id].Dispose();
				targets[id] = null;
			}
		}
		// The new target is stored so later calls with the same id can reuse it.
		targets[id] = XnaUtil.CloneRenderTarget(gd, false);
		return targets[id];
	}
}
}
