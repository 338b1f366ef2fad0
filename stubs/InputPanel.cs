// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the pocket device's soft keyboard, which no
// registry serves. A desktop has a real keyboard, so this only keeps the Enabled flag that the
// forms set while a text box has focus.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled;
	}
}
