/*
 * Paints a two-colour gradient into a rectangle, one strip one pixel wide at a time, either left
 * to right or top to bottom.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SpoonAlarm
{
	public class GradientFill
	{
		public enum FillDirection
		{ 
			LeftToRight = 0,
			TopToBottom = 1
		};

		/// <summary>
		/// Each strip blends the colours with integer maths, color1*(W-x)/W + color2*x/W. With W=4,
		/// R1=200 and R2=0, the strips get 200, 150, 100, 50, so color2 itself is never reached. A
		/// zero width or height draws nothing and divides by nothing.
		/// </summary>
		public static void Fill(Graphics g, Rectangle rect,
			Color color1, Color color2, FillDirection fillDirection)
		{
			using (SolidBrush brush = new System.Drawing.SolidBrush(Color.Black))
			{
				switch (fillDirection)
				{ 
					case FillDirection.LeftToRight:
						for (int x = 0; x < rect.Width; x++)
						{
							// The three-argument FromArgb makes every strip fully opaque.
							brush.Color = Color.FromArgb(
								(color1.R * (rect.Width - x) / rect.Width + color2.R * x / rect.Width), 
								(color1.G * (rect.Width - x) / rect.Width + color2.G * x / rect.Width), 
								(color1.B * (rect.Width - x) / rect.Width + color2.B * x / rect.Width));

							g.FillRectangle(brush, rect.X + x, rect.Y, 1, rect.Height);
						}
						break;
					case FillDirection.TopToBottom:
						for (int y = 0; y < rect.Height; y++)
						{
							brush.Color = Color.FromArgb(
								(color1.R * (rect.Height - y) / rect.Height + color2.R * y / rect.Height), 
								(color1.G * (rect.Height - y) / rect.Height + color2.G * y / rect.Height), 
								(color1.B * (rect.Height - y) / rect.Height + color2.B * y / rect.Height));

							g.FillRectangle(brush, rect.X, rect.Y + y, rect.Width, 1);
						}
						break;
				}
			}
		}
	}
}
