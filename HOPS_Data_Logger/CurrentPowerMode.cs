/*
 * Says which setpoint a sample read, or Unknown when the mode query failed.
 */
namespace HOPS_Data_Logger
{
    public enum CurrentPowerMode
    {
        Current,
        Power,
        Unknown
    };
}
