/*
 * Each serial user control, built by reflection from its type, must take its type name as Name,
 * scale by font and hold a serialPort1 port that stays closed before and after Dispose.
 */
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;

/// <summary>The serial port controls, Serial and its other version Serial1 (Windows Forms: run under Xvfb).</summary>
public class SerialTests
{
	[Theory]
	[InlineData(typeof(IxleRia.Serial), "Serial")]
	[InlineData(typeof(IxleRia.Serial1), "Serial1")]
	public void ControlHoldsAClosedPortAndDisposes(System.Type type, string name)
	{
		var control = (UserControl)System.Activator.CreateInstance(type);
		// The binding flags include NonPublic so the field is read whatever its access.
		var port = (SerialPort)type.GetField("serialPort1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(control);
		Assert.Equal(name, control.Name);
		Assert.False(port.IsOpen);
		Assert.Equal(AutoScaleMode.Font, control.AutoScaleMode);
		control.Dispose();
		Assert.True(control.IsDisposed);
		Assert.False(port.IsOpen);
	}
}
