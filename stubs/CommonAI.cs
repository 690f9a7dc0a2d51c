// Stand-in for the game's battle engine (CommonAI, CommonAIServer.Node), which cannot be had here:
// a plain stand-in, not the game. A zone keeps units, items, flags and actions by id; its state
// comes from what the caller handed in, and it raises its pick and message events on its own pick
// and message paths. Template data comes from EditorTemplates, which the host fills in code.
using System;
using System.Collections.Generic;
using System.Threading;
using CommonAI.Data;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneServer;

namespace CommonAI.Data
{
    public enum PKMode { }
    public enum PKLevel { }
    public enum SceneType { }
    public enum BattleStatus { None, Idle, Fight }
    public enum UnitActionStatus { Idle, Normal, Move, Attack, UseSkill, AttackEvent }

    public class XmdsConstConfig
    {
        public enum AreaType { }
        public enum SpecialState { }
    }

    public class GSCreateAreaData
    {
        public int value1;
        public int value2;
    }

    public class SkillLevelData
    {
        public int SkillLevel;
        public int TalentSkillLevel1;
        public int TalentSkillLevel2;
        public int TalentSkillLevel3;
        public CommonAI.Zone.Helper.XmdsSkillType skillType;
    }
}

namespace CommonAI.Zone.Helper
{
    public enum XmdsSkillType { Normal, CARD }
}

namespace CommonAI.Zone
{
    public class UnitInfo
    {
        public enum UnitType { Player, Monster, NPC }

        public int TemplateID;
        public UnitType UType = UnitType.Monster;
    }

    public class ItemTemplate
    {
        public int ID;
        public object Properties;

        public int TemplateID { get { return ID; } }
    }

    public class QuestData
    {
        public string TaskID;
        public string TaskState;
        public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>();
    }

    public class UnitGuardAction
    {
        public bool guard;
        public uint object_id;
        public bool forceNotify;
    }
}

namespace CommonAI.Zone.Instance
{
    public interface IVirtualUnit
    {
        bool IsInPVP();
        void TakeOffMount();
        BattleStatus GetBattleStatus();
    }

    public class InstanceZoneObject
    {
        private static int activeObjects;
        private static int allocObjects;

        public static int ActiveObjectCount { get { return activeObjects; } }
        public static int AllocObjectCount { get { return allocObjects; } }

        public uint ID { get; internal set; }
        public float X { get; protected set; }
        public float Y { get; protected set; }
        public float Direction { get; protected set; }
        public InstanceZone Parent { get; internal set; }

        public InstanceZoneObject()
        {
            Interlocked.Increment(ref activeObjects);
            Interlocked.Increment(ref allocObjects);
        }

        internal void Release()
        {
            Interlocked.Decrement(ref activeObjects);
            Parent = null;
        }

