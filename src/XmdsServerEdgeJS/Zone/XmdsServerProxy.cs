using CommonAI.Zone.Instance;
using XmdsServerNode.Node;
using XmdsServerNode.Node.Interface;
using XmdsServerNode.Node.R2bNotify;

namespace XmdsServerEdgeJS.Zone
{
    public class XmdsServerProxy : IServerProxy
    {
        public void SendToBattleServer(InstanceZone zone, R2BNotifyMessage msg)
        {

        }

        /// <summary>
        /// 发送消息到游戏端
        /// </summary>
        /// <param name="playerUUID"></param>
        /// <param name="eventType"></param>
        /// <param name="msg"></param>
        public void SendToGameServer(string playerUUID, string eventType, object msg)
        {
            // An unknown uuid drops the message silently, with no error raised.
            XmdsPlayer player = ZoneService.Instance.getPlayer(playerUUID);
            if (player != null)
                player.Node.SendToGameServer(eventType, msg);
        }
        /// <summary>
        /// Send Message to Player
        /// </summary>
        /// <param name="playerUUID"></param>
        /// <param name="msg"></param>
        public void SendMsgToPlayer(string playerUUID, CommonLang.Protocol.IMessage msg)
        {
            XmdsPlayer player = ZoneService.Instance.getPlayer(playerUUID);
            if (player != null)
            {
                // The message is dropped if no client is found.
                CommonAIServer.Node.ZoneNode.PlayerClient client = player.Node.GetPlayerClient(playerUUID);
                if (client != null)
                {
                    // The second argument is always false here.
                    client.Send(msg, false);
                }
            }
        }

        public void Dispose()
        {

        }
    }
}
