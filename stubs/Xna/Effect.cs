// Stand-in for XNA 4.0 effects (Microsoft.Xna.Framework.Graphics), which can't be had here: there is no
// shader runtime, so an effect only holds the parameter values set on it, and its passes apply as no-ops.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics {
	public class Effect : GraphicsResource {
		internal Effect(GraphicsDevice graphicsDevice) {
			GraphicsDevice = graphicsDevice;
			Parameters = new EffectParameterCollection();
			CurrentTechnique = new EffectTechnique();
		}
		public EffectParameterCollection Parameters { get; private set; }
		public EffectTechnique CurrentTechnique { get; private set; }
	}

	/// <summary>Holds a parameter for any name asked for.</summary>
	public class EffectParameterCollection {
		readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();
		internal EffectParameterCollection() {
		}
		public EffectParameter this[string name] {
			get {
				EffectParameter p;
				if (!parameters.TryGetValue(name, out p)) {
					parameters[name] = p = new EffectParameter();
				}
				return p;
			}
		}
	}

	public class EffectParameter {
		internal object Value;
		internal EffectParameter() {
		}
		public void SetValue(bool value) { Value = value; }
		public void SetValue(int value) { Value = value; }
		public void SetValue(float value) { Value = value; }
		public void SetValue(Vector2 value) { Value = value; }
		public void SetValue(Matrix value) { Value = value; }
		public void SetValue(Texture value) { Value = value; }
	}

	public class EffectTechnique {
		internal EffectTechnique() {
			Passes = new EffectPassCollection();
		}
		public EffectPassCollection Passes { get; private set; }
	}

	/// <summary>Holds a pass for any index asked for.</summary>
	public class EffectPassCollection {
		static readonly EffectPass pass = new EffectPass();
		internal EffectPassCollection() {
		}
		public EffectPass this[int index] { get { return pass; } }
	}

	public class EffectPass {
		internal EffectPass() {
		}
		/// <summary>Does nothing: the stand-in has no shaders, so draws keep their plain colours.</summary>
		public void Apply() {
		}
	}
}
