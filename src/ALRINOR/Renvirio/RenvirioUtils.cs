namespace ALRINOR.Renvirio
{
    /// <summary>
    /// helpers for the Renvirio server: the strong name public key and type casts
    /// </summary>
    public static class RenvirioUtils
    {
        /// <summary>
        /// the public key used to generate the strong name of the Renvirio Server
        /// </summary>
        public const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100933dc4764e8a6688e1a32fb8df985b0b5fd7fe611c1fe89a45c1ea396869318bd5d4f55683c9992897dc2c48f85ae9dfb59cea901664ec04aaa3262894bca72f89a21c33dbd6815a08a68d228fcba43f421ca95be17f4ec4ae2984080d9b0dcf20346e24b86215b3e6edb5d907af9c8a45fc822428cd957a5fd2c86c0bc243eb";

        /// <summary>
        /// a place holder class to cast an object to a particular type
        /// </summary>
        public class cast<T> where T : class
        {
            public static T obj(object obj)
            {
                return obj as T;
            }
        }

        /// <summary>
        /// a place holder class to test an object to a particular type
        /// </summary>
        public class trycast<T> where T : class
        {
            public static bool obj(object obj)
            {
                return obj is T;
            }
        }
    }
}
