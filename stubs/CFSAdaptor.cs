// Stand-in for the maker's CFSAdaptor library, which is outside this repository and cannot be
// had: only the types that CFSWrapper uses.
namespace CFSAdaptor
{
    /// <summary>
    /// Status codes of the communication with the licence server; CFSWrapper names none.
    /// </summary>
    public enum ManagedFlxCommsStatusCodes
    {
    }
    /// <summary>
    /// Told of a change of communication status; returns the status to go on with.
    /// </summary>
    public delegate ManagedFlxCommsStatusCodes CommunicationStatusChangeHandler(ManagedFlxCommsStatusCodes statusOld, ManagedFlxCommsStatusCodes statusNew);
}
