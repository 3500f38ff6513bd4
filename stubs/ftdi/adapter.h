/* Stand-in for FTDI's USB-to-I2C adapter (shared by FTD2XX.dll and FTCI2C.dll):
   the one adapter both report. */
#define ADAPTER_DESCRIPTION "HOPS Power Supply A"
#define ADAPTER_SERIAL "HOPS0001"
