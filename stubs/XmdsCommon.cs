// Stand-in for the game's shared libraries (XmdsCommon, XmdsCommonServer), which cannot be had
// here: a plain stand-in, not the game. Data and event classes hold the members that the zone
// service uses; a unit's virtual keeps the state that the zone or the caller gave it.
using System.Collections.Generic;
using System.Web.Helpers;
using CommonAI.Data;
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using XmdsCommon.Plugin;

namespace XmdsCommon.Plugin
{
    public enum XmdsUnitPro { }

    public class XmdsUnitBaseInfo
    {
        public string name;
        public int force;
        public int alliesForce;
        public string GuildID;
        public string GuildName;
        public XmdsUnitPro ProType;
        public int ServerID;
        public int TitleID;
        public int UnitLv;
        public int VIPLv;
        public byte StateLv;
        public XmdsConstConfig.SpecialState SPState;
        public int logicServerId;
        public byte sex;
        public string uuid;
        public float potionAddition;
    }

    public class PKInfo
    {
        public PKMode CurPKMode;
        public int CurPKValue;
        public PKLevel CurPKLevel;
    }

    public class XmdsAvatarInfo
    {
        public enum XmdsAvatar { }

        public XmdsAvatar PartTag;
        public string FileName;
        public byte EffectType;
    }

    public class XmdsUnitProp
    {
        public int HP;
        public int MP;
    }

    public class GameSkill
    {
        public int SkillID;
        public int SkillLevel;
        public XmdsSkillType SkillType;
        public int TalentSkillLevel1;
        public int TalentSkillLevel2;
        public int TalentSkillLevel3;
        public long SkillTimestampMS;
        public int SkillCDDecreasePercent;
        public bool AutoLaunch;
    }

    public class XmdsUnitSkillInfo
    {
        public List<GameSkill> UnitSkills;
    }

    public class PetBaseInfo
    {
        public string AvatarModel;
        public int AvatarModelScale;
        public string EffectModel;
        public int EffectScale;
        public int EffectSceneScale;
        public int level;
        public string name;
        public byte QColor;
        public int TemplateID;
        public string IconName;
        public byte StateLv;
    }

    public class XmdsPetConifg
    {
        public enum XmdsPetFollowMode { }

        public XmdsPetFollowMode Mode;
    }

    public class PetData
    {
        public PetBaseInfo BaseInfo;
        public XmdsUnitProp UnitProp;
        public XmdsUnitSkillInfo SkillInfo;
        public XmdsPetConifg PetConfig;
    }

    public class SceneInfo
    {
        public bool AllowAutoGuard;
    }

    /// <summary>A quest; its task type, target and completion are read from its attributes.</summary>
    public class XmdsQuestData : QuestData
    {
        public void AddAttribute(string key, string value)
        {
            Attributes[key] = value;
        }

        private static string get(QuestData q, string key)
        {
            string v;
            return q.Attributes.TryGetValue(key, out v) ? v : null;
        }

        public static int GetTaskType(QuestData q) { return int.Parse(get(q, "TaskType") ?? "0"); }
        public static int GetTargetID(QuestData q) { return int.Parse(get(q, "TargetID") ?? "0"); }
        public static bool IsTargetComplete(QuestData q) { return get(q, "TargetComplete") == "1"; }
    }

    public class XmdsQuestFlag
    {
        public string FlagName;
        public string FlagValue;
    }

    public class XmdsUnitData
    {
        public XmdsUnitBaseInfo BaseInfo;
        public PKInfo UnitPKInfo;
        public List<XmdsAvatarInfo> AvatarList;
        public XmdsUnitProp Prop;
        public XmdsUnitProp PropExt;
        public XmdsUnitSkillInfo Skills;
        public XmdsUnitSkillInfo CardSkills;
        public PetData UnitPetData;
        public SceneInfo UnitSceneInfo;
        public List<QuestData> Tasks = new List<QuestData>();
        public List<XmdsQuestFlag> QuestFlags = new List<XmdsQuestFlag>();
        public bool PlayerEntered;
    }

    public class XmdsUnitProperties
    {
        public XmdsUnitData ServerData;
    }

    public class XmdsItemProperties
    {
        public bool IsTaskItem;
        public int ItemType;
    }

    public class DropItem
    {
        public string ObjID;
    }
}

namespace XmdsCommon.EditorData
{
    public class XmdsSceneTransportAbilityData : CommonAI.Zone.ZoneEditor.SceneTransportAbilityData
    {
    }
}

namespace XmdsCommon.Message
{
    public class XmdsUnitBaseInfoEventB2C
    {
        public readonly XmdsUnitBaseInfo Info;
        public XmdsUnitBaseInfoEventB2C(XmdsUnitBaseInfo info) { Info = info; }
    }

    public class XmdsUnitPropEventB2C
    {
        public readonly XmdsUnitProp Prop;
        public XmdsUnitPropEventB2C(XmdsUnitProp prop) { Prop = prop; }
    }

    public class PlayAvatarEventB2C
    {
        public readonly List<XmdsAvatarInfo> Avatars;
        public PlayAvatarEventB2C(List<XmdsAvatarInfo> avatars) { Avatars = avatars; }
    }
}

namespace XmdsCommonServer.Message
{
    public class PropertyChangeEventR2B
    {
        public enum PropertyChangeType { }
        public enum ValueType { }

        public PropertyChangeType ChangeType;
        public ValueType ChangeValueType;
        public int ChangeValue;
        public int Duration;
        public long TimestampMS;
    }

    public class PetPropertyChangeEventR2B
    {
        public PropertyChangeEventR2B Order;
    }

