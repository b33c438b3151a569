/*
 * Turns an effect menu choice into a new set of effect flags. DoImpl reads
 * Settings.Get.EffectType, works out the new flags for Type, and passes them with sender to
 * SettingsManager. The filter choices and the invert choices each form a group: the group's mask
 * bits are cleared before one member is set. Level, mono, invert color, spotlight and color
 * balance toggle on a normal click, and a right click forces them on. The static helpers build the
 * radio items for the filter and invert submenus.
 */
using System;
using System.Windows.Forms;
using BELLERO;

// ☆☆

namespace Pellera {
	internal class EffectCommand : Command {
		public EffectMenuType Type;

		// ========

		public EffectCommand(Control parent, EffectMenuType type)
			: base(parent) {
			Type = type;
		}

		public override void DoImpl(bool exec) {
			if (!exec) {
				return;
			}

			EffectType sourceType = Settings.Get.EffectType;
			EffectType destType;

			switch (Type) {
				case EffectMenuType.FilterNone: {
						// Clearing the FilterMask bits turns filtering off and leaves all other
						// effect bits as they were.
						destType = sourceType & ~EffectType.FilterMask;
					}
					break;
				case EffectMenuType.Unsharp: {
						destType = (sourceType & ~EffectType.FilterMask) | EffectType.Unsharp;
					}
					break;
				case EffectMenuType.Mosaic: {
						destType = (sourceType & ~EffectType.FilterMask) | EffectType.Mosaic;
					}
					break;

				case EffectMenuType.Level: {
						destType = InvertOrSet(sourceType, EffectType.Level, IsRClicked);
					}
					break;
				case EffectMenuType.Mono: {
						destType = InvertOrSet(sourceType, EffectType.Mono, IsRClicked);
					}
					break;
				case EffectMenuType.InvertColor: {
						destType = InvertOrSet(sourceType, EffectType.InvertColor, IsRClicked);
					}
					break;

				case EffectMenuType.InvertNone: {
						destType = sourceType & ~EffectType.InvertMask;
					}
					break;
				case EffectMenuType.InvertX: {
						destType = (sourceType & ~EffectType.InvertMask) | EffectType.InvertX;
					}
					break;
				case EffectMenuType.InvertY: {
						destType = (sourceType & ~EffectType.InvertMask) | EffectType.InvertY;
					}
					break;
				case EffectMenuType.InvertXY: {
						destType = sourceType | EffectType.InvertX | EffectType.InvertY;
					}
					break;

				case EffectMenuType.Spotlight: {
						destType = InvertOrSet(sourceType, EffectType.Spotlight, IsRClicked);
					}
					break;
				case EffectMenuType.ColorBalance: {
						destType = InvertOrSet(sourceType, EffectType.ColorBalance, IsRClicked);
					}
					break;

				// Any menu type not listed returns without saving anything.
				default: {
						return;
					}
			}

			SettingsManager.Get.SetEffectType(destType, sender);
		}

		/// <summary>
		/// With _set true, OR forces the flag on; otherwise XOR flips it. For example, if Mono is
		/// already on, a left click turns it off and a right click leaves it on.
		/// </summary>
		protected static EffectType InvertOrSet(
						EffectType type, EffectType typeSet, bool _set) {
			if (_set) {
				return type | typeSet;
			} else {
				return type ^ typeSet;
			}
		}

		// ========

		public static ToolStripRadioButtonMenuItem[] CreateFilterMenu() {
			// Every item is 232 by 22 pixels, with one radio item per string in array order.
			int width = 232;
			int height = 22;

			string[] strs = { Properties.Resources.StringFilterNone,
								Properties.Resources.StringFilterUnsharp,
								Properties.Resources.StringFilterMosaic };

			return MenuUtil.CreateToolStripRadioButtonMenuItems(width, height, strs);
		}

		/// <summary>
		/// Same item size as the filter menu, with four items from none to both axes.
		/// </summary>
		public static ToolStripRadioButtonMenuItem[] CreateInvertMenu() {
			int width = 232;
			int height = 22;

			string[] strs = { Properties.Resources.StringInvertNone,
								Properties.Resources.StringInvertX,
								Properties.Resources.StringInvertY,
								Properties.Resources.StringInvertXY };

			return MenuUtil.CreateToolStripRadioButtonMenuItems(width, height, strs);
		}
	}
}
