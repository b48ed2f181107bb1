/*
 * Property set holding smart-position options: an active flag, server, network type, occupation
 * time as an int, occupation limit as a double, and occupation type. Being an IPropertySet, it
 * also carries Name, Get, Set and Remove.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ISmartPositionSettings : IPropertySet
    {
        bool IsActive
        {
            get;
            set;
        }

        string Server
        {
            get;
            set;
        }

        NetworkType Network
        {
            get;
            set;
        }

        int OccupationTime
        {
            get;
            set;
        }

        double OccupationLimit
        {
            get;
            set;
        }

        ALRINOR.Renvirio.Survey.OccupationType OccupationType
        {
            get;
            set;
        }
    }
}
