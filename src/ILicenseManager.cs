/*
 * Defines the COM-facing contract the wrapper implements: three methods that return integer status
 * codes, and FeatureItem, a struct of string fields that RetrieveFeatureInfo fills once per
 * feature.
 */
using System.Runtime.InteropServices;

namespace CFSWrapper
{
    public struct FeatureItem
    {
        public string ActivationId;
        public string NumAvailable;
        public string NumTotalOrdered;
        public string ProductName;
        public string ProductVersion;
    }
    public interface ILicenseManager
    {
        int CheckAppFeature(string feature, string version);
        int RegisterAppFeature(string AID);
        int RetrieveFeatureInfo(string EID,
                                [MarshalAs(UnmanagedType.LPArray)] out FeatureItem[] Items,
                                out int itemCount);
    }
}
