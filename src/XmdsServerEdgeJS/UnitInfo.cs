/*
 * Plain record of one unit in public fields: object id, force, template, player id, position, type
 * strings and name.
 */
namespace XmdsServerEdgeJS
{
    public class UnitInfo
    {
        public string type;
        public uint ObjectId;
        public int force;
        public int templateId;
        public string playerId;
        public float x;
        public float y;
        public string unitType;
        public string name;
    }
}
