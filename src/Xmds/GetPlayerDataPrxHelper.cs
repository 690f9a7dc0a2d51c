namespace Xmds {
using System;
using System.Collections.Generic;
using Ice;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class GetPlayerDataPrxHelper : Ice.ObjectPrxHelperBase, GetPlayerDataPrx
{
    public static GetPlayerDataPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetPlayerDataPrx d = b as GetPlayerDataPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetPlayerDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetPlayerDataPrx d = b as GetPlayerDataPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetPlayerDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetPlayerDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetPlayerDataPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetPlayerDataPrx d = b as GetPlayerDataPrx;
        if(ReferenceEquals(d, null))
        {
            GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetPlayerDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetPlayerDataPrxHelper h = new GetPlayerDataPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Ice::Object",
        "::Xmds::GetPlayerData"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    public static void write__(IceInternal.BasicStream os__, GetPlayerDataPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static GetPlayerDataPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            GetPlayerDataPrxHelper result = new GetPlayerDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
