/*
 * Exception for a player that already exists. It keeps the player id and a fixed Type string,
 * "PlayerHasExist", and passes no message to Exception.
 */
using System;

namespace XmdsServerEdgeJS
{
    public class PlayerHasExistException : Exception
    {
        private string playerId;
        private string type;
        public string PlayerId { get { return playerId; } }
        public string Type { get { return type; } }
        public PlayerHasExistException(string playerId)
        {
            type = "PlayerHasExist";
            this.playerId = playerId;
        }
    }
}