        public void SetPosition(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class UnitStatistic
    {
        public long TotalDamage;
        public long TotalHealing;
        public long SelfDamage;
        public int KillPlayerCount;
        public int KillUnitCount;
        public int DeadCount;

        public void Reset()
        {
            TotalDamage = TotalHealing = SelfDamage = 0;
            KillPlayerCount = KillUnitCount = DeadCount = 0;
        }
    }

    public class SyncUnitInfo
    {
        public uint ObjectID;
        public byte Force;
        public int TemplateID;
        public string PlayerUUID;
        public float x;
        public float y;
    }

    public class InstanceUnit : InstanceZoneObject
    {
        public class State
        {
            public readonly InstanceUnit Unit;
            public bool IsMarkRemove { get; private set; }

            public State(InstanceUnit unit)
            {
                Unit = unit;
            }

            public void MarkRemove()
            {
                IsMarkRemove = true;
            }
        }

        public class StateDaZuo : State
        {
            public readonly int TimeMS;
            public StateDaZuo(InstanceUnit unit, int time) : base(unit) { TimeMS = time; }
        }

        public class StateDaZuoRecoveryAttr : State
        {
            public readonly int TimeMS;
            public StateDaZuoRecoveryAttr(InstanceUnit unit, int time) : base(unit) { TimeMS = time; }
        }

        public class StateClearYaoQi : State
        {
            public StateClearYaoQi(InstanceUnit unit) : base(unit) { }
        }

        public class StateDuJie : State
        {
            public StateDuJie(InstanceUnit unit) : base(unit) { }
        }

        public class StateChuanGongA : State
        {
            public StateChuanGongA(InstanceUnit unit) : base(unit) { }
        }

        public class StateChuanGongB : State
        {
            public StateChuanGongB(InstanceUnit unit) : base(unit) { }
        }

        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public UnitInfo Info = new UnitInfo();
        public string Name;
        public byte Force;
        public IVirtualUnit Virtual;
        public object Properties;
        public int CurrentHP;
        public int CurrentMP;
        public float BodyBlockSize = 0.5f;
        public bool IsActive = true;
        public UnitStatistic Statistic = new UnitStatistic();
        public State CurrentState;
        public UnitActionStatus CurrentActionStatus = UnitActionStatus.Idle;

        public int current_hp { get { return CurrentHP; } }
        public int current_mp { get { return CurrentMP; } }
        public virtual string PlayerUUID { get { return null; } }

        public object GetAttribute(string key)
        {
            object v;
            return attributes.TryGetValue(key, out v) ? v : null;
        }

        public void SetAttribute(string key, object value)
        {
            attributes[key] = value;
        }

        public SyncUnitInfo GenSyncUnitInfo()
        {
            return new SyncUnitInfo { ObjectID = ID, Force = Force, TemplateID = Info.TemplateID, PlayerUUID = PlayerUUID, x = X, y = Y };
        }

        public void transport(float x, float y, bool flag, int time)
        {
            SetPosition(x, y);
        }

        public void setPos(float x, float y, bool sync)
        {
            SetPosition(x, y);
        }

        public void faceTo(float direction)
        {
            Direction = direction;
        }

        public void changeState(State state, bool force)
        {
            CurrentState = state;
        }
    }

    public class InstancePlayer : InstanceUnit
    {
        private readonly string uuid;

        public bool IsRobot;
        public bool IsGuard;

        public InstancePlayer(string uuid)
        {
            this.uuid = uuid;
            Info.UType = UnitInfo.UnitType.Player;
        }

        public override string PlayerUUID { get { return uuid; } }
    }

    public class InstanceItem : InstanceZoneObject
    {
        public readonly ItemTemplate Info;
        public bool PickAll;

        public InstanceItem(ItemTemplate info, float x, float y)
        {
            Info = info;
            SetPosition(x, y);
        }

        public bool IsPickAll()
        {
            return PickAll;
        }
    }

    public class InstanceFlag
    {
        public string Name;
        public bool Enable;
    }

    public class InstanceZone : IDisposable
    {
        private static int activeZones;
        private static int allocZones;

        public static int ActiveZoneCount { get { return activeZones; } }
        public static int AllocZoneCount { get { return allocZones; } }

        private Dictionary<uint, InstanceZoneObject> objects = new Dictionary<uint, InstanceZoneObject>();
        private readonly Dictionary<string, InstanceFlag> flags = new Dictionary<string, InstanceFlag>();
        private uint nextId = 1;

        public readonly EditorTemplates Templates;
        public readonly string UUID;
        public readonly int SceneID;
        public readonly List<object> Actions = new List<object>();
        public readonly List<SendMessageR2B> MessagesFromGameServer = new List<SendMessageR2B>();

        public event Action<InstanceZone, InstanceUnit, InstanceItem> OnUnitGotInstanceItem;
        public event Action<InstanceZone, InstanceUnit, InstanceUnit> OnUnitPickUnit;
        public event Action<InstanceZone, SendMessageB2R> OnSendMessageToGS;
        public event Func<InstanceZone, InstanceUnit, InstanceItem, bool> OnTryPickItem;

        public InstanceZone(EditorTemplates templates, string uuid, int sceneId)
        {
            Templates = templates;
            UUID = uuid;
            SceneID = sceneId;
            Interlocked.Increment(ref activeZones);
            Interlocked.Increment(ref allocZones);
        }

        public int GetSceneID() { return SceneID; }
        public bool IsObjectMapNull() { return objects == null; }
        public int AllUnitsCount { get { return count<InstanceUnit>(); } }
        public int AllItemsCount { get { return count<InstanceItem>(); } }
        public int AllSpellsCount { get { return 0; } }
        public int AllPlayersCount { get { return count<InstancePlayer>(); } }

        private int count<T>() where T : InstanceZoneObject
        {
            return all<T>().Count;
        }

        private List<T> all<T>() where T : InstanceZoneObject
        {
            List<T> list = new List<T>();
            foreach (var o in objects.Values)
            {
                if (o is T) list.Add((T)o);
            }
            return list;
        }

        public uint AddObject(InstanceZoneObject obj)
        {
            obj.ID = nextId++;
            obj.Parent = this;
            objects[obj.ID] = obj;
            return obj.ID;
        }

        public void AddActor(InstanceUnit unit)
        {
            AddObject(unit);
        }

        public void AddFlag(string name, bool enable)
        {
            if (name != null)
            {
                flags[name] = new InstanceFlag { Name = name, Enable = enable };
            }
        }

        public InstanceFlag getFlag(string name)
        {
            InstanceFlag f;
            return name != null && flags.TryGetValue(name, out f) ? f : null;
        }

        public int AddUnit(int unitTemplateID, string name, byte force, string flag, float x, float y, float direction,
            int lifeEndTime, int lifeTime, bool showLifeTime, byte maxPickPlayers, short maxPickTimes, short gotInterval,
            float offset, string playerId, InstanceZone zone)
        {
            InstanceUnit unit = new InstanceUnit { Info = Templates.GetUnit(unitTemplateID), Name = name, Force = force };
            unit.SetPosition(x, y);
            unit.faceTo(direction);
            return (int)AddObject(unit);
        }

        private T get<T>(uint id) where T : InstanceZoneObject
        {
            InstanceZoneObject o;
            return objects != null && objects.TryGetValue(id, out o) ? o as T : null;
        }

        public InstanceUnit getUnit(uint id) { return get<InstanceUnit>(id); }
        public InstanceItem getItem(uint id) { return get<InstanceItem>(id); }

        public InstancePlayer getPlayerByUUID(string uuid)
        {
            return all<InstancePlayer>().Find(p => p.PlayerUUID == uuid);
        }

        public List<InstanceItem> GetAllItems()
        {
            return all<InstanceItem>();
        }

        public void GetAllUnits(List<InstanceUnit> list)
        {
            list.AddRange(all<InstanceUnit>());
        }

        private void remove<T>(uint id) where T : InstanceZoneObject
        {
            if (get<T>(id) != null)
            {
                objects[id].Release();
                objects.Remove(id);
            }
        }

        public void RemoveUnitByID(uint id) { remove<InstanceUnit>(id); }
        public void RemoveItemByID(uint id) { remove<InstanceItem>(id); }
        public void RemoveObjectByID(uint id) { remove<InstanceZoneObject>(id); }

        public void pushAction(object action)
        {
            Actions.Add(action);
        }

        public void RecvMessageFromGameServer(SendMessageR2B msg)
        {
            MessagesFromGameServer.Add(msg);
        }

        /// <summary>A unit picks an item: the try-pick handlers may refuse it; a picked item leaves the zone.</summary>
        public bool PickItem(InstanceUnit unit, InstanceItem item)
        {
            if (OnTryPickItem != null)
            {
                foreach (Func<InstanceZone, InstanceUnit, InstanceItem, bool> h in OnTryPickItem.GetInvocationList())
                {
                    if (!h(this, unit, item)) return false;
                }
            }
            RemoveItemByID(item.ID);
            OnUnitGotInstanceItem?.Invoke(this, unit, item);
            return true;
        }

        public void PickUnit(InstanceUnit unit, InstanceUnit pickable)
        {
            OnUnitPickUnit?.Invoke(this, unit, pickable);
        }

        public void SendMessageToGS(string message)
        {
            OnSendMessageToGS?.Invoke(this, new SendMessageB2R { Message = message });
        }

        public void Dispose()
        {
            if (objects != null)
            {
                foreach (var o in objects.Values) o.Release();
                objects = null;
                Interlocked.Decrement(ref activeZones);
            }
        }
    }
}

namespace CommonAI.Zone.ZoneEditor
{
    /// <summary>The template set: scenes, unit and item templates by id, filled by the host.</summary>
    public class EditorTemplates
    {
        public readonly Dictionary<int, SceneData> Scenes = new Dictionary<int, SceneData>();
        public readonly Dictionary<int, UnitInfo> Units = new Dictionary<int, UnitInfo>();
        public readonly Dictionary<int, ItemTemplate> Items = new Dictionary<int, ItemTemplate>();

