/*
 * Completes an asynchronous transferToPointPos request with a bool result: ice_response marshals
 * the value into the reply and sends it, or reports a marshaling failure instead.
 */
namespace Xmds
{
    using _System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
    internal class _AMD_XmdsManager_transferToPointPos :
        global::IceInternal.IncomingAsync,
        global::Xmds.AMD_XmdsManager_transferToPointPos,
        global::Ice.AMDCallback
    {
        public _AMD_XmdsManager_transferToPointPos(global::IceInternal.Incoming inc)
            : base(inc)
        {
        }

        public void ice_response(bool ret__)
        {
            if(validateResponse__(true))
            {
                // An Ice.LocalException raised while the bool is written is passed to exception__,
                // and the normal reply is not sent.
                try
                {
                    global::IceInternal.BasicStream ostr__ = startWriteParams__(global::Ice.FormatType.DefaultFormat);
                    ostr__.writeBool(ret__);
                    // Closes the result block opened by startWriteParams__ and marks it as a
                    // successful result.
                    endWriteParams__(true);
                }
                catch(global::Ice.LocalException ex__)
                {
                    exception__(ex__);
                    // Returning here skips response__, so the caller receives only the exception.
                    return;
                }
                response__();
            }
        }
    }
}
