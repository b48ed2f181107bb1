/*
 * Accepts or rejects each edit by building the text that would result and checking it. The checks
 * are: no more decimals than NumberOfDecimals, no more pre-decimal digits than
 * NumberOfPreDecimals, at most one leading minus, and at most one separator.
 */
using System.Linq;

using log4net;
using System.Reflection;

using Android.Text;

using Java.Lang;
namespace ALRINOR.Renvirio.AppCore
{
    public class DecimalFilter : Java.Lang.Object, IInputFilter
    {
        public DecimalFilter(char charDecimalSeperator, int numberOfDecimals)
        {
            m_charDecimalSep = charDecimalSeperator;
            NumberOfDecimals = numberOfDecimals;
        }

        public int NumberOfDecimals { get; set; }
        public int NumberOfPreDecimals { get; set; }

        private bool NumberOfDecimalsValid(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            int idx = text.IndexOf(m_charDecimalSep);
            int iVlLengthAfterDecSep = 0;

            if (idx >= 0)
            {
                iVlLengthAfterDecSep = text.Length - idx - 1;
            }
            // Worked example: for "-12.345", idx is 3, the part after the separator is 7 - 3 - 1 =
            // 3, the integer length is 7 - 3 - 1 = 3, and the pre-decimal length is 3 - 1 = 2.
            var iIntegerLength = text.Length - iVlLengthAfterDecSep - (text[0] == '-' ? 1 : 0);

            var iPreDecimalLength = iIntegerLength - (idx >= 0 ? 1 : 0);

            return iVlLengthAfterDecSep <= NumberOfDecimals && iPreDecimalLength <= NumberOfPreDecimals;
        }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // The replaced range dstart..dend is removed from the current text and the inserted
            // slice of source is put in its place, giving the text as it would look after the
            // edit.
            string localDest = dest.ToString().Remove(dstart, dend - dstart);
            localDest = localDest.Insert(dstart, source.ToString().Substring(start, end - start));

            if (NumberOfDecimalsValid(localDest))
            {
                // A LastIndexOf result of -1 or 0 means the minus sign is either absent or only at
                // the start.
                if (localDest.Count(item => item == '-') <= 1 && localDest.LastIndexOf("-") <= 0 && localDest.Count(item => item == m_charDecimalSep) <= 1)
                    return null;
            }
            // Returning an empty sequence replaces the edit with nothing, which rejects it;
            // returning null keeps the edit unchanged.
            return new Java.Lang.String("");
        }

        protected static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly char m_charDecimalSep;
    }
}
