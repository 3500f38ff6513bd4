using Ralvinix.Hops.I2c.System;
namespace Ralvinix.Hops.Facade {
    /// <summary>
    /// ILaser provides a standard interface to all types of lasers.
    /// </summary>
	public interface ILaserFacade : IController, IDiagnostic, IDigital, IFap, IFault, IHead, IIeee, ILdd, ITempBrf, ITempEta, ITempFap, ITempLbo, ITempMain, ITempOps, ITempRes, ITempShg, ITempThg, ITime {
		/// <summary>
		/// This interface aggregates every sub-interface, so each implementation must supply all
		/// members, even ones its laser type lacks.
		/// </summary>
		uint Handle {
			get;
		}

		/// <summary>
		/// The Is* flags below are declared separately from LaserSystemType. Nothing in this
		/// interface ties them together.
		/// </summary>
		LaserSystemType LaserSystemType {
			get;
		}
		bool IsAscii {
			get;
		}
		bool IsI2c {
			get;
		}
		bool IsDummy {
			get;
		}
		/// <summary>
		/// Indicates whether the laser is a Tina-A/AX type.
		/// </summary>
		bool IsTinaAx {
			get;
		}
		/// <summary>
		/// Indicates whether the laser is a Tina-B/BX type.
		/// </summary>
		bool IsTinaBx {
			get;
		}
		/// <summary>
		/// Indicates whether the laser is a Tina-C/CX type.
		/// </summary>
		bool IsTinaCx {
			get;
		}
		bool IsTinaDx {
			get;
		}
		bool IsVerdinoDx {
			get;
		}
		/// <summary>
		/// Indicates whether the laser is a G10 type.
		/// </summary>
		bool IsG10 {
			get;
		}

		/// <summary>
		/// Indicates whether the laser is of the Tina family (targeted for Poquito/SmallTec head).
		/// </summary>
		bool IsTinyTina {
			get;
		}
		/// <summary>
		/// Indicates whether the laser is a Tina family (targeted for Verdi/SmallTec head).
		/// </summary>
		bool IsTina {
			get;
		}
		bool IsVerdino {
			get;
		}
		bool IsStm32 {
			get;
		}
		bool IsVisible {
			get;
		}
		bool IsUV {
			get;
		}

		/// <summary>
		/// Reset is declared here, and ResetController and ResetHead are also declared per unit in
		/// IIeee.
		/// </summary>
		void Reset();

		/// <summary>
		/// Lock and Unlock take no arguments and return nothing, so any failure can only surface as
		/// an exception.
		/// </summary>
		void Unlock();
		void Lock();

		/// <summary>
		/// Unidirectional, one-way command/response over RS-232/USB. Used for legacy HOPS/ASCII commands
		/// that do not require bi-directional I2C "\r Cmd=? Val=?" style transaction.
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns>String with the command response minus the termination. 
		/// Length &lt;= 6 for legacy laser. If the fault response is returned then its up to the caller to decode the fault.
		/// If the command was a fault read request e.g. "?FC" then its the expectation the callee will look for a
		/// very specific length and handle it accordingly.
		/// Returns NULL on any timeout failure which means System must re-open and re-attempt?
		/// </returns>
		string SendCommand(string cmd);

		/// <summary>
		/// A SendCommand timeout yields null, which the caller is expected to handle by reopening.
		/// </summary>
		void Close();

		/// <summary>
		/// Configuration toggles. Each has a Get/Set pair except the interlock-on-temperature-fault
		/// setting, which is write-only here.
		/// </summary>
		void SetBreakInterlockOnTemperatureFault(bool state);
		bool GetHandshakingEnable();
		void SetHandshakingEnable(bool state);
		bool GetPromptEnable();
		void SetPromptEnable(bool state);
		bool GetAutostartEnable();
		void SetAutostartEnable(bool state);
		bool GetCdrhDelayEnable();
		void SetCdrhDelayEnable(bool state);
	}
}
