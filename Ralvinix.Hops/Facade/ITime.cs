namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixHourMeterTime class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixHourMeterTime class.
    /// </summary>
    public interface ITime
    {
        double GetFapBoardHours();
        void SetFapBoardHours(double hours);

        double GetFapHours();
        void SetFapHours(double hours);

        double GetSystemHours();
        void SetSystemHours(double hours);

        /// <summary>
        /// Head time is read through three getters but written through SetHeadHours alone.
        /// </summary>
        double GetHeadHours();
        double GetHeadChipHours();
        double GetHeadOffsetHours();
        void SetHeadHours(double hours);
        string ConfigureHeadHourMeter();

        /// <summary>
        /// Cycles are counted as an int, while every hour meter is a double.
        /// </summary>
        int GetSystemCycles();
        void SetSystemCycles(int cycles);
    }
}
