namespace Xmds {
using System;
using System.Collections.Generic;
using Ice;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class CanTalkWithNpcPrxHelper : Ice.ObjectPrxHelperBase, CanTalkWithNpcPrx
{
    public static CanTalkWithNpcPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcPrx d = b as CanTalkWithNpcPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcPrx d = b as CanTalkWithNpcPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcPrx checkedCast(Ice.ObjectPrx b, string f)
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
                CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CanTalkWithNpcPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CanTalkWithNpcPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        CanTalkWithNpcPrx d = b as CanTalkWithNpcPrx;
        if(ReferenceEquals(d, null))
        {
            CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CanTalkWithNpcPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        CanTalkWithNpcPrxHelper h = new CanTalkWithNpcPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Ice::Object",
        "::Xmds::CanTalkWithNpc"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    public static void write__(IceInternal.BasicStream os__, CanTalkWithNpcPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static CanTalkWithNpcPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            CanTalkWithNpcPrxHelper result = new CanTalkWithNpcPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
