/*
 * Exception for a player that is not found. It keeps the player id and a fixed Type string,
 * "PlayerNotExist", and passes no message to Exception.
 */
using System;

namespace XmdsServerEdgeJS
{
    public class PlayerNotExistException : Exception
    {
        private string playerId;
        private string type;
        public string PlayerId { get { return playerId; } }
        public string Type { get { return type; } }
        public PlayerNotExistException(string playerId)
        {
            type = "PlayerNotExist";
            this.playerId = playerId;
        }
    }
}
