/*
 * Lists the G18 and MicroX head kinds, plus an Unknown value.
 */
namespace HOPS_Data_Logger
{
    public enum HeadType
    {
        G18,
        MicroX,
        Unknown
    };
}
