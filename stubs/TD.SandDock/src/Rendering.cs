// Part of the stand-in for Divelements SandDock (TD.SandDock.dll): the border styles and the
// renderers (colour schemes) the program sets.
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock.Rendering
{
	/// <summary>
	/// The border drawn around a dock control's content.
	/// </summary>
	public enum BorderStyle
	{
		None,
		Flat,
		RaisedThin,
		Etched,
		FourSided
	}

	/// <summary>
	/// Colours of tab strips and captions.
	/// </summary>
	public abstract class RendererBase
	{
		public Color Background { get; protected set; }
		public Color TabStrip { get; protected set; }
		public Color Tab { get; protected set; }
		public Color SelectedTab { get; protected set; }
		public Color Caption { get; protected set; }
		public Color ActiveCaption { get; protected set; }
		public Color CaptionText { get; protected set; }
		public Color ActiveCaptionText { get; protected set; }
		public Color Border { get; protected set; }

		internal static void DrawBorder(Graphics g, Rectangle r, BorderStyle style, Color color)
		{
			switch (style)
			{
				case BorderStyle.Flat:
				case BorderStyle.FourSided:
					using (var pen = new Pen(color)) g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
					break;
				case BorderStyle.RaisedThin:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
					break;
				case BorderStyle.Etched:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
					break;
			}
		}
	}

	/// <summary>
	/// The look of Visual Studio 2005.
	/// </summary>
	public class WhidbeyRenderer : RendererBase
	{
		public WhidbeyRenderer()
		{
			Background = SystemColors.Control;
			TabStrip = Color.FromArgb(228, 226, 213);
			Tab = Color.FromArgb(236, 233, 216);
			SelectedTab = SystemColors.Window;
			Caption = Color.FromArgb(204, 199, 186);
			ActiveCaption = SystemColors.ActiveCaption;
			CaptionText = SystemColors.ControlText;
			ActiveCaptionText = SystemColors.ActiveCaptionText;
			Border = SystemColors.ControlDark;
		}
	}

	/// <summary>
	/// The look of Office 2003.
	/// </summary>
	public class Office2003Renderer : RendererBase
	{
		public Office2003Renderer()
		{
			Background = Color.FromArgb(195, 218, 249);
			TabStrip = Color.FromArgb(158, 190, 245);
			Tab = Color.FromArgb(214, 232, 255);
			SelectedTab = Color.FromArgb(255, 255, 255);
			Caption = Color.FromArgb(129, 169, 226);
			ActiveCaption = Color.FromArgb(255, 213, 140);
			CaptionText = Color.White;
			ActiveCaptionText = Color.Black;
			Border = Color.FromArgb(59, 97, 156);
		}
	}
}
