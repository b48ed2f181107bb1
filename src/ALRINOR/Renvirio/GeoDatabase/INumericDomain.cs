/*
 * Wraps a native numeric domain with lower and upper bounds and two precision settings. The bounds
 * are untyped objects, so each get and set packs or unpacks a ComVariant around one native call
 * and releases it in a finally block. The digit counts are plain ints handled by the base property
 * helpers. Conversions to and from clone and domain wrappers go through QueryInterface and return
 * null for null input.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("BC428815-7DDB-40D3-A943-E96AD70B43DB")]
    public class INumericDomain : ComObject<INumericDomain>
    {
        [DllImport("DataSources", EntryPoint = "INumericDomain_put_MinValue")]
        private static extern int INumericDomain_put_MinValue(IntPtr ipI, IntPtr Value);

        [DllImport("DataSources", EntryPoint = "INumericDomain_get_MinValue")]
        private static extern int INumericDomain_get_MinValue(IntPtr ipI, IntPtr Value);

        /// <summary>
        /// Typed as object because the bound's numeric type is not fixed; the caller gets back
        /// whatever ToObject produces from the native variant.
        /// </summary>
        public object MinValue
        {
            set
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                // The value goes to FromObject as given; unlike the field default value, a
                // ComObjectRoot wrapper is not replaced by its IUnknown first.
                try
                {
                    // Call method
                    // Refer to the variant representation in that case
                    int nRet = INumericDomain_put_MinValue(m_ip, comVariant.FromObject(value).ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        // A negative status throws, and the finally block still releases the
                        // variant before the exception leaves the setter.
                        throw new COMException("Failed to call method.", nRet);
                    }
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
            get
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                // The variant is passed by pointer for native code to fill, and it is converted
                // with ToObject before the finally block releases it.
                try
                {
                    // Call method
                    int nRet = INumericDomain_get_MinValue(m_ip, comVariant.ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        throw new COMException("Failed to call method.", nRet);
                    }

                    // Refer to the variant representation in that case
                    return comVariant.ToObject();
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
        }

        [DllImport("DataSources", EntryPoint = "INumericDomain_put_MaxValue")]
        private static extern int INumericDomain_put_MaxValue(IntPtr ipI, IntPtr Value);

        [DllImport("DataSources", EntryPoint = "INumericDomain_get_MaxValue")]
        private static extern int INumericDomain_get_MaxValue(IntPtr ipI, IntPtr Value);

        /// <summary>
        /// Uses the same variant pattern as MinValue; nothing here checks that MaxValue stays at or
        /// above MinValue.
        /// </summary>
        public object MaxValue
        {
            set
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                try
                {
                    // Call method
                    // Refer to the variant representation in that case
                    int nRet = INumericDomain_put_MaxValue(m_ip, comVariant.FromObject(value).ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        throw new COMException("Failed to call method.", nRet);
                    }
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
            get
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                try
                {
                    // Call method
                    int nRet = INumericDomain_get_MaxValue(m_ip, comVariant.ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        throw new COMException("Failed to call method.", nRet);
                    }

                    // Refer to the variant representation in that case
                    return comVariant.ToObject();
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
        }

        [DllImport("DataSources", EntryPoint = "INumericDomain_put_NumberOfDigits")]
        private static extern int INumericDomain_put_NumberOfDigits(IntPtr ipI, int nDigits);

        [DllImport("DataSources", EntryPoint = "INumericDomain_get_NumberOfDigits")]
        private static extern int INumericDomain_get_NumberOfDigits(IntPtr ipI, out int nDigits);

        /// <summary>
        /// Passed straight through as an int, with no range check in the wrapper.
        /// </summary>
        public int NumberOfDigits
        {
            set
            {
                base.SetProperty(INumericDomain_put_NumberOfDigits, value);
            }
            get
            {
                return base.GetProperty(INumericDomain_get_NumberOfDigits);
            }
        }

        [DllImport("DataSources", EntryPoint = "INumericDomain_put_NumberOfDecimals")]
        private static extern int INumericDomain_put_NumberOfDecimals(IntPtr ipI, int nDecimals);

        [DllImport("DataSources", EntryPoint = "INumericDomain_get_NumberOfDecimals")]
        private static extern int INumericDomain_get_NumberOfDecimals(IntPtr ipI, out int nDecimals);

        /// <summary>
        /// Handled like NumberOfDigits; the wrapper does not require the decimals to fit within the
        /// digits.
        /// </summary>
        public int NumberOfDecimals
        {
            set
            {
                base.SetProperty(INumericDomain_put_NumberOfDecimals, value);
            }
            get
            {
                return base.GetProperty(INumericDomain_get_NumberOfDecimals);
            }
        }

        #region type casts

        public static explicit operator INumericDomain(IClone i)
        {
            return i != null ? i.QueryInterface<INumericDomain>() : null;
        }

        public static explicit operator IClone(INumericDomain i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        /// <summary>
        /// Converting from IDomain returns null for a null input and otherwise the QueryInterface
        /// result.
        /// </summary>
        public static explicit operator INumericDomain(IDomain i)
        {
            return i != null ? i.QueryInterface<INumericDomain>() : null;
        }

        #endregion
    }
}
