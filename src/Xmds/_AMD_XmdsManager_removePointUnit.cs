/*
 * Holds an asynchronous removePointUnit request until the servant calls ice_response, which
 * replies with no result values.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_removePointUnit :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_removePointUnit,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_removePointUnit(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            if(validateResponse__(true))
            {
                // writeEmptyParams__ comes first, so that response__ sends a complete reply with
                // no values.
                writeEmptyParams__();
                response__();
            }
        }
    }
}
