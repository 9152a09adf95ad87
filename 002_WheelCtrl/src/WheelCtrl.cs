/*
 * Implements a thumb-wheel control that turns pointer drags along one axis into changes of a
 * bounded value. A left press sets a captured flag and records the pointer's position. Each
 * captured move passes the pixel delta since the press or the last move to DragWheel, which
 * updates the value and the strip index nPos, then repaints and raises WheelDrag. OnPaint draws
 * the bitmap strip that nPos selects.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WheelCtrl
{
	/// <summary>
	/// Thumb wheel control that changes a value when dragged.
	/// </summary>
	public class WheelCtrl : System.Windows.Forms.UserControl
	{
		// Components
		private System.ComponentModel.IContainer components = null;

		// Paramètres
		private System.Drawing.Image aImage;

			// Virgule flottante
		private double dSensitivity;
		private double dMin;
		private double dMax;
		private double dValue;

			// Booléen
		private bool bLoop;

			// Axes
		private Orientation wheelAxe;

			// Variables de la souris
		private int nPos;
		private int lastX;
		private int lastY;
		private bool bCaptured;

		// Déclaration des variable par défaut :
		const double dDefaultSensitivity = 1;
		const double dDefaultMin = 0;
		const double dDefaultMax = 1;
		const bool bDefaultLoop = false;
		const Orientation defaultWheelAxe = Orientation.XAxe;

		// Déclaration des types de variables
		public enum Orientation { XAxe, YAxe };
		public delegate void WheelEventHandler(object sender, WheelEventHandlerArgs e);
		
		// Déclaration des Evénements
		public event WheelEventHandler WheelDrag;

		// Déclaration des propriétés (fonctions d'accès en lecture et en ecriture)
		public double Sensitivity
		{
			get { return dSensitivity; }
			// Negative input is stored as its magnitude, so sensitivity cannot reverse the drag
			// direction.
			set { dSensitivity = Math.Abs(value); }
		}
		/// <summary>
		/// Setting Min or Max does not re-clamp the current value; only the Value setter and
		/// DragWheel enforce the range.
		/// </summary>
		public double Min
		{
			get { return dMin; }
			set { dMin = value; }
		}
		public double Max
		{
			get { return dMax; }
			set { dMax = value; }
		}

		public double Value
		{
			get { return dValue; }
			// Out-of-range assignments are clamped, e.g. with the default range 0 to 1, setting
			// 1.5 stores 1.
			set {
				if (value < dMin)
					dValue = dMin;
				else if (value > dMax)
					dValue = dMax;
				else
					dValue = value;
			}
		}

		public bool Loop
		{
			get { return bLoop; }
			set { bLoop = value; }
		}

		public Orientation WheelAxe
		{
			get { return wheelAxe; }
			set {wheelAxe = value;
				 RotateComponent();}
		}

		public WheelCtrl()
		{
			// Paramètres du Wheel
			dSensitivity = dDefaultSensitivity;
			dMin = dDefaultMin;
			dMax = dDefaultMax;
			dValue = (dMin + dMax) / 2;

			bLoop = bDefaultLoop;

			wheelAxe = defaultWheelAxe;

			nPos = 4;

			lastX = lastY = 0;
			bCaptured = false;
			
			InitializeComponent();

			// Runs after InitializeComponent so its axis-based size replaces the designer size,
			// and loads the bitmap.
			RotateComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (aImage != null)
					aImage.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "WheelCtrl";
			this.Size = new System.Drawing.Size(56, 8);
		}
		#endregion

		#region Others functions

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			Rectangle grilleOutPut, grilleInput;
	
			if (wheelAxe == Orientation.YAxe) 
			{
				// Dessin du WheelCtrl pour un axe Y
				grilleOutPut = new Rectangle(0, 0, 8, aImage.Height);
				// The source strip starts at nPos * 7, so changing nPos shifts the texture and the
				// wheel appears to turn.
				grilleInput = new Rectangle(nPos *7, 0, 8, aImage.Height);
			} 
			else 
			{
				// Dessin du WheelCtrl pour un axe X
				grilleOutPut = new Rectangle(0, 0, aImage.Width, 8);
				grilleInput = new Rectangle(0, nPos * 7, aImage.Width, 8);
			}

			g.DrawImage(aImage, grilleOutPut, grilleInput, GraphicsUnit.Pixel);
		
		}

		/// <summary>
		/// In design mode, resizing is undone by snapping back to the bitmap length and 8 pixels
		/// across.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// Empêche le redimensionnement
			if (this.DesignMode)
				if (wheelAxe == Orientation.YAxe) 
				{
					this.Size = new System.Drawing.Size(8, aImage.Height);
				}
				else
				{
					this.Size = new System.Drawing.Size(aImage.Width, 8);
				}
			base.OnResize(e);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				bCaptured = true;
				lastX = e.X;
				lastY = e.Y;
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (bCaptured && ((e.Button & MouseButtons.Left) != 0))
			{
				bCaptured = false;
			}
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{	

			if (bCaptured)
			{
				int nDrag;
				// The delta is measured from the position saved by the press or the previous
				// captured move.
				if (wheelAxe == Orientation.YAxe)
					nDrag = e.Y - lastY;
				else
					nDrag = e.X - lastX;

				DragWheel(nDrag);

				Invalidate();
				
				WheelEventHandlerArgs args = new WheelEventHandlerArgs(e.X, e.Y);
				// WheelDrag is raised on every captured move, even when the delta is zero.
				if (WheelDrag != null)
					WheelDrag(this, args);

				lastX = e.X;
				lastY = e.Y;
			}
		}

		// Gère les déplacements du WheelCtrl
		private void DragWheel(int dx) 
		{
			double dMagnitude;
			// dMagnitude is the delta's magnitude, or 1 for zero to avoid division by zero; dx /
			// dMagnitude then gives the sign.
			dMagnitude = dx != 0 ? Math.Abs((double) dx) : 1;
			// dCorr grows logarithmically with speed: dx = 3 gives ln 5, about 1.61; dx = 0 gives
			// 0.
			double dCorr = (dx / dMagnitude) * Math.Log(Math.Abs((double) dx) + 2);
			// A step reaching 0 or 8 resets nPos to 4; otherwise it is added and truncated, so 4 +
			// 1.61 becomes 5.
			nPos = (int) (((( dCorr != 0) && ((nPos + dCorr <= 0) || (nPos + dCorr >= 8))))? 4: nPos + dCorr);


			// Sensitivity scales only dCorr - dCorr / dMagnitude, which is zero for one-pixel moves;
			// dx = 3 at sensitivity 1 adds about 2.68.
			double dNewValue = dValue + dCorr + (dCorr - (dCorr / dMagnitude))*dSensitivity;
		
			if (bLoop)
			{
				// With looping, an overshoot is shifted by whole range widths back into the range,
				// e.g. Min 0, Max 1 and dNewValue = 1.2 or 3.2 gives 0.2.
				if (dNewValue > dMax) 
					dValue = dNewValue - (dMax - dMin) * Math.Ceiling((dNewValue - dMax) / (dMax - dMin));
				else if (dNewValue < dMin)
					dValue = dNewValue + (dMax - dMin) * Math.Ceiling((dMin - dNewValue) / (dMax - dMin));
				else
					dValue = dNewValue;
			}
			else
				dValue = Math.Max(Math.Min(dNewValue, dMax), dMin);
		}

		// Permet au WheelCtrl de dessiner correctement ses grilles
		private void RotateComponent() 
		{
			// Loads an embedded resource scoped to this type's namespace, disposing the image it
			// replaces.
			if (aImage != null)
				aImage.Dispose();
			aImage = new System.Drawing.Bitmap(this.GetType(), "wheelh.bmp");

            if (wheelAxe == Orientation.YAxe)
            {
                aImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                // Redimensionnement du contrôle
                this.Size = new System.Drawing.Size(8, aImage.Height);
            }
            else
                this.Size = new System.Drawing.Size(aImage.Width, 8);

			Invalidate();
		}
		#endregion
	}
}
