/*
 * Applies edit requests to a running zone instance and reads its static scene data. The edits
 * cover adding, removing and moving units, removing static objects and items, and moving a
 * player's unit to a named scene point. Every method first resolves the zone node by instance id.
 * Edits are wrapped in a lambda and passed to the node's QueueTaskAsync, so any result comes back
 * through a callback run inside that task. An unknown instance is ignored by most edits, reported
 * as -1 by addUnit, as false by transferToPointPos, and as InstanceNotExistException through err
 * by both getters.
 */
using CommonAI.Zone.Instance;
using Ice;
using System;
using System.Web.Helpers;

namespace XmdsServerEdgeJS.Zone
{
    // 房间服务
    public partial class ZoneServiceICE : ZoneService
    {
        // 添加单位
        public void r2b_request_addUnit(string instanceId, int unitTemplateID, string data, Action<int> cb, Action<Exception> err)
        {
            // Decoding and the casts below run on the caller's side before the zone lookup. A
            // field missing from the JSON fails its value-type cast and throws straight out of
            // this method, since err is never called here.
            dynamic init = Json.Decode(data);

            // Values are converted to fixed types before queueing, so the task only reads settled
            // values; for example "force": 2 becomes byte 2. The JSON key offsetValue feeds
            // offset.
            dynamic unitArgs = new
            {
                name = (string)(init.name),
                force = (byte)(init.force),
                flag = (string)init.flag,
                x = (float)init.x,
                y = (float)init.y,
                direction = (float)init.direction,
                lifeEndTime = (int)init.lifeEndTime,
                lifeTime = (int)init.lifeTime,
                showLifeTime = (bool)(init.showLifeTime),
                maxPickPlayers = (byte)(init.maxPickPlayers),
                maxPickTimes = (short)(init.maxPickTimes),
                gotInterval = (short)(init.gotInterval),
                offset = (float)(init.offsetValue),
                playerId = (string)(init.playerId)
            };

            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                node.Node.QueueTaskAsync(zone =>
                {
                    int unitId = ((InstanceZone)zone).AddUnit(unitTemplateID,
                    unitArgs.name, unitArgs.force, unitArgs.flag,
                    unitArgs.x, unitArgs.y, unitArgs.direction,
                    unitArgs.lifeEndTime, unitArgs.lifeTime, unitArgs.showLifeTime,
                    unitArgs.maxPickPlayers, unitArgs.maxPickTimes, unitArgs.gotInterval,
                    unitArgs.offset, unitArgs.playerId, zone);

                    // The new unit id reaches the caller only when the queued task runs, not when
                    // this method returns.
                    cb(unitId);
                });
            }
            else
            {
                // An unknown instance is reported as -1 through cb at once, not through err, so
                // callers must treat -1 as failure.
                cb(-1);
            }
        }

        // 移除单位
        public void r2b_request_removeUnit(string instanceId, int unitId)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                // The int id is reinterpreted as uint, so -1 becomes 4294967295. Nothing reports
                // whether a unit was removed.
                node.Node.QueueTaskAsync(zone =>
                {
                    ((InstanceZone)zone).RemoveUnitByID((uint)unitId);
                });
            }
        }

        public void r2b_transferUnit(string instanceId, uint unitId, float x, float y)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                node.Node.QueueTaskAsync(zone =>
                {
                    // The unit is looked up inside the task because it may have been removed
                    // between the request and the task's run.
                    InstanceUnit unit = ((InstanceZone)zone).getUnit(unitId);
                    if (unit != null)
                    {
                        unit.transport(x, y, false, 0);
                    }
                });
            }
        }

        /// <summary>
        /// Moves the player's unit to a named point of the zone's scene, turned to direction when
        /// setDirection is true. False when the zone, the player, its unit or the point is unknown.
        /// </summary>
        public bool r2b_notify_transferToPointPos(string instanceId, string playerId, string point, bool setDirection, float direction)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            XmdsPlayer player = getPlayer(playerId);
            // These checks run synchronously, so the returned bool reflects only the lookups; true
            // does not mean the move has happened yet.
            if (node == null || player == null || player.BindingActor == null)
            {
                return false;
            }
            // Find returns the first point whose Name matches exactly.
            CommonAI.Zone.ZoneEditor.PointData pointData = node.Node.SceneData.Points.Find(p => p.Name == point);
            if (pointData == null)
            {
                return false;
            }
            // The unit is captured now, so the queued move acts on this instance even if the
            // player's binding changes before it runs.
            InstanceUnit unit = player.BindingActor;
            node.Node.QueueTaskAsync(() =>
            {
                unit.transport(pointData.X, pointData.Y, false, 0);
                if (setDirection)
                {
                    unit.faceTo(direction);
                }
            });
            return true;
        }

        // 移除指定静态物件
        public void r2b_request_removePointUnit(string instanceId, int unitObjectId)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                node.Node.QueueTaskAsync(zone =>
                {
                    ((InstanceZone)zone).RemoveObjectByID((uint) unitObjectId);
                });
            }
        }

        // 移除道具
        public void r2b_request_removeItem(string instanceId, int itemId)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                node.Node.QueueTaskAsync(zone =>
                {
                    ((InstanceZone)zone).RemoveItemByID((uint)itemId);
                });
            }
        }

        public void r2b_get_static_getBornPlace(string instanceId, int areaId, string pointId, Action<object> cb, Action<Exception> err)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                // Runs directly, without queueing, and returns whatever the node's born-place
                // lookup gives.
                cb(node.r2b_get_getBornPlace(areaId, pointId));
            }
            else
            {
                err(new InstanceNotExistException(instanceId));
            }
        }
        public void r2b_get_static_getZoneStaticData(string instanceId, Action<EdgeSceneData> cb, Action<Exception> err)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                // A new EdgeSceneData wrapper is built on every call.
                EdgeSceneData init = new EdgeSceneData(node.Node.SceneData);
                cb(init);
            }
            else
            {
                err(new InstanceNotExistException(instanceId));
            }
        }
    }
}
