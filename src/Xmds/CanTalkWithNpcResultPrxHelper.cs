namespace Xmds {
using System;
using System.Collections.Generic;
using Ice;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class CanTalkWithNpcResultPrxHelper : Ice.ObjectPrxHelperBase, CanTalkWithNpcResultPrx
{
    public static CanTalkWithNpcResultPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcResultPrx d = b as CanTalkWithNpcResultPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcResultPrx d = b as CanTalkWithNpcResultPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcResultPrx checkedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId()))
            {
                CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CanTalkWithNpcResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId(), ctx))
            {
                CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CanTalkWithNpcResultPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcResultPrx d = b as CanTalkWithNpcResultPrx;
        if(ReferenceEquals(d, null))
        {
            CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        CanTalkWithNpcResultPrxHelper h = new CanTalkWithNpcResultPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Ice::Object",
        "::Xmds::CanTalkWithNpcResult"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    public static void write__(IceInternal.BasicStream os__, CanTalkWithNpcResultPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static CanTalkWithNpcResultPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            CanTalkWithNpcResultPrxHelper result = new CanTalkWithNpcResultPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
