/*
 * Decodes a JSON array of monster refresh entries for one instance and passes them to the mountain
 * king module, keyed by the game server bound to that instance's zone node.
 */
using System.Collections.Generic;
using BattleIce;
using CommonAI.ZoneServer.JSGModule;
using XmdsCommonServer.Message;

namespace XmdsServerEdgeJS.Zone
{
    public partial class ZoneServiceICE : ZoneService
    {
        public void r2b_notifyMountainKingRefresh(string instanceId, string data)
        {
            XmdsZoneNode zoneNode = getZoneNode(instanceId);
            // An unknown instance id is dropped silently and nothing is reported back.
            if (zoneNode == null)
            {
                return;
            }

            List<JSGMountainKingModule.KingRefreshData> mtkRefreshData = new List<JSGMountainKingModule.KingRefreshData>();

            dynamic info = System.Web.Helpers.Json.Decode(data);
            foreach (var item in info)
            {
                mtkRefreshData.Add(new JSGMountainKingModule.KingRefreshData(item.monsterId, item.nextRefreshTime));
            }

            // An empty array sends no notification.
            if (mtkRefreshData.Count > 0)
            {
                JSGMountainKingModule.OnMonsterRefreshNotify(zoneNode.GetBindGameSrvId(), mtkRefreshData);
            }
        }

        /// <summary>
        /// Paired by index, these give four unit steps: (0,1), (0,-1), (-1,0), (1,0).
        /// </summary>
        private static readonly short[] mXChange = new short[] { 0, 0, -1, 1 };
        private static readonly short[] mYChange = new short[] { 1, -1, 0, 0 };
    }
}