    public class PetBaseInfoChangeEventR2B
    {
        public PetBaseInfo BaseInfo;
    }

    public class PetDataChangeEventR2B
    {
        public enum PetDataChangeType { Add, Change, Remove }

        public PetDataChangeType OpType;
        public PetData Data;
    }

    public class PlayerSkillChangeEventR2B
    {
        public enum SkillOperate { }

        public SkillOperate OperateID;
        public List<GameSkill> SkillList;
    }

    public class PetSkillChangeEventR2B
    {
        public PlayerSkillChangeEventR2B.SkillOperate OperateID;
        public List<GameSkill> SkillList;
    }

    public class PlayerPKModeChangeEventR2B { public PKMode CurPKMode; }
    public class PlayerPKValueChangeEventR2B { public int ChangeValue; }
    public class PlayerPKLevelChangeEventR2B { public PKLevel CurPKLv; }
    public class TeamInfoEventR2B { public List<string> UUIDList; }
    public class SyncPlayerInventorySizeEventR2B { public int Size; }
    public class TeamInventorySizeChangeEventR2B { public int size; }
    public class PetFollowModeChangeEventR2B { public XmdsPetConifg.XmdsPetFollowMode mode; }

    public class PlayerSummonMountEventR2B
    {
        public int TimeMS;
        public bool IsSummonMount;
    }

    public class ConsumeItemEventB2R
    {
        public string playerId;
        public int Qty;
        public string Type;
    }

    public class PlayerRebirthEventR2B
    {
        public readonly byte Type;
        public readonly ConsumeItemEventB2R Consume;
        public int HP;
        public int MP;

        public PlayerRebirthEventR2B(byte type, ConsumeItemEventB2R consume)
        {
            Type = type;
            Consume = consume;
        }
    }

    public class TeamMemberEventR2B
    {
        public int followLeader;
        public string uuid;
    }

    public class TeamDataEventR2B
    {
        public string LeaderId;
        public List<TeamMemberEventR2B> TeamMembers;
    }
}

namespace XmdsCommonServer.Plugin
{
    public class HateSystem
    {
        public string GetHatePlayerInfo() { return ""; }
    }

    public class SkillStatusData
    {
        public readonly Dictionary<int, long> SkillTimestampMSMap = new Dictionary<int, long>();
    }

    /// <summary>A unit's game side: PVP, mount, battle status and skill times, as set on it.</summary>
    public class XmdsVirtual : IVirtualUnit
    {
        private readonly HateSystem hate = new HateSystem();
        private readonly SkillStatusData skills = new SkillStatusData();

        public InstanceUnit mUnit;
        public string mPvpTriggerPlayerId;
        public bool InPVP;
        public bool Mounted;
        public bool ItemUsable = true;
        public int CombatState;
        public BattleStatus Status = BattleStatus.Idle;

        public XmdsVirtual(InstanceUnit unit)
        {
            mUnit = unit;
        }

        public bool IsInPVP() { return InPVP; }
        public void TakeOffMount() { Mounted = false; }
        public BattleStatus GetBattleStatus() { return Status; }
        public bool CanUseItem() { return ItemUsable; }
        public HateSystem GetHateSystem() { return hate; }
        public SkillStatusData GetSkillStatusData() { return skills; }
    }

    public class XmdsVirtual_Pet : XmdsVirtual
    {
        public XmdsVirtual_Pet(InstanceUnit unit) : base(unit) { }
    }

    public class XmdsVirtual_Player : XmdsVirtual
    {
        public XmdsVirtual_Pet Pet;

        public XmdsVirtual_Player(InstanceUnit unit) : base(unit) { }

        public XmdsVirtual_Pet GetPet() { return Pet; }
    }

    /// <summary>A unit's data as the game server sends it, taken from the decoded JSON.</summary>
    public class XmdsUnitJsonData
    {
        private readonly DynamicJsonObject json;

        public int UnitId { get; private set; }

        private XmdsUnitJsonData(DynamicJsonObject json)
        {
            this.json = json;
            ResetComputeJson();
        }

        public static implicit operator XmdsUnitJsonData(DynamicJsonObject json)
        {
            return new XmdsUnitJsonData(json);
        }

        public void ResetComputeJson()
        {
            dynamic d = json;
            UnitId = d.UnitId == null ? 0 : (int)d.UnitId;
        }
    }

    public class XmdsUnit : XmdsVirtual
    {
        public XmdsUnitJsonData unitData;

        public XmdsUnit() : base(null) { }
    }
}

namespace XmdsCommonServer.Plugin.Units
{
    public class XmdsInstancePlayer : InstancePlayer
    {
        public readonly List<object[]> SkillChanges = new List<object[]>();

        public XmdsInstancePlayer(string uuid, XmdsUnitProperties properties) : base(uuid)
        {
            Properties = properties;
        }

        public List<QuestData> GetQuests()
        {
            return new List<QuestData>(((XmdsUnitProperties)Properties).ServerData.Tasks);
        }

        public void PlayerChangeSkill(int oldSkillID, int newSkillID, SkillLevelData data)
        {
            SkillChanges.Add(new object[] { oldSkillID, newSkillID, data });
        }
    }

    public class SyncItemInfo
    {
        public object ExtData;
    }

    public class XmdsDropableInstanceItem : InstanceItem
    {
        private readonly object extData;

        public XmdsDropableInstanceItem(ItemTemplate info, float x, float y, object extData) : base(info, x, y)
        {
            this.extData = extData;
        }

        public SyncItemInfo GenSyncInfo(bool network)
        {
            return new SyncItemInfo { ExtData = extData };
        }
    }
}
