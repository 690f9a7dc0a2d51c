namespace Xmds {
using System;
using System.Collections.Generic;
using Ice;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class RefreshPlayerPropertyChangePrxHelper : Ice.ObjectPrxHelperBase, RefreshPlayerPropertyChangePrx
{
    public static RefreshPlayerPropertyChangePrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        RefreshPlayerPropertyChangePrx d = b as RefreshPlayerPropertyChangePrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static RefreshPlayerPropertyChangePrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        RefreshPlayerPropertyChangePrx d = b as RefreshPlayerPropertyChangePrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static RefreshPlayerPropertyChangePrx checkedCast(Ice.ObjectPrx b, string f)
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
                RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static RefreshPlayerPropertyChangePrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static RefreshPlayerPropertyChangePrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        RefreshPlayerPropertyChangePrx d = b as RefreshPlayerPropertyChangePrx;
        if(ReferenceEquals(d, null))
        {
            RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static RefreshPlayerPropertyChangePrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        RefreshPlayerPropertyChangePrxHelper h = new RefreshPlayerPropertyChangePrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Ice::Object",
        "::Xmds::RefreshPlayerPropertyChange"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    public static void write__(IceInternal.BasicStream os__, RefreshPlayerPropertyChangePrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static RefreshPlayerPropertyChangePrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            RefreshPlayerPropertyChangePrxHelper result = new RefreshPlayerPropertyChangePrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
