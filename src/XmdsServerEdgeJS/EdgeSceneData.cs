/*
 * Builds a flat copy of an editor SceneData. It takes the scene's scalar settings and attribute
 * list, then adds one wrapper per point, region, decoration, unit, item and ability, in the source
 * order. Abilities go through ConvertToEdgeAbilityData, which EdgeSceneObjectData also uses for
 * abilities attached to scene objects. Kinds the converter does not recognise are left out of
 * Abilities rather than stored as null.
 */
using System.Collections.Generic;
using CommonAI.Zone.ZoneEditor;

namespace XmdsServerEdgeJS
{
    public class EdgeSceneData
    {
        public int TemplateID;
        public int ID;
        public string FileName;
        public string BGM;
        public int TotalTimeLimitSEC;
        public string ResourceProperty;
        public string Name;
        public string Desc;
        public List<string> Attributes;
        public int MaxPlayer;
        public int MaxUnit;
        public int DefaultUnitLevel;

        /// <summary>
        /// Checks the runtime type against the five supported kinds in order and builds the
        /// matching wrapper; the first match wins. Any other type, or a null ad, leaves ead null,
        /// so callers must check the result.
        /// </summary>
        public static EdgeAbilityData ConvertToEdgeAbilityData(AbilityData ad)
        {
            EdgeAbilityData ead = null;

            if (ad is PlayerStartAbilityData)
            {
                ead = new EdgePlayerStartAbilityData(ad);
            }
            else if (ad is SpawnUnitAbilityData)
            {
                ead = new EdgeSpawnUnitAbilityData(ad);
            }
            else if (ad is UnitTransportAbilityData)
            {
                ead = new EdgeUnitTransportAbilityData(ad);
            }
            else if (ad is SceneTransportAbilityData)
            {
                ead = new EdgeSceneTransportAbilityData(ad);
            }
            else if (ad is SpawnItemAbilityData)
            {
                ead = new EdgeSpawnItemAbilityData(ad);
            }

            return ead;
        }

        public List<EdgePointData> Points = new List<EdgePointData>();
        public List<EdgeRegionData> Regions = new List<EdgeRegionData>();
        public List<EdgeDecorationData> Decorations = new List<EdgeDecorationData>();
        public List<EdgeUnitData> Units = new List<EdgeUnitData>();
        public List<EdgeItemData> Items = new List<EdgeItemData>();
        public List<EdgeAbilityData> Abilities = new List<EdgeAbilityData>();

        public EdgeSceneData(SceneData data)
        {
            this.TemplateID = data.TemplateID;
            this.ID = data.ID;
            this.FileName = data.FileName;
            this.BGM = data.BGM;
            this.TotalTimeLimitSEC = data.TotalTimeLimitSEC;
            this.ResourceProperty = data.ResourceProperty;
            this.Name = data.Name;
            this.Desc = data.Desc;
            // A missing attribute list becomes an empty one, so Attributes is never null after
            // construction; a present list is copied into a new list.
            if (data.Attributes != null)
            {
                this.Attributes = new List<string>(data.Attributes);
            }
            else
            {
                this.Attributes = new List<string>();
            }
            this.MaxPlayer = data.MaxPlayer;
            this.MaxUnit = data.MaxUnit;
            this.DefaultUnitLevel = data.DefaultUnitLevel;

            // The collection lists are created by their field initialisers, which run before this
            // constructor body, so each loop only appends.
            foreach (PointData item in data.Points)
            {
                this.Points.Add(new EdgePointData(item));
            }

            foreach (RegionData item in data.Regions)
            {
                this.Regions.Add(new EdgeRegionData(item));
            }

            foreach (DecorationData item in data.Decorations)
            {
                this.Decorations.Add(new EdgeDecorationData(item));
            }

            foreach (UnitData item in data.Units)
            {
                this.Units.Add(new EdgeUnitData(item));
            }

            foreach (ItemData item in data.Items)
            {
                this.Items.Add(new EdgeItemData(item));
            }

            foreach (AbilityData item in data.Abilities)
            {
                EdgeAbilityData ead = ConvertToEdgeAbilityData(item);
                // Unsupported ability kinds return null and are skipped here, so Abilities can
                // hold fewer entries than data.Abilities.
                if (ead != null)
                {
                    this.Abilities.Add(ead);
                }
            }
        }
    }
}
