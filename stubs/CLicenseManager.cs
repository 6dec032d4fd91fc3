// Stand-in for the maker's SfcLicenseManager library and the licence server behind it, which are
// outside this repository and cannot be had: only the members that CFSWrapper calls. It always
// refuses; nothing makes it grant.
using System.Collections.Generic;

using CFSAdaptor;
using custom_exception;

namespace SfcLicenseManager
{
    /// <summary>
    /// One feature of an entitlement, its counts as strings.
    /// </summary>
    public class CFeatureItem
    {
        public string ActivationId;
        public string NumAvailable;
        public string NumTotalOrdered;
        public string ProductName;
        public string ProductVersion;
    }
    /// <summary>
    /// A licence manager whose server refuses every request.
    /// </summary>
    public class CLicenseManager
    {
        #region data
        /// <summary>
        /// The error ID of every refusal.
        /// </summary>
        public const uint RefusalErrorID = 5;
        #endregion

        #region public method
        public bool CheckAppFeature(string feature, string version)
        {
            return false;
        }
        public void RegisterAppFeature(string AID, CommunicationStatusChangeHandler handler)
        {
            throw new CCustomException(RefusalErrorID, "The activation ID " + AID + " was refused.");
        }
        public void RetrieveFeatureInfo(string EID, out List<CFeatureItem> items)
        {
            items = null;
            throw new CCustomException(RefusalErrorID, "The entitlement ID " + EID + " was refused.");
        }
        #endregion
    }
}
