/*
 * Carries the pointer X and Y coordinates, fixed at construction and read-only afterwards, that
 * WheelCtrl passes to WheelDrag handlers on each drag move.
 */
using System;

namespace WheelCtrl
{
	/// <summary>
	/// Defines your own EventArgs for a WheelEvent.
	/// </summary>
	public class WheelEventHandlerArgs : EventArgs 
	{
		// Private fields
		private int nX;
		private int nY;

		// Constructor
		public WheelEventHandlerArgs(int x, int y) 
		{
			nX = x;
			nY = y;
		}

		//
		// Public Properties
		//
		public int X 
		{
			get { return nX; }
		}

		public int Y 
		{
			get { return nY; }
		}	
	} // WheelEventHandlerArgs
} // namespace
