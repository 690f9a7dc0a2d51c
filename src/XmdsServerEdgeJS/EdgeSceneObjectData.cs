/*
 * Copies editor scene objects into plain objects with public fields. The base class takes the
 * fields every scene object shares, including its attribute list and its abilities, which are
 * converted through EdgeSceneData.ConvertToEdgeAbilityData. Each subclass passes the same source
 * to the base constructor first and then copies the fields of its own editor type. Enum values are
 * stored as ints.
 */
using System.Collections.Generic;

namespace XmdsServerEdgeJS
{
    public class EdgeSceneObjectData
    {
        public string Name;
        public string Alias;
        public float X;
        public float Y;
        public string SavePath;
        public int Color;
        public List<EdgeAbilityData> Abilities = new List<EdgeAbilityData>();
        public List<string> Attributes;
        public bool Enable;
        public string Script;

        public EdgeSceneObjectData(CommonAI.Zone.ZoneEditor.SceneObjectData data)
        {
            this.Name = data.Name;
            this.Alias = data.Alias;
            this.X = data.X;
            this.Y = data.Y;
            this.SavePath = data.SavePath;
            this.Color = data.Color;

            // Abilities come from GetAbilities(); entries the converter does not support come back
            // null and are not added.
            foreach (var item in data.GetAbilities())
            {
                
                EdgeAbilityData ead = EdgeSceneData.ConvertToEdgeAbilityData(item);
                if(ead != null)
                {
                    this.Abilities.Add(ead);
                }
            }

            // As in EdgeSceneData, a null attribute list becomes an empty one, so Attributes is
            // never null here.
            if (data.Attributes != null)
            {
                this.Attributes = new List<string>(data.Attributes);
            }
            else
            {
                this.Attributes = new List<string>();
            }

            this.Enable = data.Enable;
            this.Script = data.Script;
        }
    }

    public class EdgeRegionData :EdgeSceneObjectData
    {
        public int RegionType;
        public float W;
        public float H;
        /// <summary>
        /// The base constructor runs before this body, so name, position, abilities and attributes
        /// are already set when the region fields are copied.
        /// </summary>
        public EdgeRegionData(CommonAI.Zone.ZoneEditor.RegionData data):base(data)
        {
            // RegionType is stored as the enum's underlying integer value.
            this.RegionType = (int)data.RegionType;
            this.W = data.W;
            this.H = data.H;
        }
    }

    public class EdgePointData : EdgeSceneObjectData
    {
        public List<string> NextNames;
        public EdgePointData(CommonAI.Zone.ZoneEditor.PointData data) : base(data)
        {
            // The next-name list is copied into a new list. The List constructor throws
            // ArgumentNullException if data.NextNames is null, so a point needs a list here, even
            // an empty one.
            this.NextNames = new List<string>(data.NextNames);
        }
    }

    public class EdgeDecorationData : EdgeSceneObjectData
    {
        public string AnimName;
        public bool Blockable;
        public int BlockValue;
        public float Direction;
        public float GridSizeH;
        public float GridSizeW;
        public float H;
        public float Height;
        public int RegionType;
        public string ResourceID;
        public string ResourceID_Disabled;
        public string ResourceID_Enabled;
        public float Scale;
        public string SoundAmbient;
        public float W;
        public EdgeDecorationData(CommonAI.Zone.ZoneEditor.DecorationData data) : base(data)
        {
            this.AnimName = data.AnimName;
            this.Blockable = data.Blockable;
            this.BlockValue = data.BlockValue;
            this.Direction = data.Direction;
            this.GridSizeH = data.GridSizeH;
            this.GridSizeW = data.GridSizeW;
            this.H = data.H;
            this.Height = data.Height;
            // Decoration RegionType is likewise kept as an int.
            this.RegionType = (int)data.RegionType;
            this.ResourceID = data.ResourceID;
            this.ResourceID_Disabled = data.ResourceID_Disabled;
            this.ResourceID_Enabled = data.ResourceID_Enabled;
            this.Scale = data.Scale;
            this.SoundAmbient = data.SoundAmbient;
            this.W = data.W;
        }
    }

    public class EdgeUnitData : EdgeSceneObjectData
    {
        public float Direction;
        public byte Force;
        public float Scale;
        public string StartPointName;
        public int UnitLevel;
        public string UnitTag;
        public int UnitTemplateID;
        public EdgeUnitData(CommonAI.Zone.ZoneEditor.UnitData data) : base(data)    
        {
            this.Direction = data.Direction;
            // Force stays a byte here, while EdgeSpawnUnitAbilityData stores its force as an int.
            this.Force = data.Force;
            this.Scale = data.Scale;
            this.StartPointName = data.StartPointName;
            this.UnitLevel = data.UnitLevel;
            this.UnitTag = data.UnitTag;
            this.UnitTemplateID = data.UnitTemplateID;
        }
    }

    public class EdgeItemData : EdgeSceneObjectData
    {
        public float Direction;
        public byte Force;
        public int ItemTemplateID;
        /// <summary>
        /// Item objects add only direction, force and template id to the shared base fields.
        /// </summary>
        public EdgeItemData(CommonAI.Zone.ZoneEditor.ItemData data) : base(data)
        {
            this.Direction = data.Direction;
            this.Force = data.Force;
            this.ItemTemplateID = data.ItemTemplateID;
        }
    }
}
