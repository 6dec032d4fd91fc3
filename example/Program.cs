using System;

using CFSWrapper;

namespace CFSWrapperExample
{
    /// <summary>
    /// Calls the wrapper's three methods as a COM client would, from the arguments
    /// FEATURE VERSION AID EID, and prints each return code.
    /// </summary>
    class CProgram
    {
        static void Main(string[] args)
        {
            ILicenseManager manager = new CLicenseManagerWrapper();
            Console.WriteLine("CheckAppFeature: " + manager.CheckAppFeature(args[0], args[1]));
            Console.WriteLine("RegisterAppFeature: " + manager.RegisterAppFeature(args[2]));
            FeatureItem[] items;
            int itemCount;
            int returnValue = manager.RetrieveFeatureInfo(args[3], out items, out itemCount);
            Console.WriteLine("RetrieveFeatureInfo: " + returnValue + ", itemCount " + itemCount);
        }
    }
}
