/*
 * Turns editor ability records from CommonAI.Zone.ZoneEditor into plain objects with public
 * fields, one subclass per ability kind. The base constructor records the source's name and its
 * runtime class name. Each subclass constructor then casts the same source to its own editor type
 * and copies that type's fields. Lists are copied into new List instances, so adding to or
 * removing from the editor's lists later does not change these objects.
 * EdgeSceneData.ConvertToEdgeAbilityData decides which subclass to build.
 */
using System;
using System.Collections.Generic;

namespace XmdsServerEdgeJS
{
    public class EdgeAbilityData
    {
        public string Name;
        public string Type;

        public EdgeAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad)
        {
            Name = ad.Name;
            // GetType().Name is the short class name of the actual object, without its namespace.
            // A SpawnUnitAbilityData gives "SpawnUnitAbilityData", so readers of these objects can
            // tell the kinds apart by this string.
            Type = ad.GetType().Name;
        }
    }

    public class EdgePlayerStartAbilityData : EdgeAbilityData
    {

        public int START_Force = 0;
        public int TestActorTemplateID = 0;
        public int TestActorLevel;

        public EdgePlayerStartAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad):base(ad)
        {
            // The as cast yields null unless ad really is a PlayerStartAbilityData, and the next
            // line would then throw. Callers must pass the matching type, which the is checks in
            // ConvertToEdgeAbilityData guarantee.
            CommonAI.Zone.ZoneEditor.PlayerStartAbilityData temp = ad as CommonAI.Zone.ZoneEditor.PlayerStartAbilityData;
            this.START_Force = temp.START_Force;
            this.TestActorTemplateID = temp.TestActorTemplateID;
            this.TestActorLevel = temp.TestActorLevel;
        } 
    }

    public class EdgeSpawnUnitAbilityData : EdgeAbilityData
    {
        public List<CommonAI.Zone.ZoneEditor.SpawnUnitAbilityData.SpawnUnit> UnitTemplates;
        public List<int> UnitTemplatesID;
        public int UnitLevel;
        public int StartTimeDelayMS;
        /// <summary>
        /// The initial 5000 and 5 are only starting values; the constructor always overwrites both
        /// with the source's values.
        /// </summary>
        public int IntervalMS = 5000;
        public int OnceCount = 5;
        public int TotalLimit;
        public int AliveLimit;
        public bool WithoutAlive;
        public int Force;
        public string UnitTag;
        public string UnitName;

        public string StartPointName;

        public EdgeSpawnUnitAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad) : base(ad)
        {
            // Same precondition as the other subclasses: ad must be a SpawnUnitAbilityData, or
            // temp is null.
            CommonAI.Zone.ZoneEditor.SpawnUnitAbilityData temp = ad as CommonAI.Zone.ZoneEditor.SpawnUnitAbilityData;
            this.UnitTemplates = new List<CommonAI.Zone.ZoneEditor.SpawnUnitAbilityData.SpawnUnit>(temp.UnitTemplates);
            this.UnitTemplatesID = new List<int>(temp.UnitTemplatesID);
            this.UnitLevel = temp.UnitLevel;
            this.StartTimeDelayMS = temp.StartTimeDelayMS;
            this.IntervalMS = temp.IntervalMS;
            this.OnceCount = temp.OnceCount;
            this.TotalLimit = temp.TotalLimit;
            this.AliveLimit = temp.AliveLimit;
            this.WithoutAlive = temp.WithoutAlive;
            // Force comes from GetForce() here, unlike EdgeSpawnItemAbilityData, which reads the
            // Force field directly.
            this.Force = temp.GetForce();
            this.UnitTag = temp.UnitTag;
            this.UnitName = temp.UnitName;
            this.StartPointName = temp.StartPointName;
        }
    }

    public class EdgeUnitTransportAbilityData : EdgeAbilityData
    {
        public string NextPosition;
        public int AcceptUnitType;
        public bool AcceptUnitTypeForAll;
        public int AcceptForce;
        public bool AcceptForceForAll;

        public EdgeUnitTransportAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad) : base(ad)
        {
            CommonAI.Zone.ZoneEditor.UnitTransportAbilityData temp = ad as CommonAI.Zone.ZoneEditor.UnitTransportAbilityData;
            this.NextPosition = temp.NextPosition;
            // The enum is stored as its underlying number, so this object carries a plain int.
            this.AcceptUnitType = (int)temp.AcceptUnitType;
            this.AcceptUnitTypeForAll = temp.AcceptUnitTypeForAll;
            this.AcceptForce = temp.AcceptForce;
            this.AcceptForceForAll = temp.AcceptForceForAll;
        }
    }

    public class EdgeSceneTransportAbilityData : EdgeAbilityData
    {
        public int NextSceneID;
        public string NextScenePosition;

        public EdgeSceneTransportAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad) : base(ad)
        {
            CommonAI.Zone.ZoneEditor.SceneTransportAbilityData temp = ad as CommonAI.Zone.ZoneEditor.SceneTransportAbilityData;
            this.NextSceneID = temp.NextSceneID;
            this.NextScenePosition = temp.NextScenePosition;
        }
    }

    public class EdgeSpawnItemAbilityData : EdgeAbilityData
    {
        public List<CommonAI.Zone.ZoneEditor.SpawnItemAbilityData.SpawnItem> ItemTemplates;
        public int StartTimeDelayMS;
        public int IntervalMS;
        public int OnceCount;
        public int TotalLimit;
        public int AliveLimit;
        public bool WithoutAlive;
        public int Force;
        public string UnitTag;
        public string UnitName;

        public EdgeSpawnItemAbilityData(CommonAI.Zone.ZoneEditor.AbilityData ad) : base(ad)
        {
            CommonAI.Zone.ZoneEditor.SpawnItemAbilityData temp = ad as CommonAI.Zone.ZoneEditor.SpawnItemAbilityData;
            // ItemTemplates is a new list holding the source's entries, as with UnitTemplates.
            this.ItemTemplates = new List<CommonAI.Zone.ZoneEditor.SpawnItemAbilityData.SpawnItem>(temp.ItemTemplates);
            this.StartTimeDelayMS = temp.StartTimeDelayMS;
            this.IntervalMS = temp.IntervalMS;
            this.OnceCount = temp.OnceCount;
            this.TotalLimit = temp.TotalLimit;
            this.AliveLimit = temp.AliveLimit;
            this.WithoutAlive = temp.WithoutAlive;
            this.Force = temp.Force;
            this.UnitTag = temp.UnitTag;
            this.UnitName = temp.UnitName;
        }
    }
}
