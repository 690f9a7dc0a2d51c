/*
 * Answers an asynchronous playerChangeSkill request: the constructor hands the Incoming request to
 * the base class, and ice_response later sends an empty reply on it.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_playerChangeSkill :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_playerChangeSkill,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_playerChangeSkill(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response()
        {
            if(validateResponse__(true))
            {
                // The reply contents are written before response__ sends them.
                writeEmptyParams__();
                response__();
            }
        }
    }
}
