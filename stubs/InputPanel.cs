// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the pocket device's soft keyboard, which no
// registry serves. A desktop has a real keyboard, so this only keeps the Enabled flag that the
// forms set while a text box has focus, and is a component that the forms dispose as on the device.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : System.ComponentModel.Component
	{
		public bool Enabled;
	}
}
