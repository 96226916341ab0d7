/*
 * A blank user control holding one private SerialPort. The port is created inside a component
 * container, which Dispose releases together with the port.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace IxleRia
{
	public class Serial1 : UserControl
	{
		private SerialPort serialPort1;

		private IContainer components;

		public Serial1()
		{
			try
			{
				this.InitializeComponent();
			}
			catch
			{
				// The base disposal runs first, then the original exception is rethrown unchanged
				// to the caller.
				base.Dispose(true);
				throw;
			}
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.serialPort1 = new SerialPort(this.components);
			base.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "Serial1";
			base.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
