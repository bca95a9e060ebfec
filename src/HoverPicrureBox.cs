/*
 * A picture box that shows one image while the pointer is over it and another otherwise; both
 * images can be swapped at any time through its properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalmeMex.Tools.MediaPlayer
{
	/// <summary>
	/// HoverPicrureBox j
	/// 賲 form ic OxܪXبϤϸ
	/// </summary>
	public class HoverPicrureBox : System.Windows.Forms.PictureBox
	{

		private System.Drawing.Image enterImage = null; //ƹܪ
		private System.Drawing.Image leaveImage = null;	//ƹξ
		public HoverPicrureBox() : base()
		{
		}

		public HoverPicrureBox(System.Drawing.Image pLeaveImage, System.Drawing.Image pEnterImage) : base()
		{
			leaveImage = pLeaveImage;
			enterImage = pEnterImage;
			this.Image = leaveImage;
		}

		public Image EnterImage
		{
			get
			{
				return this.enterImage;
			}
			set
			{
				// Only stores the image. The displayed Image changes at the next pointer enter or
				// leave, so a caller that needs the change to show immediately must also set
				// Image.
				this.enterImage = value;
			}
		}

		public Image LeaveImage
		{
			get
			{
				return this.leaveImage;
			}
			set
			{
				this.leaveImage = value;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.Image = this.leaveImage;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.Image = this.enterImage;
		}
	}
}
