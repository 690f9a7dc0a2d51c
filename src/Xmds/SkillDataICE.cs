namespace Xmds {
using System;
using System.Collections.Generic;
using Ice;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class SkillDataICEPrxHelper : Ice.ObjectPrxHelperBase, SkillDataICEPrx
{
    public static SkillDataICEPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SkillDataICEPrx d = b as SkillDataICEPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SkillDataICEPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SkillDataICEPrx d = b as SkillDataICEPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SkillDataICEPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SkillDataICEPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SkillDataICEPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SkillDataICEPrx d = b as SkillDataICEPrx;
        if(ReferenceEquals(d, null))
        {
            SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SkillDataICEPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SkillDataICEPrxHelper h = new SkillDataICEPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Ice::Object",
        "::Xmds::SkillDataICE"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    public static void write__(IceInternal.BasicStream os__, SkillDataICEPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static SkillDataICEPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SkillDataICEPrxHelper result = new SkillDataICEPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public sealed class SkillDataSeqHelper
{
    public static void write(IceInternal.BasicStream os__, SkillDataICE[] v__)
    {
        if(v__ == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(v__.Length);
            for(int ix__ = 0; ix__ < v__.Length; ++ix__)
            {
                os__.writeObject(v__[ix__]);
            }
        }
    }
    
    public static SkillDataICE[] read(IceInternal.BasicStream is__)
    {
        SkillDataICE[] v__;
        int szx__ = is__.readAndCheckSeqSize(1);
        v__ = new SkillDataICE[szx__];
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            IceInternal.ArrayPatcher<SkillDataICE> patch__ = new IceInternal.ArrayPatcher<SkillDataICE>("::Xmds::SkillDataICE", v__, ix__);
            is__.readObject(patch__);
        }
        return v__;
    }
}

}
