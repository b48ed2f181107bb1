
namespace ALRINOR.Renvirio.Framework
{
    public interface ILimitsSettings
    {
        /// <summary>
        /// A limit on 2D accuracy in meters. Used for streaming measurement control,
        /// cutting and joining, etc. 
        /// </summary>
        double AccuracyLimit2D
        {
            set; get;
        }

        /// <summary>
        /// A limit on 3D accuracy in meters. Used for streaming measurement control,
        /// cutting and joining, etc
        /// </summary>
        double AccuracyLimit3D
        {
            set; get;
        }

        /// <summary>
        /// A limit on 1D accuracy in meters. Used for streaming measurement control,
        /// cutting and joining, etc. 
        /// </summary>
        double AccuracyLimitHeight
        {
            set; get;
        }

        /// <summary>
        /// A property that controls if the accuracy limits define an allowed area (false)
        /// or a forbidden area (true) during streaming, joining, cutting, etc. 
        /// </summary>
        bool IsActive
        {
            set; get;
        }

    }

}
