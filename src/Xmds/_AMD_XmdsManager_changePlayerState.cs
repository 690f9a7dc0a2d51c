/*
 * Sends the reply for an asynchronous changePlayerState request once the servant calls
 * ice_response; the reply carries no result values.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_changePlayerState :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_changePlayerState,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_changePlayerState(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            // Nothing is written or sent unless validateResponse__ accepts this reply for the
            // pending request.
            if(validateResponse__(true))
            {
                writeEmptyParams__();
                response__();
            }
        }
    }
}
