/*
 * Holds the main region's name as a shared string constant.
 */
namespace FenveLia.FA9600.Core.Constants
{
    public static class RegionName
    {
        public const string MainRegion = "MainRegion";
    }
}
