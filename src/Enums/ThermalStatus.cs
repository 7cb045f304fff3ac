/*
 * The unit's thermal states; received Thermal values must match these member names exactly.
 */
namespace FenveLia.FA9600.Enums.Status
{
    public enum ThermalStatus
    {
        Status_Normal,
        Status_Warning,
        Status_Stop
    }
}