        public UnitInfo GetUnit(int id)
        {
            UnitInfo u;
            return Units.TryGetValue(id, out u) ? u : new UnitInfo { TemplateID = id };
        }

        public ItemTemplate GetItem(int id)
        {
            ItemTemplate t;
            return Items.TryGetValue(id, out t) ? t : new ItemTemplate { ID = id };
        }
    }

    public enum RegionType { }

    public class AbilityData
    {
        public string Name;
    }

    public class PlayerStartAbilityData : AbilityData
    {
        public int START_Force;
        public int TestActorTemplateID;
        public int TestActorLevel;
    }

    public class SpawnUnitAbilityData : AbilityData
    {
        public class SpawnUnit { }

        public List<SpawnUnit> UnitTemplates = new List<SpawnUnit>();
        public List<int> UnitTemplatesID = new List<int>();
        public int UnitLevel;
        public int StartTimeDelayMS;
        public int IntervalMS;
        public int OnceCount;
        public int TotalLimit;
        public int AliveLimit;
        public bool WithoutAlive;
        public int Force;
        public string UnitTag;
        public string UnitName;
        public string StartPointName;

        public int GetForce() { return Force; }
    }

    public class UnitTransportAbilityData : AbilityData
    {
        public string NextPosition;
        public UnitInfo.UnitType AcceptUnitType;
        public bool AcceptUnitTypeForAll;
        public int AcceptForce;
        public bool AcceptForceForAll;
    }

