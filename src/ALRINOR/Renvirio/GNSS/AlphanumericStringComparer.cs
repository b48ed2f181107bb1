/*
 * Orders strings by splitting each into a text prefix and a trailing token found with the caller's
 * regex. Prefixes are compared as text, then the first digit run of each token as an integer, so
 * with a pattern such as "[0-9]+" the name "Base 9" sorts before "Base 10". Whenever either string
 * has no match, or its last match is not its very end, the whole strings are compared instead.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALRINOR.Renvirio.GNSS {
    /// <summary>
    /// Comparer used to sort items.
    /// </summary>
    internal class AlphanumericStringComparer : IComparer<String> {

        /// <summary>
        /// Built once from the constructor pattern and reused by every Compare call; only the last
        /// match in each string is used.
        /// </summary>
        private Regex m_regEx;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strPattern">The pattern used in regex to find string comparison value</param>
        public AlphanumericStringComparer(String strPattern) {
            m_regEx = new Regex(strPattern);
        }

        #region IComparer<string> Members

        /// <summary>
        /// Returns the comparation between two strings based on the method:
        /// Compare X cmp Y
        /// </summary>
        /// <param name="x">First string</param>
        /// <param name="y">Second string</param>
        /// <returns>A 32-bit signed integer that indicates the relative order of the comparands.</returns>
        public int Compare(string x, string y) {

            MatchCollection mcX = m_regEx.Matches(x);
            if (mcX != null && mcX.Count > 0) {

                MatchCollection mcY = m_regEx.Matches(y);
                if (mcY != null && mcY.Count > 0) {

                    // The last match must be the string's actual ending; a pattern that matches
                    // only mid-string sends the pair to the whole-string comparison at the end.
                    String strComparisonValueInX = mcX[mcX.Count - 1].Value;
                    if (x.EndsWith(strComparisonValueInX)) {

                        String strComparisonValueInY = mcY[mcY.Count-1].Value;
                        if (y.EndsWith(strComparisonValueInY)) {

                            // Example with pattern "[0-9]+": "Base 10" and "Base 9" give suffixes
                            // "10" and "9" and trimmed prefixes "Base" and "Base".
                            String strX = x.Substring(0, x.Length - strComparisonValueInX.Length).Trim();
                            String strY = y.Substring(0, y.Length - strComparisonValueInY.Length).Trim();
                            // Culture-sensitive String.CompareTo on the prefixes; a nonzero result
                            // decides the order before any number is read.
                            int nCmp = strX.CompareTo(strY);
                            if (nCmp != 0) {
                                return nCmp;
                            }
                            else {//Prefixes match - compare the numeric suffixes

                                // "[0-9]*" also yields empty matches, which the loops below skip
                                // to reach the first real digit run; a suffix with no digits
                                // leaves its number at 0.
                                Regex regexNum = new Regex("[0-9]*");

                                mcX = regexNum.Matches(strComparisonValueInX);
                                mcY = regexNum.Matches(strComparisonValueInY);
                                if (mcX != null && mcY!= null) {

                                    int nX = 0, nY = 0;
                                    foreach (Match m in mcX) {
                                        if (!String.IsNullOrEmpty(m.Value)) {
                                            // Int32.Parse throws OverflowException for a digit run
                                            // beyond the int range, such as eleven nines.
                                            nX = Int32.Parse(m.Value);
                                            break;
                                        }
                                    }
                                    foreach (Match m in mcY) {
                                        if (!String.IsNullOrEmpty(m.Value)) {
                                            nY = Int32.Parse(m.Value);
                                            break;
                                        }
                                        
                                    }

                                    // In the example, 10 against 9 returns 1, whereas plain text
                                    // comparison would put "Base 10" first.
                                    if (nX < nY)
                                        return -1;
                                    else if (nX == nY)
                                        return 0;
                                    else
                                        return 1;
                                }
                            }
                        }
                    }
                }
            }

            // Used for every pair the suffix rule cannot handle: culture-sensitive comparison of
            // the full strings.
            return (x as String).CompareTo(y as String);
        }
         
        #endregion
    }
}
