/*
 * Exposes two read-only nullable double levels, warning and stop; either may be null.
 */
namespace SmartDeviceGUI.ViewModel
{
    public interface WarningStopCellLevels
    {
        double? WarningLevel
        {
            get;
        }
        double? StopLevel
        {
            get;
        }
    }
}