    public class SceneTransportAbilityData : AbilityData
    {
        public int NextSceneID;
        public string NextScenePosition;
    }

    public class SpawnItemAbilityData : AbilityData
    {
        public class SpawnItem { }

        public List<SpawnItem> ItemTemplates = new List<SpawnItem>();
        public int StartTimeDelayMS;
        public int IntervalMS;
        public int OnceCount;
        public int TotalLimit;
        public int AliveLimit;
        public bool WithoutAlive;
        public int Force;
        public string UnitTag;
        public string UnitName;
    }

    public class SceneObjectData
    {
        public string Name;
        public string Alias;
        public float X;
        public float Y;
        public string SavePath;
        public int Color;
        public List<AbilityData> Abilities = new List<AbilityData>();
        public string[] Attributes;
        public bool Enable = true;
        public string Script;

        public List<AbilityData> GetAbilities() { return Abilities; }
    }

    public class RegionData : SceneObjectData
    {
        public RegionType RegionType;
        public float W;
        public float H;
    }

    public class PointData : SceneObjectData
    {
        public List<string> NextNames = new List<string>();
    }

    public class DecorationData : SceneObjectData
    {
        public string AnimName;
        public bool Blockable;
        public int BlockValue;
        public float Direction;
        public float GridSizeH;
        public float GridSizeW;
        public float H;
        public float Height;
        public RegionType RegionType;
        public string ResourceID;
        public string ResourceID_Disabled;
        public string ResourceID_Enabled;
        public float Scale;
        public string SoundAmbient;
        public float W;
    }

    public class UnitData : SceneObjectData
    {
        public float Direction;
        public byte Force;
        public float Scale;
        public string StartPointName;
        public int UnitLevel;
        public string UnitTag;
        public int UnitTemplateID;
    }

    public class ItemData : SceneObjectData
    {
        public float Direction;
        public byte Force;
        public int ItemTemplateID;
    }

