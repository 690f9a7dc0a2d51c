/*
 * Gives the servant of playerChuanGong a callback whose ice_response ends the asynchronous call
 * with a success reply holding no values.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_playerChuanGong :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_playerChuanGong,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_playerChuanGong(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            // When validateResponse__ returns false, both the writing and the sending are skipped.
            if(validateResponse__(true))
            {
                writeEmptyParams__();
                response__();
            }
        }
    }
}
