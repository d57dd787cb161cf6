/*
 * A concrete image button that loads its sprite image by name from the Images resources, with a
 * constructor that copies appearance and state from another button.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace SmartDeviceGUI.Controls
{
	public class ImageButton : ImageButtonBase
	{
		/// <summary>
		/// ResourceManager returns null for a missing name and the as-cast yields null for a
		/// non-image, so the base then paints text only.
		/// </summary>
		protected override Image GetImage(string name)
		{
			return
				Images.ResourceManager.GetObject(name) as Image;
		}

		public ImageButton() { }

		public ImageButton(
			string name,
			string text,
			ImageButton model,
			bool visible)
		{
			Name = name;
			Text = text;
			Visible = visible;
			Size = model.Size;
			Font = model.Font;
			ForeColor = model.ForeColor;
			BackColor = model.BackColor;
			Checked = model.Checked;
			CheckState = model.CheckState;
			ImageName = model.ImageName;
			Style = model.Style;
		}
    }
}
