/*
 * Finishes an asynchronous removeItem call when the servant invokes ice_response, writing an empty
 * result and sending it back to the caller.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_removeItem :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_removeItem,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_removeItem(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            // Writing and sending happen only if validateResponse__ returns true.
            if(validateResponse__(true))
            {
                writeEmptyParams__();
                response__();
            }
        }
    }
}
