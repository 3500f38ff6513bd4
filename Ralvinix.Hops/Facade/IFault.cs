/*
 * Controller and head fault words as uint, each with a read-only value plus a latch and a mask
 * that can both be written. A ushort legacy fault sits beside them, and ILaserFacade inherits all
 * of it.
 */
namespace Ralvinix.Hops.Facade {
	public interface IFault {
		ushort GetLegacyFault();
		uint GetControllerFault();
		uint GetControllerFaultLatch();
		void SetControllerFaultLatch(uint value);
		uint GetControllerFaultMask();
		void SetControllerFaultMask(uint value);
		uint GetHeadFault();
		uint GetHeadFaultLatch();
		void SetHeadFaultLatch(uint value);
		uint GetHeadFaultMask();
		void SetHeadFaultMask(uint value);
	}
}
