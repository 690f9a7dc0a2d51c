namespace BattleIce
{
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_notifyBattleServer : IceInternal.IncomingAsync, AMD_XmdsManager_notifyBattleServer, Ice.AMDCallback
{
    public _AMD_XmdsManager_notifyBattleServer(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}


[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getZoneStaticData : IceInternal.IncomingAsync, AMD_XmdsManager_getZoneStaticData, Ice.AMDCallback
{
    public _AMD_XmdsManager_getZoneStaticData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getZoneRegions : IceInternal.IncomingAsync, AMD_XmdsManager_getZoneRegions, Ice.AMDCallback
{
    public _AMD_XmdsManager_getZoneRegions(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getBornPlace : IceInternal.IncomingAsync, AMD_XmdsManager_getBornPlace, Ice.AMDCallback
{
    public _AMD_XmdsManager_getBornPlace(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getAllUnitInfo : IceInternal.IncomingAsync, AMD_XmdsManager_getAllUnitInfo, Ice.AMDCallback
{
    public _AMD_XmdsManager_getAllUnitInfo(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getAllNpcInfo : IceInternal.IncomingAsync, AMD_XmdsManager_getAllNpcInfo, Ice.AMDCallback
{
    public _AMD_XmdsManager_getAllNpcInfo(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getAllPlayerUUID : IceInternal.IncomingAsync, AMD_XmdsManager_getAllPlayerUUID, Ice.AMDCallback
{
    public _AMD_XmdsManager_getAllPlayerUUID(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getPlayerData : IceInternal.IncomingAsync, AMD_XmdsManager_getPlayerData, Ice.AMDCallback
{
    public _AMD_XmdsManager_getPlayerData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_onMonsterDiedDrops : IceInternal.IncomingAsync, AMD_XmdsManager_onMonsterDiedDrops, Ice.AMDCallback
{
    public _AMD_XmdsManager_onMonsterDiedDrops(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_helpRevivePlayer : IceInternal.IncomingAsync, AMD_XmdsManager_helpRevivePlayer, Ice.AMDCallback
{
    public _AMD_XmdsManager_helpRevivePlayer(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_revivePlayer : IceInternal.IncomingAsync, AMD_XmdsManager_revivePlayer, Ice.AMDCallback
{
    public _AMD_XmdsManager_revivePlayer(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshSummonMount : IceInternal.IncomingAsync, AMD_XmdsManager_refreshSummonMount, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshSummonMount(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerBasicData : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerBasicData, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerBasicData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerTeamData : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerTeamData, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerTeamData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerRemainBagCountData : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerRemainBagCountData, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerRemainBagCountData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerRemainTeamBagCountData : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerRemainTeamBagCountData, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerRemainTeamBagCountData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPetBaseInfoChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPetBaseInfoChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPetBaseInfoChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPetDataChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPetDataChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPetDataChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(int ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeInt(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerBattleEffect : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerBattleEffect, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerBattleEffect(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_addPlayerAtt : IceInternal.IncomingAsync, AMD_XmdsManager_addPlayerAtt, Ice.AMDCallback
{
    public _AMD_XmdsManager_addPlayerAtt(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerSkill : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerSkill, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerSkill(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_playerChangeSkill : IceInternal.IncomingAsync, AMD_XmdsManager_playerChangeSkill, Ice.AMDCallback
{
    public _AMD_XmdsManager_playerChangeSkill(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerAvatar : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerAvatar, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerAvatar(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getPlayerPKInfoData : IceInternal.IncomingAsync, AMD_XmdsManager_getPlayerPKInfoData, Ice.AMDCallback
{
    public _AMD_XmdsManager_getPlayerPKInfoData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getPlayerSkillCDTime : IceInternal.IncomingAsync, AMD_XmdsManager_getPlayerSkillCDTime, Ice.AMDCallback
{
    public _AMD_XmdsManager_getPlayerSkillCDTime(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_canTalkWithNpc : IceInternal.IncomingAsync, AMD_XmdsManager_canTalkWithNpc, Ice.AMDCallback
{
    public _AMD_XmdsManager_canTalkWithNpc(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPropertyChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPropertyChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPropertyChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPKMode : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPKMode, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPKMode(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(int ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeInt(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPKValue : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPKValue, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPKValue(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPKLevel : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPKLevel, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPKLevel(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_onFinishPickItem : IceInternal.IncomingAsync, AMD_XmdsManager_onFinishPickItem, Ice.AMDCallback
{
    public _AMD_XmdsManager_onFinishPickItem(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPetSkillChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPetSkillChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPetSkillChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_canUseItem : IceInternal.IncomingAsync, AMD_XmdsManager_canUseItem, Ice.AMDCallback
{
    public _AMD_XmdsManager_canUseItem(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(bool ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeBool(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_transferToPointPos : IceInternal.IncomingAsync, AMD_XmdsManager_transferToPointPos, Ice.AMDCallback
{
    public _AMD_XmdsManager_transferToPointPos(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(bool ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeBool(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPetPropertyChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPetPropertyChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPetPropertyChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getPlayerPetData : IceInternal.IncomingAsync, AMD_XmdsManager_getPlayerPetData, Ice.AMDCallback
{
    public _AMD_XmdsManager_getPlayerPetData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_triggrBattleFunction : IceInternal.IncomingAsync, AMD_XmdsManager_triggrBattleFunction, Ice.AMDCallback
{
    public _AMD_XmdsManager_triggrBattleFunction(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_addUnits : IceInternal.IncomingAsync, AMD_XmdsManager_addUnits, Ice.AMDCallback
{
    public _AMD_XmdsManager_addUnits(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(int ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeInt(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshPlayerPetFollowModeChange : IceInternal.IncomingAsync, AMD_XmdsManager_refreshPlayerPetFollowModeChange, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshPlayerPetFollowModeChange(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_playerReady : IceInternal.IncomingAsync, AMD_XmdsManager_playerReady, Ice.AMDCallback
{
    public _AMD_XmdsManager_playerReady(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_refreshTeamData : IceInternal.IncomingAsync, AMD_XmdsManager_refreshTeamData, Ice.AMDCallback
{
    public _AMD_XmdsManager_refreshTeamData(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_autoBattle : IceInternal.IncomingAsync, AMD_XmdsManager_autoBattle, Ice.AMDCallback
{
    public _AMD_XmdsManager_autoBattle(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getPlayerStatistic : IceInternal.IncomingAsync, AMD_XmdsManager_getPlayerStatistic, Ice.AMDCallback
{
    public _AMD_XmdsManager_getPlayerStatistic(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_getInstanceStatistic : IceInternal.IncomingAsync, AMD_XmdsManager_getInstanceStatistic, Ice.AMDCallback
{
    public _AMD_XmdsManager_getInstanceStatistic(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(string ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeString(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_addUnit : IceInternal.IncomingAsync, AMD_XmdsManager_addUnit, Ice.AMDCallback
{
    public _AMD_XmdsManager_addUnit(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response(int ret__)
    {
        if(validateResponse__(true))
        {
            try
            {
                IceInternal.BasicStream ostr__ = startWriteParams__(Ice.FormatType.DefaultFormat);
                ostr__.writeInt(ret__);
                endWriteParams__(true);
            }
            catch(Ice.LocalException ex__)
            {
                exception__(ex__);
                return;
            }
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_removeUnit : IceInternal.IncomingAsync, AMD_XmdsManager_removeUnit, Ice.AMDCallback
{
    public _AMD_XmdsManager_removeUnit(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_removePointUnit : IceInternal.IncomingAsync, AMD_XmdsManager_removePointUnit, Ice.AMDCallback
{
    public _AMD_XmdsManager_removePointUnit(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_transferUnit : IceInternal.IncomingAsync, AMD_XmdsManager_transferUnit, Ice.AMDCallback
{
    public _AMD_XmdsManager_transferUnit(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_removeItem : IceInternal.IncomingAsync, AMD_XmdsManager_removeItem, Ice.AMDCallback
{
    public _AMD_XmdsManager_removeItem(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_changePlayerState : IceInternal.IncomingAsync, AMD_XmdsManager_changePlayerState, Ice.AMDCallback
{
    public _AMD_XmdsManager_changePlayerState(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_playerChuanGong : IceInternal.IncomingAsync, AMD_XmdsManager_playerChuanGong, Ice.AMDCallback
{
    public _AMD_XmdsManager_playerChuanGong(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.6.4")]
internal class _AMD_XmdsManager_mountainKingRefreshNotify : IceInternal.IncomingAsync, AMD_XmdsManager_mountainKingRefreshNotify, Ice.AMDCallback
{
    public _AMD_XmdsManager_mountainKingRefreshNotify(IceInternal.Incoming inc) : base(inc)
    {
    }

    public void ice_response()
    {
        if(validateResponse__(true))
        {
            writeEmptyParams__();
            response__();
        }
    }
}

}
