
/*
 * Groups position settings: a usage type, nested limits, streaming and smart-position settings,
 * and a measured points filter string, all read-write.
 */
namespace ALRINOR.Renvirio.Framework
{

    public interface IPositionSettings
    {
        PositionUsageType PositionUsage
        {
            get;
            set;
        }

        ILimitsSettings Limits
        {
            set; get;
        }

		IStreamingSettings Streaming
		{
			set; get;
		}

        string MeasuredPointsFilter
        {
            set;
            get;
        }

        ISmartPositionSettings SmartPositions
        {
            set; get;
        }
    }
}
