/*
 * Boolean status reads and switch controls inherited by ILaserFacade, plus four GPIO reads that
 * return uint rather than the ushort used in IDiagnostic.
 */
namespace Ralvinix.Hops.Facade {
	public interface IDigital {
		bool GetInterlockOkState();
		bool GetCdrhState();
		bool GetLaserOnState();
		bool GetSystemFaultState();
		bool GetRemoteMode();
		/// <summary>
		/// Remote mode can be set with the bool overload or with the parameterless SetRemoteMode
		/// and SetLocalMode below, and an implementation has to provide all three.
		/// </summary>
		void SetRemoteMode(bool state);
		void SetRemoteMode();
		void SetLocalMode();
		bool GetVirtualKeyswitch();
		void SetVirtualKeyswitch(bool state);
		bool GetVirtualKeyswitchSense();
		bool GetPhyiscalKeyswitchSense();
		bool GetAnalogInputEnable();
		void SetAnalogInputEnable(bool state);
		bool SetAnalogInputEnableSense();
		bool GetShutterCommand();
		void SetShutterCommand(bool state);
		bool GetShutterSense();
		uint GetGpio0();
		uint GetGpio2();
		uint GetGpio4();
		uint GetGpio5();
	}
}