    public class SceneData
    {
        public int TemplateID;
        public int ID;
        public string FileName;
        public string BGM;
        public int TotalTimeLimitSEC;
        public string ResourceProperty;
        public string Name;
        public string Desc;
        public string[] Attributes;
        public int MaxPlayer;
        public int MaxUnit;
        public int DefaultUnitLevel;
        public List<PointData> Points = new List<PointData>();
        public List<RegionData> Regions = new List<RegionData>();
        public List<DecorationData> Decorations = new List<DecorationData>();
        public List<UnitData> Units = new List<UnitData>();
        public List<ItemData> Items = new List<ItemData>();
        public List<AbilityData> Abilities = new List<AbilityData>();
    }

    /// <summary>A zone made from a scene: its units, items, and a flag for each region and decoration.</summary>
    public class EditorScene : InstanceZone
    {
        public readonly SceneData Data;

        public EditorScene(EditorTemplates templates, SceneData data, string uuid) : base(templates, uuid, data.ID)
        {
            Data = data;
            foreach (RegionData r in data.Regions) AddFlag(r.Name, r.Enable);
            foreach (DecorationData d in data.Decorations) AddFlag(d.Name, d.Enable);
            foreach (UnitData u in data.Units)
            {
                InstanceUnit unit = new InstanceUnit { Info = templates.GetUnit(u.UnitTemplateID), Name = u.Name, Force = u.Force };
                unit.SetPosition(u.X, u.Y);
                unit.faceTo(u.Direction);
                unit.SetAttribute("UnitData", u);
                AddActor(unit);
            }
            foreach (ItemData i in data.Items)
            {
                AddObject(new InstanceItem(templates.GetItem(i.ItemTemplateID), i.X, i.Y));
            }
        }
    }
}

namespace CommonAI.ZoneServer
{
    public class CreateUnitInfoR2B
    {
        public int Force;
        public int alliesForce;
        public string StartFlag;
        public int UnitTemplateID;
        public object UnitPropData;
    }

    public class SendMessageR2B
    {
        public string Message;
        public string[] TriggerUnits;
    }

    public class SendMessageB2R
    {
        public string Message;
    }
}

namespace CommonAI.ZoneServer.JSGModule
{
    public static class JSGServerProfile
    {
        public static readonly Dictionary<int, int> ZoneCreateMS = new Dictionary<int, int>();

        public static void init()
        {
        }

        public static bool CheckPrintAllData()
        {
            return false;
        }

        public static void RecordZoneCreate(int mapTemplateId, int timeMS)
        {
            lock (ZoneCreateMS)
            {
                ZoneCreateMS[mapTemplateId] = timeMS;
            }
        }
    }

    /// <summary>Keeps the boss refresh records that it is told of, by game server id.</summary>
    public static class JSGMountainKingModule
    {
        public class KingRefreshData
        {
            public readonly int MonsterId;
            public readonly long NextRefreshTime;

            public KingRefreshData(int monsterId, long nextRefreshTime)
            {
                MonsterId = monsterId;
                NextRefreshTime = nextRefreshTime;
            }
        }

        public static readonly List<KeyValuePair<string, List<KingRefreshData>>> Notified = new List<KeyValuePair<string, List<KingRefreshData>>>();

        public static void OnMonsterRefreshNotify(string gameSrvId, List<KingRefreshData> data)
        {
            lock (Notified)
            {
                Notified.Add(new KeyValuePair<string, List<KingRefreshData>>(gameSrvId, data));
            }
        }
    }
}

namespace CommonAI.data
{
    /// <summary>Keeps each battle function trigger: the event id and its arguments.</summary>
    public class BattleFunction
    {
        private static readonly BattleFunction instance = new BattleFunction();

        public readonly List<object[]> Triggered = new List<object[]>();

        public static BattleFunction GetInstance()
        {
            return instance;
        }

        public void TriggrBattleFunction(int eventId, XmdsCommonServer.Plugin.XmdsVirtual source, XmdsCommonServer.Plugin.XmdsVirtual target)
        {
            Triggered.Add(new object[] { eventId, source, target });
        }

        public void TriggrBattleFunction(int eventId, XmdsCommonServer.Plugin.XmdsVirtual source, int value1, int value2, int value3, int value4, int value5, int value6)
        {
            Triggered.Add(new object[] { eventId, source, value1, value2, value3, value4, value5, value6 });
        }
    }
}
