// Stand-in for the host's PaintDotNet API (namespace PaintDotNet.Effects): the host is not on
// these machines, so this holds just the members that the plug-in and the example call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
	[Flags]
	public enum EffectFlags
	{
		None = 0,
		Configurable = 1
	}

	public static class SubmenuNames
	{
		public const string Render = "Render";
	}

	/// <summary>
	/// What the host tells the effect: the primary colour and the selection.
	/// </summary>
	public class EffectEnvironmentParameters
	{
		private readonly PdnRegion selection;

		/// <param name="selection">null where nothing is selected.</param>
		public EffectEnvironmentParameters(ColorBgra primaryColor, PdnRegion selection)
		{
			PrimaryColor = primaryColor;
			this.selection = selection;
		}

		public ColorBgra PrimaryColor { get; }

		/// <summary>
		/// The selection, or the whole of bounds where none is set.
		/// </summary>
		public PdnRegion GetSelection(Rectangle bounds)
		{
			return selection ?? new PdnRegion(bounds);
		}
	}

	public abstract class Effect
	{
		protected Effect(string name, Image image, string subMenuName, EffectFlags flags)
		{
			Name = name;
			Image = image;
			SubMenuName = subMenuName;
			EffectFlags = flags;
		}

		public string Name { get; }
		public Image Image { get; }
		public string SubMenuName { get; }
		public EffectFlags EffectFlags { get; }

		/// <summary>
		/// Set by the host before it renders.
		/// </summary>
		public EffectEnvironmentParameters EnvironmentParameters { get; set; }

		public virtual EffectConfigDialog CreateConfigDialog()
		{
			return null;
		}

		public abstract void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length);
	}

	public abstract class EffectConfigToken : ICloneable
	{
		protected EffectConfigToken()
		{
		}

		protected EffectConfigToken(EffectConfigToken copyMe)
		{
		}

		public abstract object Clone();
	}

	/// <summary>
	/// The effect's settings dialog. Construction makes the default token; setting EffectToken
	/// and the first load fill the controls from a copy of the token, since the dialog's handlers
	/// write the live token while the controls load; FinishTokenUpdate copies the controls into
	/// the token, so EffectToken always holds what the controls show.
	/// </summary>
	public class EffectConfigDialog : Form
	{
		protected EffectConfigToken theEffectToken;

		public EffectConfigDialog()
		{
			InitialInitToken();
		}

		public EffectConfigToken EffectToken
		{
			get
			{
				return theEffectToken;
			}
			set
			{
				theEffectToken = value;
				LoadToken();
			}
		}

		protected virtual void InitialInitToken()
		{
		}

		protected virtual void InitTokenFromDialog()
		{
		}

		protected virtual void InitDialogFromToken(EffectConfigToken effectToken)
		{
		}

		protected void FinishTokenUpdate()
		{
			InitTokenFromDialog();
		}

		protected override void OnLoad(EventArgs e)
		{
			LoadToken();
			base.OnLoad(e);
		}

		private void LoadToken()
		{
			InitDialogFromToken((EffectConfigToken)theEffectToken.Clone());
			FinishTokenUpdate();
		}
	}
}
