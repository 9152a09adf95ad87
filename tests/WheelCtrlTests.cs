/*
 * Drives WheelCtrl through its protected mouse handlers by reflection, with no window shown,
 * checking size per axis, resize notice, drag arithmetic, clamping, wrapping and property
 * normalisation. Drag presses the left button and moves once, leaving the button held.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Wheel = WheelCtrl.WheelCtrl;

public class WheelCtrlTests
{
	// Delivers a mouse event to the control's protected handler, as Windows Forms does.
	static void Mouse(Wheel wheel, string handler, MouseButtons button, int x, int y)
	{
		// The method is found on Control, yet invoking it on the wheel still reaches the wheel's
		// override.
		typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(wheel, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
	}

	static Wheel Drag(double min, double max, double value, bool loop, int fromX, int toX)
	{
		Wheel wheel = new Wheel { Min = min, Max = max, Value = value, Loop = loop };
		Mouse(wheel, "OnMouseDown", MouseButtons.Left, fromX, 4);
		Mouse(wheel, "OnMouseMove", MouseButtons.Left, toX, 4);
		return wheel;
	}

	[Fact]
	public void SizeFollowsAxis()
	{
		Wheel wheel = new Wheel();
		Assert.Equal(new Size(56, 8), wheel.Size);
		wheel.WheelAxe = Wheel.Orientation.YAxe;
		Assert.Equal(new Size(8, 56), wheel.Size);
	}

	[Fact]
	public void ResizeNotifiesHandlers()
	{
		Wheel wheel = new Wheel();
		int resizes = 0;
		wheel.Resize += (sender, e) => resizes++;
		wheel.Size = new Size(40, 8);
		Assert.Equal(1, resizes);
	}

	[Fact]
	public void LeftDragChangesValueAndRaisesWheelDragUntilRelease()
	{
		Wheel wheel = new Wheel { Min = -100, Max = 100, Value = 0 };
		int drags = 0, x = 0, y = 0;
		wheel.WheelDrag += (sender, e) => { drags++; x = e.X; y = e.Y; };

		Mouse(wheel, "OnMouseDown", MouseButtons.Left, 0, 4);
		Mouse(wheel, "OnMouseMove", MouseButtons.Left, 1, 5);
		// One pixel of movement on a -100..100 range starting at 0 is expected to give ln 3.
		Assert.Equal(Math.Log(3), wheel.Value, 9);
		Assert.Equal(new[] { 1, 1, 5 }, new[] { drags, x, y });

		Mouse(wheel, "OnMouseUp", MouseButtons.Left, 1, 5);
		// With the button released, further movement must change neither the value nor the drag
		// count.
		Mouse(wheel, "OnMouseMove", MouseButtons.None, 50, 5);
		Assert.Equal(Math.Log(3), wheel.Value, 9);
		Assert.Equal(1, drags);
	}

	[Fact]
	public void DragStartsWherePressed()
	{
		Wheel wheel = Drag(-100, 100, 0, false, 0, 80);
		Mouse(wheel, "OnMouseUp", MouseButtons.Left, 80, 4);
		wheel.Value = 0;
		Mouse(wheel, "OnMouseDown", MouseButtons.Left, 10, 4);
		Mouse(wheel, "OnMouseMove", MouseButtons.Left, 11, 4);
		// Pressing at 10 and moving to 11 must match the earlier 0-to-1 result, so movement is
		// measured from the press point.
		Assert.Equal(Math.Log(3), wheel.Value, 9);
	}

	[Fact]
	public void DragOvershootClampsOrWraps()
	{
		Assert.Equal(10, Drag(0, 10, 9.5, false, 0, 1).Value);
		Assert.Equal(9.5 + Math.Log(3) - 10, Drag(0, 10, 9.5, true, 0, 1).Value, 9);
		// Here 0.5 plus about 2.68 gives about 3.18, which wraps by three range widths back to
		// about 0.18.
		Assert.Equal(0.5 + Math.Log(5) * 5 / 3 - 3, Drag(0, 1, 0.5, true, 0, 3).Value, 9);
		Assert.Equal(0.5 - Math.Log(5) * 5 / 3 + 3, Drag(0, 1, 0.5, true, 3, 0).Value, 9);
	}

	[Fact]
	public void ValueIsClampedAndSensitivityKeepsItsMagnitude()
	{
		Wheel wheel = new Wheel { Value = 1.5, Sensitivity = -2 };
		// The default range clamps 1.5 to 1 and, below, -1 to 0.
		Assert.Equal(1, wheel.Value);
		Assert.Equal(2, wheel.Sensitivity);
		wheel.Value = -1;
		Assert.Equal(0, wheel.Value);
	}
}
