// Stand-in for the maker's custom_exception library, which is outside this repository and cannot
// be had: only the members that CFSWrapper calls.
using System;

namespace custom_exception
{
    /// <summary>
    /// An exception that carries its error ID at the front of Source, as "ID|message".
    /// </summary>
    public class CCustomException : Exception
    {
        #region public method
        public CCustomException(uint errorID, string message) : base(message)
        {
            Source = errorID + "|" + message;
        }
        #endregion

        #region static method
        /// <summary>
        /// True only when ex.Source starts with an unsigned number followed by '|', for any
        /// exception type, so that CLicenseManagerWrapper.GetErrorID can read it without throwing.
        /// </summary>
        public static bool CheckErrorIDExsists(Exception ex)
        {
            string source = ex.Source;
            int pos = (source == null) ? -1 : source.IndexOf("|", 0);
            uint errorID;
            return pos != -1 && uint.TryParse(source.Substring(0, pos), out errorID);
        }
        #endregion
    }
}
