/*
 * Lets the servant finish an asynchronous mountainKingRefreshNotify request by calling
 * ice_response, which answers the waiting caller with an empty result.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_mountainKingRefreshNotify :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_mountainKingRefreshNotify,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_mountainKingRefreshNotify(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            if(validateResponse__(true))
            {
                // The empty parameter block is written first, so that response__ sends a complete
                // reply that holds no values.
                writeEmptyParams__();
                response__();
            }
        }
    }
}
