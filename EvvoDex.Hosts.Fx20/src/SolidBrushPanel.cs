/*
 * Shows a grid of colour swatches in a group box and ties it to a solid brush. The constructor
 * stores the colours and builds a PaletteControl with no brush. Initialize then supplies the
 * brush, and UpdatePaletteInfo copies in a new palette and rebuilds the grid. Each rebuild re-adds
 * the palette to its panel, asks it for a size, and resizes the panel and group box to fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using EvvoDex.Core.Common;
using EvvoDex.CustomControl.Fx20;
using Color = System.Drawing.Color;

namespace EvvoDex.Hosts.Fx20
{
	public class SolidBrushPanel: UserControl
	{
		 private EvvoDex.Core.Common.SolidBrush _brush;
		 private Color[] _colors;
		 private PaletteControl _paletteControl;

		 public SolidBrushPanel( Color[] colors )
		 {
			InitializeComponent();
			_colors = colors;
			_paletteControl = new PaletteControl();
			InitializePaletteControl( -1 );
		 }

		 public void Initialize( EvvoDex.Core.Common.SolidBrush brush )
		 {
		   // On the first call, before any brush is stored, the grid is rebuilt from the stored
		   // colours with selection index -2 rather than the constructor's -1.
		   if ( _brush == null && _colors != null )
		     UpdatePaletteInfo( _colors );
		   _brush = brush;
			 _paletteControl.SetBrush( brush );
		 }

	   public void UpdatePaletteInfo( Color[] colorArray )
	   {
		   // If either array is null nothing changes, so a panel built with null colours never
		   // takes a palette.
		   if ( _colors == null || colorArray == null )
		 return;
		   // _colors takes the new length, so a shorter palette drops the old tail.
		   Array.Resize<Color>( ref _colors, colorArray.Length );
		   Array.Copy( colorArray, _colors, colorArray.Length );
	 	   InitializePaletteControl( -2 );
	   }

	   private void InitializePaletteControl( int selIndex )
	   {
		  // Clearing also removes the designer's paletteControl1, leaving only _paletteControl.
		  this.palettePanel.Controls.Clear();
		  this.palettePanel.Controls.Add( _paletteControl );
		  // Twelve columns, rows rounded up: 25 colours give 3 rows, an empty array 0. _colors
		  // must not be null here.
		  Size grid = new Size( 12, (_colors.Length + 11) / 12 );
		  // -1 comes from the constructor, before any brush exists, so null is passed.
		  if ( selIndex == -1 )
		    _paletteControl.Initialize( grid, _colors, false, true, null, selIndex  );
		  else
	      _paletteControl.Initialize( grid, _colors, false, true, _brush, selIndex );

		  Rectangle paletteRect = this.palettePanel.Bounds;
		  Size newPaletteSize = _paletteControl.GetPalettesSize( paletteRect.Size );
		  // The panel takes the palette's height only when IsSizeFree is false; its position and
		  // width stay as they are.
		  if ( !_paletteControl.IsSizeFree )
		    this.palettePanel.SetBounds( 0, 0, 0, newPaletteSize.Height, BoundsSpecified.Height );
		  Rectangle vrect = this.palettePanel.Bounds;
		  // The frame height adds the panel's left offset twice as padding; with the designer
		  // layout, 15 + 215 + 2*6 = 242.
		  int height = vrect.Y + this.palettePanel.Bounds.Height+ this.palettePanel.Bounds.X*2;
		  this.groupBox2.SetBounds( 0, 0, 0, height, BoundsSpecified.Height );
		  this.Refresh();
	  }

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private IContainer components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Panel palettePanel;
		private EvvoDex.CustomControl.Fx20.PaletteControl paletteControl1;
		
		/// <summary>
		/// Builds the nested layout that InitializePaletteControl measures: the group box at (4,3),
		/// and the palette panel at (6,15) inside it.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.palettePanel = new System.Windows.Forms.Panel();
			this.paletteControl1 = new EvvoDex.CustomControl.Fx20.PaletteControl();
			this.groupBox2.SuspendLayout();
			this.palettePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.palettePanel );
			this.groupBox2.Location = new System.Drawing.Point( 4, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 235, 239 );
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "色";
			// 
			// palettePanel
			// 
			this.palettePanel.Controls.Add( this.paletteControl1 );
			this.palettePanel.Location = new System.Drawing.Point( 6, 15 );
			this.palettePanel.Name = "palettePanel";
			this.palettePanel.Size = new System.Drawing.Size( 223, 215 );
			this.palettePanel.TabIndex = 0;
			// 
			// paletteControl1
			// 
			this.paletteControl1.Location = new System.Drawing.Point( 4, 4 );
			this.paletteControl1.Name = "paletteControl1";
			this.paletteControl1.Size = new System.Drawing.Size( 150, 150 );
			this.paletteControl1.TabIndex = 0;
			// 
			// SolidBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.groupBox2 );
			this.Name = "SolidBrushPanel";
			this.Size = new System.Drawing.Size( 245, 370 );
			this.groupBox2.ResumeLayout( false );
			this.palettePanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
