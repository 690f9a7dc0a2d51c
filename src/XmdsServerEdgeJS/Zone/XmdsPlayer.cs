/*
 * XmdsPlayer holds one connected player's identity (uuid, uid and the zone node's instance id) and
 * the session used to reach that player's client. Outgoing data goes to the client through
 * FastStream, or to the game server through the zone node, while incoming R2B data is handed to
 * the node's ServerZoneNode. A ZoneNodePlayer can be bound later, and the battle actor is read
 * through that binding. A small attribute map stores per-player values and is cleared on Dispose.
 */
using CommonAI.Zone.Instance;
using CommonLang;
using CommonLang.Concurrent;
using CommonLang.Log;
using Pomelo;
using System;
using XmdsServerNode.Node;
using XmdsServerNode.Node.Interface;

namespace XmdsServerEdgeJS.Zone
{
    public class XmdsPlayer : IPlayer, IDisposable
    {
        private readonly string player_uuid;
        private readonly XmdsZoneNode node;
        private readonly ZoneService service;
        private readonly string instanceId;
        private readonly Logger log = LoggerFactory.GetLogger("XmdsPlayer");
        private IFastSession session;
        private readonly string uid;
        private HashMap<string, object> attributes = new HashMap<string, object>(1);

        public XmdsPlayer(ZoneService svc, string uuid, string uid, IFastSession session, XmdsZoneNode node)
        {
            this.node = node;
            this.service = svc;
            this.player_uuid = uuid;
            // The node's instance id is captured once here, so SendToClient keeps using this
            // value.
            this.instanceId = node.InstanceID;
            this.session = session;
            this.uid = uid;
        }

        public XmdsServerNode.Node.ServerZoneNode Node
        {
            get { return node.Node; }
        }

        public string PlayerUUID
        {
            get { return player_uuid; }
        }

        public string InstanceId
        {
            get { return instanceId; }
        }

        public IFastSession ConnectServerId
        {
            get { return session; }
        }

        public string Uid
        {
            get { return uid; }
        }

        public void OnNetReconnect(string connectorId, IFastSession session)
        {


            // The session is swapped only when the current session's connector id equals the given
            // one; if the current session is null, its connector id is null, or the ids differ,
            // the old session stays.
            if (this.session != null && this.session.ConnectorId != null
            && connectorId != null && this.session.ConnectorId.Equals(connectorId))
            {
                this.session = session;
            }

        }

        public string DisplayName
        {
            get { return ""; }
        }

        /// <summary>
        /// Starts null, so BindingActor returns null until BindingObject is assigned.
        /// </summary>
        private AtomicReference<XmdsServerNode.Node.ServerZoneNode.ZoneNodePlayer> mBindingObject = new AtomicReference<XmdsServerNode.Node.ServerZoneNode.ZoneNodePlayer>(null);

        public XmdsServerNode.Node.ServerZoneNode.ZoneNodePlayer BindingObject
        {
            get
            {
                return mBindingObject.Value;
            }
            set
            {
                mBindingObject.Value = value;
            }
        }

        public InstancePlayer BindingActor
        {
            get
            {
                // The binding is read once into a local so the null check and the use see the same
                // object even if it is rebound in between.
                XmdsServerNode.Node.ServerZoneNode.ZoneNodePlayer nodePlayer = BindingObject;
                if (nodePlayer != null)
                {
                    return nodePlayer.BindingActor;
                }
                return null;
            }
        }

        /// <summary>
        /// 发送信息到客户端
        /// </summary>
        /// <param name="msg"></param>
        public void SendToClient(ArraySegment<byte> msg)
        {
            // Uses whatever session is current, which OnNetReconnect may have replaced.
            FastStream.instance().Send(session, uid, instanceId, msg);
        }

        /// <summary>
        /// 发送信息到游戏端
        /// </summary>
        /// <param name="msg"></param>
        public void SendToGameServer(object msg)
        {
            // Every message sent this way is tagged with the areaEvent event type.
            node.SendToGameServer(EventType.areaEvent.ToString(), msg);
        }

        public void ReceiveMsgR2B(object data)
        {
            node.Node.ReceiveMsgR2B(this, data);
        }

        public InstancePlayer getInstancePlayer()
        {
            // Looks the player up by uuid in the node instead of going through the bound object as
            // BindingActor does.
            return node.Node.GetPlayer(player_uuid);

        }



        public bool IsAttribute(string key) { 
        return this.attributes.ContainsKey(key);
        }
        public void SetAttribute(string key, object value)
        {
            this.attributes.Put(key, value);
        }
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetAttribute(string key)
        {
            return this.attributes.Get(key);
        }

        public void Dispose()
        {
            // Only the attributes are cleared; the session and the binding stay as they are.
            this.attributes.Clear();
        }

        


    }


}
