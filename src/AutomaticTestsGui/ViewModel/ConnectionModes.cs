/*
 * Defines three connection modes: Ethernet, Usb and ComSerie.
 */
namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel
{
	public enum ConnectionModes
	{
		/// <summary>
		/// Being value zero, Ethernet is the default.
		/// </summary>
		Ethernet,
		Usb,
		ComSerie
	}
}
