// Stand-in for Pomelo, the maker's host framework, which cannot be had here: a plain stand-in.
// The host (the example, the tests) registers client sessions and game-server callbacks; what is
// sent to them is kept where the host can read it.
using System;
using System.Collections.Generic;

namespace Pomelo
{
    /// <summary>
    /// Keeps client sessions and game-server callbacks in shared singleton dictionaries keyed by
    /// server id, each guarded by a lock. Send copies the message bytes into the session's Sent
    /// list when the session is a FastSession, and ignores uid and instanceId. setCallback with a
    /// null callback removes that server's entry.
    /// </summary>
    public class ZoneConfig
    {
        public string startPath;
        public string assetPath;
    }

    public interface IZone
    {
        void Start(ZoneConfig zoneConfig);
        void Stop();
    }

    public interface IFastSession
    {
        string ConnectorId { get; }
    }

    /// <summary>A client session on a connector; keeps what the zone sent to it.</summary>
    public class FastSession : IFastSession
    {
        public string ConnectorId { get; private set; }
        public readonly List<byte[]> Sent = new List<byte[]>();

        public FastSession(string connectorId)
        {
            ConnectorId = connectorId;
        }
    }

    public class FastStream
    {
        private static readonly FastStream _instance = new FastStream();
        private readonly Dictionary<string, IFastSession> sessions = new Dictionary<string, IFastSession>();

        public static FastStream instance()
        {
            return _instance;
        }

        public void AddSession(string connectServerId, IFastSession session)
        {
            lock (sessions)
            {
                sessions[connectServerId] = session;
            }
        }

        public IFastSession GetSessionByID(string connectServerId)
        {
            lock (sessions)
            {
                IFastSession s;
                return connectServerId != null && sessions.TryGetValue(connectServerId, out s) ? s : null;
            }
        }

        public void Send(IFastSession session, string uid, string instanceId, ArraySegment<byte> msg)
        {
            byte[] data = new byte[msg.Count];
            Array.Copy(msg.Array, msg.Offset, data, 0, msg.Count);
            FastSession fs = session as FastSession;
            if (fs != null)
            {
                lock (fs.Sent)
                {
                    fs.Sent.Add(data);
                }
            }
        }
    }

    /// <summary>The game server's callback, which receives the zone's events.</summary>
    public interface IGameServerCallback
    {
        void eventNotify(string eventType, string msg);
    }

    public class IceManager
    {
        private static readonly IceManager _instance = new IceManager();
        private readonly Dictionary<string, IGameServerCallback> callbacks = new Dictionary<string, IGameServerCallback>();

        public static IceManager instance()
        {
            return _instance;
        }

        public void setCallback(string gameServerId, IGameServerCallback callback)
        {
            lock (callbacks)
            {
                if (callback == null)
                {
                    callbacks.Remove(gameServerId);
                }
                else
                {
                    callbacks[gameServerId] = callback;
                }
            }
        }

        public IGameServerCallback getCallback(string gameServerId)
        {
            lock (callbacks)
            {
                IGameServerCallback cb;
                return gameServerId != null && callbacks.TryGetValue(gameServerId, out cb) ? cb : null;
            }
        }
    }
}
