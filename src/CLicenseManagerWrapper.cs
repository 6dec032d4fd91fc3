/*
 * Exposes license checks, registration and feature lookup through ILicenseManager as integer
 * status codes, where 0 means success. Each public method creates a new CLicenseManager, forwards
 * the call to it, and turns any exception into a code. That code is the ID GetErrorID parses from
 * the exception's Source when CheckErrorIDExsists accepts the exception; otherwise it is a fixed
 * fallback that differs between CCustomException and other exceptions. Only the status-change
 * delegate set in the constructor is kept between calls.
 */
using System;
using System.Collections.Generic;

using SfcLicenseManager;
using CFSAdaptor;
using System.Runtime.InteropServices;

namespace CFSWrapper
{
    /// <summary>
    /// With no generated class interface, COM clients reach this class only through
    /// ILicenseManager.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CLicenseManagerWrapper:ILicenseManager
    {
        #region data
        private CommunicationStatusChangeHandler m_statusHandler;
        #endregion
        #region private method
        /// <summary>
        /// Passes the new status straight through and ignores the old one; it is the target stored
        /// in m_statusHandler.
        /// </summary>
        private ManagedFlxCommsStatusCodes ProxyHandler(ManagedFlxCommsStatusCodes statusOld, ManagedFlxCommsStatusCodes statusNew) { return statusNew; }
        #endregion
        #region public method
        public CLicenseManagerWrapper()
        {
            m_statusHandler = ProxyHandler;
        }
        public int CheckAppFeature(string feature, string version)
        {
            // Starts at 1, so a path that sets nothing reports failure; a feature check returning
            // true gives 0 and false gives 1.
            int returnValue = 1;
            bool result = false;
            try
            {
                CLicenseManager lmgr = new CLicenseManager();
                result = lmgr.CheckAppFeature(feature, version);
                returnValue = (result == true) ? 0 : 1;
            }
            catch (custom_exception.CCustomException ex)
            {
                // CCustomException is caught before System.Exception, so an unrecognised custom
                // exception falls back to 2689 rather than 1634.
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 2689;
                }
            }
            catch (System.Exception ex)
            {
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 1634;
                }
            }
            return returnValue;
        }
        public int RegisterAppFeature(string AID)
        {
            int returnValue = 1;
            try
            {
                CLicenseManager lmgr = new CLicenseManager();
                // The second argument is null; any return without an exception counts as success.
                lmgr.RegisterAppFeature(AID, null);
                returnValue = 0;
            }
            catch (custom_exception.CCustomException ex)
            {
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 2689;
                }
            }
            catch (System.Exception ex)
            {
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 1634;
                }
            }
            return returnValue;
        }
        public int RetrieveFeatureInfo(string EID,
                                        [MarshalAs(UnmanagedType.LPArray)] out FeatureItem[] Items,
                                        out int itemCount)
        {
            int returnValue = 1;
            // The out parameters are set before the try, so a caller sees 0 and null even when the
            // lookup throws.
            itemCount = 0;
            Items = null;
            try
            {
                List<CFeatureItem> items;
                CLicenseManager lmgr = new CLicenseManager();
                lmgr.RetrieveFeatureInfo(EID, out items);
                itemCount = items.Count;
                // With no items, returnValue stays 1 and Items stays null, so an empty result is
                // reported as failure even though itemCount is 0.
                if (itemCount >= 1)
                {
                    Items = new FeatureItem[itemCount];
                    for (int i = 0; i < itemCount; i++)
                    {
                        // FeatureItem is a struct, so these assignments write straight into the
                        // array element, not into a copy.
                        Items[i].ActivationId = items[i].ActivationId;
                        Items[i].NumAvailable = items[i].NumAvailable;
                        Items[i].NumTotalOrdered = items[i].NumTotalOrdered;
                        Items[i].ProductName = items[i].ProductName;
                        Items[i].ProductVersion = items[i].ProductVersion;
                    }
                    returnValue = 0;
                }
            }
            catch (custom_exception.CCustomException ex)
            {
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 2689;
                }
            }
            catch (System.Exception ex)
            {
                if (custom_exception.CCustomException.CheckErrorIDExsists(ex) == true)
                {
                    returnValue = (int)CLicenseManagerWrapper.GetErrorID(ex);
                }
                else
                {
                    returnValue = 1634;
                }
            }
            return returnValue;
        }
        #endregion

        #region static method
        /// <summary>
        /// Reads the text before the first '|' in the exception's Source as the error ID, so a
        /// Source of "1234|detail" gives 1234. Returns 0 when Source is null or has no '|'. A
        /// non-numeric prefix makes Convert.ToUInt32 throw, and because callers run this inside
        /// catch blocks, that exception leaves the calling method.
        /// </summary>
        public static uint GetErrorID(Exception ex)
        {
            string strErrorMsg;
            if (ex.Source != null)
            {
                strErrorMsg = ex.Source;
                int pos = strErrorMsg.IndexOf("|", 0);
                if (pos != -1)
                {
                    return Convert.ToUInt32(strErrorMsg.Substring(0, pos));
                }
                return 0;
            }
            return 0;
        }
        #endregion
    }
}
