/*
 * Example: a form with a horizontal wheel and a vertical looping wheel; dragging either one shows
 * its value and the pointer position in the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WheelExample
{
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "WheelCtrl example";
			form.ClientSize = new Size(240, 100);

			Label label = new Label();
			label.Location = new Point(10, 70);
			label.AutoSize = true;
			label.Text = "Drag a wheel";

			WheelCtrl.WheelCtrl wheelX = new WheelCtrl.WheelCtrl();
			wheelX.Location = new Point(10, 10);
			wheelX.Min = -100;
			wheelX.Max = 100;
			wheelX.Value = 0;

			WheelCtrl.WheelCtrl wheelY = new WheelCtrl.WheelCtrl();
			wheelY.Location = new Point(100, 10);
			wheelY.WheelAxe = WheelCtrl.WheelCtrl.Orientation.YAxe;
			wheelY.Loop = true;

			WheelCtrl.WheelCtrl.WheelEventHandler show = delegate(object sender, WheelCtrl.WheelEventHandlerArgs e)
			{
				label.Text = String.Format("Value {0:0.00} at X {1}, Y {2}", ((WheelCtrl.WheelCtrl) sender).Value, e.X, e.Y);
			};
			wheelX.WheelDrag += show;
			wheelY.WheelDrag += show;

			form.Controls.AddRange(new Control[] { wheelX, wheelY, label });
			Application.Run(form);
		}
	}
}
